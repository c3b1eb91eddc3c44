/*
 * Declares reflection helpers that copy, compare, zero, blank and trim properties between objects
 * or into dictionaries, get and set values by name, convert types, read fixed-width text into
 * objects, and list base types and foreign keys.
 */
using Talrenia.Common.Helpers;
using static Talrenia.Common.Helpers.ReflectionImplementation;

namespace Talrenia.Common.Helpers;
public interface IReflectionImplementation
{
    object ChangeType(object value, Type conversion);

    Type[] GetBaseTypes(Type type);

    IReadOnlyCollection<string> GetForeignKeys(Type[] types);

    List<ReflectionCompareResult> ReflectionCompare(object source, object target, params string[] exclude);

    void ReflectionCopy(object source, object target, params string[] exclude);

    void ReflectionCopyByAcl(object source, object target, params string[] exclude);

    /// <summary>
    /// The predicate type ReflectionCopyConditionalFunc is declared inside ReflectionImplementation
    /// and is usable unqualified through the using static directive.
    /// </summary>
    void ReflectionCopyConditional<TSource, TTarget>(TSource source, TTarget target, ReflectionCopyConditionalFunc<TSource, TTarget> predicate);

    void ReflectionCopyToDictionary(object source, IDictionary<string, object?> target, params string[] exclude);

    object ReflectionGetValue(object source, string propertyName);

    T ReflectionGetValue<T>(object source, string propertyName);

    void ReflectionListCopy<U>(System.Collections.IEnumerable sourceList, ICollection<U> targetList, params string[] exclude) where U : new();

    void ReflectionNumberZero(object source, params string[] exclude);

    /// <summary>
    /// LastProperty is optional and is an expression selecting a member of T.
    /// </summary>
    List<T> ReflectionReadFixedWidthTxt<T>(StreamReader reader, System.Linq.Expressions.Expression<Func<T, object>>? LastProperty = null) where T : class, new();

    List<T> ReflectionReadFixedWidthTxtSubstring<T>(StreamReader reader) where T : class, new();

    T ReflectionReadFixedWidthTxtSubstring<T>(string line) where T : class, new();

    void ReflectionReadFixedWidthTxtSubstringValidate<T>() where T : class, new();

    void ReflectionSetValue(object source, string propertyName, object? value, bool CaseInsensitive = false);

    void ReflectionStringBlank(object source, params string[] exclude);

    /// <summary>
    /// blankNull comes before the params list, so a caller who passes exclude names must also
    /// supply blankNull.
    /// </summary>
    void ReflectionStringTrim(object source, bool blankNull = false, params string[] exclude);
}
