/*
 * Tests AddRange and AddRangeAsync on ICollection<T>, and DataReaderHelper.ReadDataAsync, which
 * makes one object per row of a data reader.
 */
using System.Data;
using Talrenia.Common.Collections;
using Talrenia.Common.Enumerable.Extensions;

namespace Talrenia.Common.Tests.Collections;

public class CollectionsTests
{
    /// <summary>
    /// Yields each item after Task.Yield, so consumers really await between items; EnumerableTests
    /// imports it through using static.
    /// </summary>
    internal static async IAsyncEnumerable<T> Stream<T>(params T[] items)
    {
        foreach (var item in items)
        {
            await Task.Yield();
            yield return item;
        }
    }

    [Fact]
    public async Task AddRange_AddsItemsInOrder()
    {
        ICollection<int> list = new List<int> { 1 };
        list.AddRange(new[] { 2, 3 });
        await list.AddRangeAsync(Stream(4, 5));

        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, list);
    }

    public class Row
    {
        public string? Name { get; set; }
        public int? Count { get; set; }
    }

    [Fact]
    public async Task ReadDataAsync_MakesOneObjectPerRowByColumnName()
    {
        var table = new DataTable();
        // Columns are added as Count then Name, the reverse of Row's property order, so the
        // mapping must go by name; the all-DBNull second row must give null properties.
        table.Columns.Add("Count", typeof(int));
        table.Columns.Add("Name", typeof(string));
        table.Rows.Add(1, "a");
        table.Rows.Add(DBNull.Value, DBNull.Value);

        var rows = await AsyncEnumerableExtensions.ToListAsync(DataReaderHelper.ReadDataAsync<Row>(table.CreateDataReader()));

        Assert.Equal(new (string?, int?)[] { ("a", 1), (null, null) }, rows.Select(r => (r.Name, r.Count)));
    }
}
