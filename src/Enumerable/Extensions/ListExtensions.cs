/*
 * Wraps a list as a CastedList view, or copies a list or an async sequence into a DataTable. The
 * table has one column per public property of T, and each item becomes one row.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading.Tasks;

namespace Talrenia.Common.Enumerable.Extensions;

public static class ListExtensions
{
    public static CastedList<TResult, TClassType> AsCastedList<TResult, TClassType>(this IList<TClassType> collection) where TClassType : TResult
    {
        return new CastedList<TResult, TClassType>(collection);
    }

    public static DataTable ToDataTable<T>(this List<T> data)
    {
        var props = TypeDescriptor.GetProperties(typeof(T));
        var table = new DataTable();

        foreach (PropertyDescriptor prop in props)
            table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);

        foreach (T item in data)
        {
            var row = table.NewRow();
            foreach (PropertyDescriptor prop in props)
                row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
            table.Rows.Add(row);
        }

        return table;
    }

    public static async Task<DataTable> ToDataTableAsync<T>(this IAsyncEnumerable<T> asyncEnumerable)
    {
        var properties = TypeDescriptor.GetProperties(typeof(T));
        var table = new DataTable();

        foreach (PropertyDescriptor prop in properties)
            table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);

        // No cancellation token is taken, so the sequence is read to its end.
        await foreach (var item in asyncEnumerable)
        {
            var row = table.NewRow();
            foreach (PropertyDescriptor prop in properties)
                row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
            table.Rows.Add(row);
        }

        return table;
    }
}
