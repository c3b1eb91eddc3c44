/*
 * Extension methods that append each item of a synchronous or asynchronous sequence to an existing
 * collection, one Add call per item, in enumeration order.
 */
namespace Talrenia.Common.Collections
{
	public static class CollectionExtensions
	{
		public static void AddRange<T>(this ICollection<T> instance, IEnumerable<T> collection)
		{
			foreach (var item in collection)
			{
				instance.Add(item);
			}
		}

		public static async Task AddRangeAsync<T>(this ICollection<T> instance, IAsyncEnumerable<T> collection)
		{
			await foreach (var item in collection)
			{
				instance.Add(item);
			}
		}
	}
}
