/*
 * Materializes async sequences into a list, an array or a dictionary, passing the cancellation
 * token through to enumeration.
 */
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Threading;
using System.Threading.Tasks;

namespace Talrenia.Common.Enumerable.Extensions;
public static class AsyncEnumerableExtensions
{
    public static async Task<List<T>> ToListAsync<T>(this IAsyncEnumerable<T> items, CancellationToken cancellationToken = default)
    {
        // Items are buffered in a linked list and copied into a List by the collection expression
        // at the end.
        var results = new LinkedList<T>();

        await foreach (var item in items.WithCancellation(cancellationToken).ConfigureAwait(false))
        {
            results.AddLast(item);
        }

        return [.. results];
    }

    public static Task<T[]> ToArrayAsync<T>(this IAsyncEnumerable<T> items, CancellationToken cancellationToken = default)
    {
        // Builds the array from ToListAsync in a continuation; a fault or cancellation of the list
        // task reaches the array task as an AggregateException from Result.
        return items.ToListAsync(cancellationToken)
            .ContinueWith(task => task.Result.ToArray());
    }

    public static async Task<Dictionary<TKey, TValue>> ToDictionaryAsync<TKey, TValue>(this IAsyncEnumerable<KeyValuePair<TKey, TValue>> items, CancellationToken cancellationToken = default)
    {
        var results = new Dictionary<TKey, TValue>();
        await foreach (var item in items.WithCancellation(cancellationToken).ConfigureAwait(false))
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so the first duplicate
            // ends the whole call.
            results.Add(item.Key, item.Value);

        }
        return results;
    }
}
