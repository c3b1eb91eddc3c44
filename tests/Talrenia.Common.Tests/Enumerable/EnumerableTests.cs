/*
 * Tests the async collection helpers, the CastedList view that exposes a List<Dog> as a list of
 * Animal, and ToDataTable in its sync and async forms.
 */
using System.Data;
using Talrenia.Common.Enumerable;
using Talrenia.Common.Enumerable.Extensions;
using static Talrenia.Common.Tests.Collections.CollectionsTests;

namespace Talrenia.Common.Tests.Enumerable;

public class EnumerableTests
{
    [Fact]
    public async Task AsyncEnumerableExtensions_KeepOrder_AndRefuseADuplicateKey()
    {
        // The stream's order is kept, and a repeated key in ToDictionaryAsync throws
        // ArgumentException.
        Assert.Equal(new[] { 3, 1, 2 }, await AsyncEnumerableExtensions.ToListAsync(Stream(3, 1, 2)));
        Assert.Equal(new[] { 3, 1, 2 }, await AsyncEnumerableExtensions.ToArrayAsync(Stream(3, 1, 2)));

        var pairs = await AsyncEnumerableExtensions.ToDictionaryAsync(Stream(KeyValuePair.Create("a", 1), KeyValuePair.Create("b", 2)));
        Assert.Equal(new Dictionary<string, int> { ["a"] = 1, ["b"] = 2 }, pairs);
        await Assert.ThrowsAsync<ArgumentException>(() => AsyncEnumerableExtensions.ToDictionaryAsync(Stream(KeyValuePair.Create("a", 1), KeyValuePair.Create("a", 2))));
    }

    class Animal
    {
    }

    class Dog : Animal
    {
    }

    [Fact]
    public void CastedList_PassesReadsAndWritesToTheBaseList()
    {
        var first = new Dog();
        var dogs = new List<Dog> { first };
        var animals = dogs.AsCastedList<Animal, Dog>();

        // Writes land in dogs: [first] becomes [first, second], then [new, first, second], then
        // [second, first, second].
        var second = new Dog();
        animals.Add(second);
        animals.Insert(0, new Dog());
        animals[0] = second;
        Assert.Equal(new[] { second, first, second }, dogs);
        Assert.Same(first, animals[1]);
        Assert.Equal(1, animals.IndexOf(first));
        // Removing first leaves [second, second], which CopyTo places from index 1 of a three-slot
        // array.
        Assert.True(animals.Remove(first));
        var copy = new Animal[3];
        animals.CopyTo(copy, 1);
        Assert.Equal(new Animal?[] { null, second, second }, copy);
        Assert.Equal(dogs, animals);
        // A plain Animal is never found or removed and causes no throw, but adding one throws
        // InvalidCastException and leaves dogs at two items.
        Assert.False(animals.Contains(new Animal()));
        Assert.Equal(-1, animals.IndexOf(new Animal()));
        Assert.False(animals.Remove(new Animal()));

        Assert.Throws<InvalidCastException>(() => animals.Add(new Animal()));
        Assert.Equal(2, dogs.Count);
    }

    public class Item
    {
        public int Id { get; set; }
        public int? Qty { get; set; }
        public string? Name { get; set; }
    }

    [Fact]
    public async Task ToDataTable_OneColumnPerProperty_NullsAsDBNull()
    {
        var items = new List<Item> { new() { Id = 1, Qty = 2, Name = "a" }, new() { Id = 2 } };

        // Both forms give one column per property in declaration order, with int? as an int column
        // and DBNull for nulls.
        foreach (var table in new[] { items.ToDataTable(), await Stream(items.ToArray()).ToDataTableAsync() })
        {
            Assert.Equal(new[] { ("Id", typeof(int)), ("Qty", typeof(int)), ("Name", typeof(string)) },
                table.Columns.Cast<DataColumn>().Select(c => (c.ColumnName, c.DataType)));
            Assert.Equal(new object[] { 1, 2, "a" }, table.Rows[0].ItemArray);
            Assert.Equal(new object[] { 2, DBNull.Value, DBNull.Value }, table.Rows[1].ItemArray);
        }
    }
}
