/*
 * Parses key text into the requested key type, supporting Guid, string and the built-in numeric
 * types; any other TKey throws InvalidOperationException.
 */
namespace Talrenia.Common.EFCore;
public static class KeyHelper
{
    public static TKey ParseKeyValue<TKey>(string value) where TKey : IEquatable<TKey>
    {
        var type = typeof(TKey);
        // Each branch calls that type's Parse and boxes the result through object to reach TKey,
        // so "42" with int gives 42. Number parsing uses the current culture, and malformed text
        // throws FormatException.
        if (type == typeof(Guid))
        {
            return (TKey)(object)Guid.Parse(value);
        }

        if (type == typeof(int))
        {
            return (TKey)(object)int.Parse(value);
        }

        if (type == typeof(long))
        {
            return (TKey)(object)long.Parse(value);
        }

        if (type == typeof(short))
        {
            return (TKey)(object)short.Parse(value);
        }

        if (type == typeof(byte))
        {
            return (TKey)(object)byte.Parse(value);
        }

        if (type == typeof(decimal))
        {
            return (TKey)(object)decimal.Parse(value);
        }

        if (type == typeof(float))
        {
            return (TKey)(object)float.Parse(value);
        }

        if (type == typeof(double))
        {
            return (TKey)(object)double.Parse(value);
        }

        if (type == typeof(string))
        {
            return (TKey)(object)value;
        }

        throw new InvalidOperationException($"Key type {type.FullName} not supported");
    }
}
