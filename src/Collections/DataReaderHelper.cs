/*
 * Streams reader rows as new T objects, assigning each column's value to the property of the same
 * name through Reflection.ReflectionSetValue.
 */
using System.Data.Common;
using Talrenia.Common.Helpers;

namespace Talrenia.Common.Collections;
public class DataReaderHelper
{
    public static async IAsyncEnumerable<T> ReadDataAsync<T>(DbDataReader reader) where T : new()
    {
        while (await reader.ReadAsync())
        {
            T Entity = new T();
            Dictionary<int, string> names = new Dictionary<int, string>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                string? name = reader.GetName(i);
                // Keyed by ordinal, so two columns with the same name are both kept, and the later
                // one is set last.
                names.Add(i, name);
            }

            for (int i = 0; i < reader.FieldCount; i++)
            {
                string name = names[i];
                object? value = reader.GetValue(i);
                // Database nulls become null, so the setter never receives DBNull.
                if (value is DBNull)
                {
                    value = null;
                }

                Reflection.ReflectionSetValue(Entity, name, value);
            }

            yield return Entity;
        }
    }
}
