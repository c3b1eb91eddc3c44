/*
 * Exposes reflection utilities as static methods that each hand their arguments, unchanged, to one
 * shared Implementation object. Implementation is a settable static property that starts as a
 * ReflectionImplementation, so assigning another IReflectionImplementation changes what every
 * later call through this class does, process-wide. Assigning null would make each later call
 * throw a NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Collections;
using static Talrenia.Common.Helpers.ReflectionImplementation;

namespace Talrenia.Common.Helpers
{
    public static class Reflection
    {
        /// <summary>
        /// Every member is an expression-bodied forward, so exclude arrays and defaulted arguments
        /// reach the implementation exactly as the caller supplied them.
        /// </summary>
        public static object ChangeType(object value, Type conversion)
            => Implementation.ChangeType(value, conversion);

        public static Type[] GetBaseTypes(Type type)
            => Implementation.GetBaseTypes(type);

        public static IReadOnlyCollection<string> GetForeignKeys(Type[] types)
            => Implementation.GetForeignKeys(types);

        public static List<ReflectionCompareResult> ReflectionCompare(object source, object target, params string[] exclude)
            => Implementation.ReflectionCompare(source, target, exclude);

        public static void ReflectionCopy(object source, object target, params string[] exclude)
            => Implementation.ReflectionCopy(source, target, exclude);

        public static void ReflectionCopyByAcl(object source, object target, params string[] exclude)
            => Implementation.ReflectionCopyByAcl(source, target, exclude);

        /// <summary>
        /// TSource and TTarget are inferred from source and target, and the predicate must be typed
        /// against both of them.
        /// </summary>
        public static void ReflectionCopyConditional<TSource, TTarget>(TSource source, TTarget target, ReflectionCopyConditionalFunc<TSource, TTarget> predicate)
            => Implementation.ReflectionCopyConditional(source, target, predicate);

        public static void ReflectionCopyToDictionary(object source, IDictionary<string, object> target, params string[] exclude)
            => Implementation.ReflectionCopyToDictionary(source, target, exclude);

        public static object ReflectionGetValue(object source, string propertyName)
            => Implementation.ReflectionGetValue(source, propertyName);

        public static T ReflectionGetValue<T>(object source, string propertyName)
            => Implementation.ReflectionGetValue<T>(source, propertyName);

        /// <summary>
        /// Only element types with a public parameterless constructor can be used as U.
        /// </summary>
        public static void ReflectionListCopy<U>(IEnumerable sourceList, ICollection<U> targetList, params string[] exclude) where U : new()
            => Implementation.ReflectionListCopy<U>(sourceList, targetList, exclude);

        public static void ReflectionNumberZero(object source, params string[] exclude)
            => Implementation.ReflectionNumberZero(source, exclude);

        /// <summary>
        /// LastProperty defaults to null and is passed on as null; when given, its expression type
        /// fixes T.
        /// </summary>
        public static List<T> ReflectionReadFixedWidthTxt<T>(StreamReader reader, Expression<Func<T, object>> LastProperty = null) where T : class, new()
            => Implementation.ReflectionReadFixedWidthTxt(reader, LastProperty);

        /// <summary>
        /// This overload and the next share a name and are chosen by argument type: a StreamReader
        /// here, a single string line below.
        /// </summary>
        public static List<T> ReflectionReadFixedWidthTxtSubstring<T>(StreamReader reader) where T : class, new()
            => Implementation.ReflectionReadFixedWidthTxtSubstring<T>(reader);

        public static T ReflectionReadFixedWidthTxtSubstring<T>(string line) where T : class, new()
            => Implementation.ReflectionReadFixedWidthTxtSubstring<T>(line);

        /// <summary>
        /// Takes no arguments, so whatever it checks comes only from the type T.
        /// </summary>
        public static void ReflectionReadFixedWidthTxtSubstringValidate<T>() where T : class, new()
            => Implementation.ReflectionReadFixedWidthTxtSubstringValidate<T>();

        public static void ReflectionSetValue(object source, string propertyName, object value, bool CaseInsensitive = false)
            => Implementation.ReflectionSetValue(source, propertyName, value, CaseInsensitive);

        public static void ReflectionStringBlank(object source, params string[] exclude)
            => Implementation.ReflectionStringBlank(source, exclude);

        /// <summary>
        /// blankNull comes before the params array, so a positional call must give it before any
        /// exclusions, e.g. ReflectionStringTrim(item, false, "Code").
        /// </summary>
        public static void ReflectionStringTrim(object source, bool blankNull = false, params string[] exclude)
            => Implementation.ReflectionStringTrim(source, blankNull, exclude);

        /// <summary>
        /// Read on each call rather than captured, so a replacement takes effect from the next call
        /// onward.
        /// </summary>
        public static IReflectionImplementation Implementation { get; set; } = new ReflectionImplementation();
    }
}
