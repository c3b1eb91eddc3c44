/*
 * Copies, compares and normalises object properties by reflection, and parses fixed-width text
 * lines into objects. Property metadata is cached per type in _propertyCache, and foreign-key name
 * sets are cached in _foreignKeys per type and per source/target pair. The copy entry points share
 * ReflectionCopyProcessProperty, which filters out excluded names, [ForeignKey] properties,
 * collection-typed properties and foreign-key names. Each entry point passes it a delegate that
 * decides where a value is written: a same-named target property, an ACL-writable target property,
 * or a dictionary entry. The fixed-width readers slice each line by StringLength or Substring
 * attributes, and the validator checks Substring column ranges for overlap.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Talrenia.Common.Security;

namespace Talrenia.Common.Helpers
{
  public class ReflectionImplementation : IReflectionImplementation
  {
    /// <summary>
    /// Per-type map from property name to its PropertyInfo and public accessors, filled lazily by
    /// GetPropertyInfo so reflection over a type's properties runs once per type.
    /// </summary>
    protected ConcurrentDictionary<Type, Dictionary<string, PropertyCacheValue>> _propertyCache = new ConcurrentDictionary<Type, Dictionary<string, PropertyCacheValue>>();
    public record PropertyCacheValue(PropertyInfo PropertyInfo, MethodInfo GetMethod, MethodInfo SetMethod);
    public virtual PropertyCacheValue GetPropertyInfo(Type type, string propertyName)
    {
      Dictionary<string, PropertyCacheValue> typeProperties;

      // Check if properties are already cached
      if (!_propertyCache.TryGetValue(type, out typeProperties))
      {
        // Concurrent first calls for the same type may each build a dictionary; the later store
        // replaces the earlier, and both hold the same entries.
        typeProperties = new Dictionary<string, PropertyCacheValue>();
        foreach (var p in type.GetProperties())
        {
          // Indexer assignment rather than Add, so a property name listed twice (a hidden base
          // member) overwrites instead of throwing; a missing public getter or setter is stored as
          // null.
          typeProperties[p.Name] = new PropertyCacheValue(p, p.GetGetMethod(), p.GetSetMethod());
        }
        _propertyCache[type] = typeProperties; // Cache the properties
      }

      // Check if the specific property is in the type properties cache
      if (typeProperties.TryGetValue(propertyName, out var cachedProp))
      {
        return cachedProp;
      }
      // Unknown names give null rather than throwing, so callers can test for a missing target
      // property.
      return null;
    }

    /// <summary>
    /// Collects the type, its base classes and all its interfaces, without object. For class B : A
    /// implementing IX, the result holds IX, B and A. The type argument object itself is still
    /// added, because its BaseType is null rather than object.
    /// </summary>
    public virtual Type[] GetBaseTypes(Type type)
    {
      var set = new HashSet<Type>(type.GetInterfaces()); // Changed to HashSet to prevent duplicates
      for (var t = type; t != null; t = t.BaseType)
      {
        // Prevent cyclical inheritance
        if (!set.Add(t))
          break;
        // Stop iterating once we hit the object type, we can infinite loop if we don't do this and .BaseType is null
        if (t.BaseType == typeof(object))
          break;
      }
      return [.. set];
    }

    /// <summary>
    /// Returns the foreign-key names of the first type in the array that has an entry in
    /// EFReflectionSetup.AllForeignKeys; entries of later types are not merged in.
    /// </summary>
    public virtual IReadOnlyCollection<string> GetForeignKeys(Type[] types)
    {
      foreach (var type in types)
      {
        if (EFReflectionSetup.AllForeignKeys.TryGetValue(type, out var foreignKeys))
          return foreignKeys;
      }
      return Array.Empty<string>();
    }

    /// <summary>
    /// Builds the union of the foreign-key names of both runtime types. Per-type sets are cached
    /// under the type itself, and pair sets under the closed Tuple&lt;S,T&gt; type, so both kinds
    /// share one dictionary.
    /// </summary>
    protected virtual IReadOnlyCollection<string> GetForeignKeys(object source, object target)
    {
      var sourceType = source.GetType();
      var targetType = target.GetType();
      var tupleType1 = typeof(Tuple<,>).MakeGenericType(sourceType, targetType);
      var tupleType2 = typeof(Tuple<,>).MakeGenericType(targetType, sourceType);
      HashSet<string> combinedForeignKeys;
      // Both orientations are checked so that copying A to B and B to A reuse the one cached union
      // stored under the first orientation seen.
      if (!_foreignKeys.TryGetValue(tupleType1, out combinedForeignKeys) && !_foreignKeys.TryGetValue(tupleType2, out combinedForeignKeys))
      {
        combinedForeignKeys = _foreignKeys.GetOrAdd(tupleType1, _ =>
        {
          var sourceKeys = _foreignKeys.GetOrAdd(sourceType, s =>
          {
            var types = GetBaseTypes(s);
            return new HashSet<string>(GetForeignKeys(types));
          });
          var targetKeys = _foreignKeys.GetOrAdd(targetType, t =>
          {
            var types = GetBaseTypes(t);
            return new HashSet<string>(GetForeignKeys(types));
          });
          // Find the union of the source and target
          return new HashSet<string>(sourceKeys.Union(targetKeys));
        });
      }
      return combinedForeignKeys;
    }

    /// <summary>
    /// Keyed by entity type for single-type sets and by Tuple&lt;,&gt; types for source/target
    /// unions.
    /// </summary>
    protected ConcurrentDictionary<Type, HashSet<string>> _foreignKeys = new ConcurrentDictionary<Type, HashSet<string>>();
    /// <summary>
    /// Copies each public source property to the target property of the same name, skipping
    /// anything ReflectionCopyProcessProperty filters out. Types need not match; a failed set is
    /// skipped silently and the rest still copy.
    /// </summary>
    public virtual void ReflectionCopy(object source, object target, params string[] exclude)
    {
      Type sourceType = source.GetType();
      Type targetType = target.GetType();
      var foreignKeys = GetForeignKeys(source, target);
      var foreignKeyAttribute = typeof(ForeignKeyAttribute);

      // Reports success whenever the target has the property, even if it has no public setter and
      // nothing is written.
      Func<string, object, bool> ApplyToTarget = (propertyName, value) =>
      {
        var cachedProp = GetPropertyInfo(targetType, propertyName);
        if (cachedProp != null)
        {
          var setMethod = cachedProp.SetMethod;
          setMethod?.Invoke(target, new[] { value });
          return true;
        }

        return false;
      };
      foreach (var prop in sourceType.GetProperties())
      {
        var cachedProp = GetPropertyInfo(sourceType, prop.Name);
        System.Diagnostics.Debug.Assert(cachedProp != null, "cachedProp != null");
        ReflectionCopyProcessProperty(source, ApplyToTarget, exclude, targetType, foreignKeys, foreignKeyAttribute, cachedProp);
      }
    }

    /// <summary>
    /// Shared filter-and-copy step; returns true only when the value reached ApplyToTarget and it
    /// reported a write.
    /// </summary>
    protected virtual bool ReflectionCopyProcessProperty(object source, Func<string, object, bool> ApplyToTarget, string[] exclude, Type targetType, IReadOnlyCollection<string> dbContextForeignKeys, Type foreignKeyAttributeType, PropertyCacheValue prop)
    {
      var foreignKey = prop.PropertyInfo.GetCustomAttribute(foreignKeyAttributeType) != null;
      // Matches on the type name only, so ICollection<T> properties are skipped whether or not
      // they are virtual.
      var virtualProperty = prop.PropertyInfo.PropertyType.Name.Contains("ICollection");

      var dbForeignKey = false;
      if (dbContextForeignKeys != null)
      {
        dbForeignKey = dbContextForeignKeys.Contains(prop.PropertyInfo.Name);
      }

      // Any one of these reasons skips the property: explicit exclusion, [ForeignKey] attribute,
      // collection type, or a foreign-key name known to the DbContext setup.
      if (exclude.Contains(prop.PropertyInfo.Name) || foreignKey || virtualProperty || dbForeignKey)
        return false;

      MethodInfo getMethod = prop.GetMethod;
      if (getMethod == null)
        return false;

      try
      {
        // Errors from the getter, or from the setter inside ApplyToTarget (such as a type
        // mismatch), are swallowed so one bad property does not stop the copy.
        var value = getMethod.Invoke(source, null);
        return ApplyToTarget(prop.PropertyInfo.Name, value);
      }
      catch (Exception)
      {
      }

      return false;
    }

    /// <summary>
    /// Same filtering as ReflectionCopy, but a value is written only when the target property's
    /// AclAccessLevel() is ReadWrite; other target properties keep their current values.
    /// </summary>
    public virtual void ReflectionCopyByAcl(object source, object target, params string[] exclude)
    {
      Type sourceType = source.GetType();
      Type targetType = target.GetType();
      var foreignKeys = GetForeignKeys(source, target);
      var foreignKeyAttribute = typeof(ForeignKeyAttribute);

      Func<string, object, bool> ApplyToTarget = (propertyName, value) =>
      {
        var cachedProp = GetPropertyInfo(targetType, propertyName);
        if (cachedProp != null && cachedProp.PropertyInfo.AclAccessLevel() == AclType.ReadWrite)
        {
          var setMethod = cachedProp.SetMethod;
          setMethod?.Invoke(target, new[] { value });
          return true;
        }

        return false;
      };
      foreach (var prop in sourceType.GetProperties())
      {
        var cachedProp = GetPropertyInfo(sourceType, prop.Name);
        System.Diagnostics.Debug.Assert(cachedProp != null, "cachedProp != null");
        ReflectionCopyProcessProperty(source, ApplyToTarget, exclude, targetType, foreignKeys, foreignKeyAttribute, cachedProp);

      }
    }

    /// <summary>
    /// Writes each surviving source property into the dictionary under its name, overwriting
    /// existing keys.
    /// </summary>
    public virtual void ReflectionCopyToDictionary(object source, IDictionary<string, object> target, params string[] exclude)
    {
      Type type = source.GetType();
      var types = GetBaseTypes(source.GetType());
      // Only the source's own foreign keys apply here, since there is no target type to combine
      // with.
      var foreignKeys = new HashSet<string>(GetForeignKeys(types));
      var foreignKeyAttribute = typeof(ForeignKeyAttribute);

      Func<string, object, bool> ApplyToTarget = (propertyName, value) =>
      {
        target[propertyName] = value;
        return true;
      };
      foreach (var prop in type.GetProperties())
      {
        var cachedProp = GetPropertyInfo(type, prop.Name);
        System.Diagnostics.Debug.Assert(cachedProp != null, "cachedProp != null");
        ReflectionCopyProcessProperty(source, ApplyToTarget, exclude, source.GetType(), foreignKeys, foreignKeyAttribute, cachedProp);
      }
    }

    /// <summary>
    /// Converts with Convert.ChangeType, first unwrapping Nullable&lt;T&gt;. For int? with "5" the
    /// result is boxed 5. For int? with null it is null. A null for a non-nullable value type
    /// reaches Convert.ChangeType and throws.
    /// </summary>
    public virtual object ChangeType(object value, Type conversion)
    {
      var t = conversion;

      if (t.IsGenericType && t.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
      {
        if (value == null)
        {
          return null;
        }

        t = Nullable.GetUnderlyingType(t);
      }
      return Convert.ChangeType(value, t);
    }

    /// <summary>
    /// Creates a fresh U for every element, fills it with ReflectionCopy using the same exclusions,
    /// and appends it; targetList is not cleared first.
    /// </summary>
    public virtual void ReflectionListCopy<U>(System.Collections.IEnumerable sourceList, ICollection<U> targetList, params string[] exclude) where U : new()
    {
      foreach (var source in sourceList)
      {
        System.Diagnostics.Debug.Assert(source != null, "source != null");
        var t = new U();
        this.ReflectionCopy(source, t, exclude);
        targetList.Add(t);
      }
    }

    /// <summary>
    /// Trims every public string property in place; with blankNull a null becomes "", otherwise
    /// null stays null. For example, " ab " becomes "ab".
    /// </summary>
    public virtual void ReflectionStringTrim(object source, bool blankNull = false, params string[] exclude)
    {
      foreach (System.Reflection.PropertyInfo prop in source.GetType().GetProperties())
      {
        if (!exclude.Contains(prop.Name) && !(prop.GetGetMethod().IsVirtual && prop.PropertyType.Name.Contains("ICollection")) && prop.PropertyType == typeof(string))
          try
          {
            System.Reflection.MethodInfo set_Method = prop.GetSetMethod();
            var get_value = prop.GetGetMethod().Invoke(source, null);
            if (blankNull && get_value == null)
            {
              get_value = string.Empty;
            }
            string trim = null;
            if (get_value != null)
            {
              trim = ((string)get_value).Trim();
            }
            // A read-only string property has a null setter, so this throws and the catch below
            // skips that property.
            set_Method.Invoke(source, new object[] { trim });
          }
          catch (Exception) { }
      }
    }

    /// <summary>
    /// Replaces null string properties with ""; non-null values, including whitespace, are left
    /// untouched.
    /// </summary>
    public virtual void ReflectionStringBlank(object source, params string[] exclude)
    {
      foreach (PropertyInfo prop in source.GetType().GetProperties())
      {
        if (!exclude.Contains(prop.Name) && !(prop.GetGetMethod().IsVirtual && prop.PropertyType.Name.Contains("ICollection")) && prop.PropertyType == typeof(string))
          try
          {
            MethodInfo set_Method = prop.GetSetMethod();
            var get_value = prop.GetGetMethod().Invoke(source, null);
            if (get_value == null)
            {
              set_Method.Invoke(source, new object[] { string.Empty });
            }
          }
          catch (Exception) { }
      }
    }

    /// <summary>
    /// Case-sensitive public property lookup; a null source or an unknown name gives null instead
    /// of an exception.
    /// </summary>
    public virtual object ReflectionGetValue(object source, string propertyName)
    {
      if (source == null) return null;

      System.Reflection.PropertyInfo propInfo = source.GetType().GetProperty(propertyName);

      if (propInfo == null) return null;

      MethodInfo get_Method = propInfo.GetGetMethod();

      var value = get_Method.Invoke(source, null);

      return value;
    }

    /// <summary>
    /// Same lookup as the untyped overload, with default(T) for a null source or an unknown name;
    /// the final cast is not caught, so a value of another type throws.
    /// </summary>
    public virtual T ReflectionGetValue<T>(object source, string propertyName)
    {
      if (source == null) return default(T);

      System.Reflection.PropertyInfo propInfo = source.GetType().GetProperty(propertyName);

      if (propInfo == null) return default(T);

      MethodInfo get_Method = propInfo.GetGetMethod();

      var value = get_Method.Invoke(source, null);

      return (T)value;
    }

    /// <summary>
    /// Writes one property by name. With CaseInsensitive the first property whose lower-cased name
    /// matches is used. An unknown name is ignored, while a missing setter or a wrong value type
    /// throws to the caller.
    /// </summary>
    public virtual void ReflectionSetValue(object source, string propertyName, object value, bool CaseInsensitive = false)
    {
      if (source == null) return;

      System.Reflection.PropertyInfo propInfo;


      if (CaseInsensitive)
      {
        var properties = source.GetType().GetProperties();
        propInfo = properties.Where(a => a.Name.ToLower() == propertyName.ToLower()).FirstOrDefault();
      }
      else
      {
        propInfo = source.GetType().GetProperty(propertyName);
      }

      if (propInfo == null)
      {
        return;
      }

      MethodInfo set_Method = propInfo.GetSetMethod();

      set_Method.Invoke(source, new object[] { value });
    }

    /// <summary>
    /// Fills null DateTime? properties with the fixed value constructed below; non-null values are
    /// written back unchanged.
    /// </summary>
    protected virtual void ReflectionDateFill(object source, params string[] exclude)
    {
      foreach (System.Reflection.PropertyInfo prop in source.GetType().GetProperties())
      {
        if (!exclude.Contains(prop.Name) && !(prop.GetGetMethod().IsVirtual && prop.PropertyType.Name.Contains("ICollection")) && prop.PropertyType == typeof(DateTime?))
          try
          {
            System.Reflection.MethodInfo set_Method = prop.GetSetMethod();
            var get_value = prop.GetGetMethod().Invoke(source, null);
            if (get_value == null)
            {
              get_value = new DateTime(1899, 12, 30);
            }
            set_Method.Invoke(source, new object[] { get_value });
          }
          catch (Exception) { }
      }
    }

    /// <summary>
    /// Sets null nullable numeric properties to zero of the underlying type.
    /// </summary>
    public virtual void ReflectionNumberZero(object source, params string[] exclude)
    {
      foreach (System.Reflection.PropertyInfo prop in source.GetType().GetProperties())
      {
        if (!exclude.Contains(prop.Name) && !(prop.GetGetMethod().IsVirtual && prop.PropertyType.Name.Contains("ICollection")) &&
          (prop.PropertyType == typeof(int?) || prop.PropertyType == typeof(decimal?) || prop.PropertyType == typeof(double?) ||
          prop.PropertyType == typeof(float?) || prop.PropertyType == typeof(short?) || prop.PropertyType == typeof(long?) ||
          prop.PropertyType == typeof(ushort?) || prop.PropertyType == typeof(uint?) || prop.PropertyType == typeof(ulong?) ||
            prop.PropertyType == typeof(byte?) || prop.PropertyType == typeof(sbyte?)))
          try
          {
            System.Reflection.MethodInfo set_Method = prop.GetSetMethod();
            var get_value = prop.GetGetMethod().Invoke(source, null);
            if (get_value == null)
            {
              // Zero is converted to the underlying type because a boxed int cannot be passed to,
              // say, a decimal? setter; Convert.ChangeType(0, typeof(decimal)) yields a boxed 0m.
              get_value = Convert.ChangeType(0, Nullable.GetUnderlyingType(prop.PropertyType));

              set_Method.Invoke(source, new object[] { get_value });
            }
          }
          catch (Exception) { }
      }
    }

    /// <summary>
    /// Copies a source property to the same-named target property only when the predicate returns
    /// true. The predicate receives both PropertyInfos and both current values. Unlike
    /// ReflectionCopy there is no exclude list or DbContext foreign-key check, only the
    /// [ForeignKey] and collection filters.
    /// </summary>
    public virtual void ReflectionCopyConditional<TSource, TTarget>(TSource source, TTarget target, ReflectionCopyConditionalFunc<TSource, TTarget> predicate)
    {
      var targetType = target.GetType();
      var foreignKeyAttribute = typeof(ForeignKeyAttribute);
      foreach (var prop in source.GetType().GetProperties())
      {
        var attribute = prop.GetCustomAttribute(foreignKeyAttribute);
        if (attribute == null && !prop.PropertyType.Name.Contains("ICollection"))
        {
          var getMethod = prop.GetGetMethod();

          try
          {
            var cachedProp = GetPropertyInfo(targetType, prop.Name);
            if (cachedProp != null)
            {
              var targetGetMethod = cachedProp.GetMethod;
              var targetSetMethod = cachedProp.SetMethod;

              var SourcePropertyValue = getMethod.Invoke(source, null);
              // The target's current value is read before the predicate runs, so a target property
              // without a getter throws here and is skipped by the catch.
              var TargetPropertyValue = targetGetMethod.Invoke(target, null);

              if (predicate(source, target, prop, cachedProp.PropertyInfo, SourcePropertyValue, TargetPropertyValue))
              {
                targetSetMethod.Invoke(target, new[] { SourcePropertyValue });
              }
            }
          }
          catch (Exception) { }
        }
      }
    }

    /// <summary>
    /// Returns one name/source value/target value entry per compared property, whether or not the
    /// values differ.
    /// </summary>
    public virtual List<ReflectionCompareResult> ReflectionCompare(object source, object target, params string[] exclude)
    {
      List<ReflectionCompareResult> list = new List<ReflectionCompareResult>();
      var targetType = target.GetType();
      foreach (var prop in source.GetType().GetProperties())
      {
        if (!exclude.Contains(prop.Name) && !(prop.GetGetMethod().IsVirtual && prop.PropertyType.Name.Contains("ICollection")))
        {
          var sget_Method = prop.GetGetMethod();
          // This lookup is outside the try, so the target must expose every non-excluded source
          // property; otherwise the exception reaches the caller.
          var tget_Method = targetType.GetProperty(prop.Name).GetGetMethod();
          try
          {
            var sget_value = sget_Method.Invoke(source, null);
            var tget_value = tget_Method.Invoke(target, null);

            ReflectionCompareResult compareResult = new ReflectionCompareResult(prop.Name, sget_value, tget_value);
            list.Add(compareResult);
          }
          catch (Exception) { }
        }
      }
      return list;
    }

    /// <summary>
    /// Maps each line to a new T by cutting consecutive slices whose widths come from each
    /// property's StringLength maximum. With widths 3 and 5 and the line "ABCDEFGHIJ", the
    /// properties get "ABC" and "DEFGH". Every property visited must carry StringLength or the
    /// method throws.
    /// </summary>
    public virtual List<T> ReflectionReadFixedWidthTxt<T>(StreamReader reader, Expression<Func<T, object>> LastProperty = null) where T : class, new()
    {
      var rows = new List<T>();
      string line = "";

      string last = null;
      if (LastProperty != null)
      {
        // LastProperty must be a direct member access such as x => x.Name; any other expression
        // body leaves member null.
        var member = (LastProperty.Body as MemberExpression);
        last = member.Member.Name;
      }

      while ((line = reader.ReadLine()) != null)
      {
        // Each line gets its own instance, and slicing restarts at column 0.
        var item = new T();

        int pointer = 0;

        var propertyInfos = item.GetType().GetProperties();

        foreach (var propInfo in propertyInfos)
        {
          var attributes = propInfo.GetCustomAttributes(typeof(StringLengthAttribute), false);
          if (attributes.Length > 0)
          {
            int length = (attributes[0] as StringLengthAttribute).MaximumLength;
            if (pointer + length > line.Length)
            {
              throw new IndexOutOfRangeException(propInfo.Name + " attempted to read past the end of the line.");
            }

            string val = line.Substring(pointer, length);

            propInfo.SetValue(item, val);

            pointer = pointer + length;
          }
          else
          {
            throw new Exception("Missing string length on " + propInfo.Name);
          }

          // If this was the last property we need, stop reading
          // This is useful for when data rows have comment fields that we want to ignore
          if (last == propInfo.Name)
          {
            break;
          }
        }
        // Lines whose content runs past the last sliced property are accepted; only lines that are
        // too short throw.
        rows.Add(item);
      }
      return rows;
    }

    /// <summary>
    /// Parses each line independently with the string overload and returns the rows in file order.
    /// </summary>
    public virtual List<T> ReflectionReadFixedWidthTxtSubstring<T>(StreamReader reader) where T : class, new()
    {
      var rows = new List<T>();
      string line = "";

      while ((line = reader.ReadLine()) != null)
      {
        var item = ReflectionReadFixedWidthTxtSubstring<T>(line);
        rows.Add(item);
      }
      return rows;
    }

    /// <summary>
    /// Fills properties from absolute 1-based columns given by SubstringAttribute. A property named
    /// LINE_DATA gets the whole line, and a property with SubstringContainer gets a list of nested
    /// records. Properties with none of these keep their defaults.
    /// </summary>
    public virtual T ReflectionReadFixedWidthTxtSubstring<T>(string line) where T : class, new()
    {
      var item = new T();

      {
        var propertyInfos = item.GetType().GetProperties();

        foreach (var propInfo in propertyInfos)
        {
          var attributes = propInfo.GetCustomAttributes(typeof(SubstringAttribute), false);
          var containerAttributes = propInfo.GetCustomAttributes(typeof(SubstringContainer), false);
          if (attributes.Length > 0)
          {
            var t = attributes[0] as SubstringAttribute;
            // Column is 1-based: Column 5 with Length 3 reads indices 4 to 6.
            int start = t.Column - 1;
            int length = t.Length;
            if (start + length > line.Length)
            {
              throw new IndexOutOfRangeException(propInfo.Name + " attempted to read past the end of the line.");
            }
            string val = line.Substring(start, length);
            propInfo.SetValue(item, val);

          }
          else if (propInfo.Name == "LINE_DATA")
          {
            propInfo.SetValue(item, line);
          }
          else if (containerAttributes.Length > 0)
          {
            // Create the generic list.
            var c = containerAttributes[0] as SubstringContainer;
            Type genericListType = typeof(List<>);

            Type itemType = propInfo.PropertyType.GetGenericArguments()[0];

            // Make the list.
            Type concreteListType = genericListType.MakeGenericType(new[] { itemType });


            System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(concreteListType);

            // The container spans Count fixed-size records. Column 10, Length 4 and Count 3 take
            // 12 characters from index 9, then cut chunks at offsets 0, 4 and 8. This Substring
            // has no range check of its own.
            var cLine = line.Substring(
              c.Column - 1,
              c.Count * (c.Length)
            );

            // The nested parser is the static ReflectionReadFixedWidthTxtSubstring(string) on the
            // Reflection type, closed over the list's element type and invoked with a null target.
            var method = typeof(Reflection).GetMethod("ReflectionReadFixedWidthTxtSubstring", new[] { typeof(string) });
            method = method.MakeGenericMethod(new[] { itemType });

            for (int j = 0; j < c.Count; j++)
            {
              var cLine2 = cLine.Substring(j * c.Length, c.Length);
              
              //Call for generic function
              object val = method.Invoke(null, new[] { cLine2 });

              list.Add(val);
            }

            propInfo.SetValue(item, list);
          }
        }
      }
      return item;
    }

    /// <summary>
    /// Checks a record type's Substring layout by instantiating T, so T needs a public
    /// parameterless constructor. It throws "Overlap" if any two sorted neighbouring field ranges
    /// share a column.
    /// </summary>
    public virtual void ReflectionReadFixedWidthTxtSubstringValidate<T>() where T : class, new()
    {
      var item = new T();

      var validateList = new List<SubstringAttribute>();

      {
        var propertyInfos = item.GetType().GetProperties();

        foreach (var propInfo in propertyInfos)
        {
          var attributes = propInfo.GetCustomAttributes(typeof(SubstringAttribute), false);
          var containerAttributes = propInfo.GetCustomAttributes(typeof(SubstringContainer), false);
          if (attributes.Length > 0)
          {
            var t = attributes[0] as SubstringAttribute;
            validateList.Add(t);
          }
          else if (containerAttributes.Length > 0)
          {
            var c = containerAttributes[0] as SubstringContainer;

            Type itemType = propInfo.PropertyType.GetGenericArguments()[0];

            var method = typeof(Reflection).GetMethod("ReflectionReadFixedWidthTxtSubstringValidate");
            method = method.MakeGenericMethod(new[] { itemType });

            // Math.Min caps this at one call, since every container element has the same layout; a
            // Count of zero skips the nested check.
            var sl = Math.Min(1, c.Count);
            for (int j = 0; j < sl; j++)
            {
              //Call for generic function
              method.Invoke(null, []);
            }
          }
        }
      }
      validateList = validateList.OrderBy(a => a.Column).ToList();
      for (int i = 1; i < validateList.Count; i++)
      {
        var prior = validateList[i - 1];
        var current = validateList[i];

        //https://stackoverflow.com/questions/3269434/whats-the-most-efficient-way-to-test-if-two-ranges-overlap

        var priorStart = prior.Column;
        // The end column is inclusive: Column 1 with Length 5 ends at 5, so a next field starting
        // at 5 overlaps while one starting at 6 does not.
        var priorEnd = prior.Column + prior.Length - 1;

        var currentStart = current.Column;
        var currentEnd = current.Column + current.Length - 1;

        if ((priorStart <= currentEnd) && (currentStart <= priorEnd))
        {
          throw new Exception("Overlap");
        }
      }
    }

  }
}
