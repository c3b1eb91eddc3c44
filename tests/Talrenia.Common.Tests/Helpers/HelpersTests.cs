/*
 * The plugin interface, abstract base, concrete class and attributed class serve as fixtures for
 * TypeLoader. HelpersTests covers ComparisonBuilder ordering, the navigation lists of
 * EFReflectionSetup, MathT.Pow, ToDictionary, and TypeLoader's type scans and cache.
 */
using Microsoft.EntityFrameworkCore;
using Talrenia.Common.Helpers;

namespace Talrenia.Common.Tests.Helpers;

public interface IPlugin
{
}

public abstract class PluginBase : IPlugin
{
}

public class PluginA : PluginBase
{
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class PluginTagAttribute : Attribute
{
    public PluginTagAttribute(string name)
    {
        Name = name;
    }

    public string Name { get; }
}

[PluginTag("tagged")]
[PluginTag("twice")]
public class TaggedPlugin : IPlugin
{
}

// Shares EFReflectionSetup.AllForeignKeys with ReflectionTests, so the two do not run at once.
[Collection("EFReflectionSetup")]
public class HelpersTests
{
    record Person(string? Name, int Age);

    [Fact]
    public void ComparisonBuilder_LaterKeysBreakTies_DescendingPutsNullsLast()
    {
        // Ascending by name puts null first and breaks ties by age descending: null, a aged 2, a
        // aged 1, then b. Descending by name puts b first and null last, with the a rows by age
        // ascending; an empty builder calls every pair equal.
        var people = new[] { new Person("b", 1), new Person("a", 1), new Person(null, 3), new Person("a", 2) };

        var ascending = people.Order(new ComparisonBuilder<Person>().AddComparisonAsc(p => p.Name!).AddComparisonDesc(p => p.Age));
        Assert.Equal(new[] { people[2], people[3], people[1], people[0] }, ascending);

        var descending = people.Order(new ComparisonBuilder<Person>().AddComparisonDesc(p => p.Name!).AddComparisonAsc(p => p.Age));
        Assert.Equal(new[] { people[0], people[1], people[3], people[2] }, descending);
        Assert.Equal(0, new ComparisonBuilder<Person>().Compare(people[0], people[1]));
    }

    class NotesContext : DbContext
    {
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
            => optionsBuilder.UseNpgsql(PostgresFixture.ServerConnectionString);

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Ignores Customer.Orders and maps Notes as one-to-many, so this context lists
            // different navigations for Customer than TestDbContext does.
            modelBuilder.Entity<Customer>().Ignore(c => c.Orders).HasMany(c => c.Notes).WithOne();
        }
    }

    [Fact]
    public void EFReflectionSetup_ListsNavigationsPerContext_AndMergesContexts()
    {
        var setup = new EFReflectionSetup<TestDbContext>();
        using (var db = new TestDbContext(PostgresFixture.ServerConnectionString))
            setup.ConfigureContext(db);
        var notesSetup = new EFReflectionSetup<NotesContext>();
        using (var notes = new NotesContext())
            notesSetup.ConfigureContext(notes);

        Assert.Equal(new[] { "Orders" }, setup.ForeignKeys[typeof(Customer)]);
        Assert.Equal(new[] { "Customer" }, setup.ForeignKeys[typeof(Order)]);
        Assert.Empty(setup.ForeignKeys[typeof(ErrorLog)]);
        Assert.Equal(new[] { "Notes" }, notesSetup.ForeignKeys[typeof(Customer)]);
        // The static AllForeignKeys merges both contexts into Notes and Orders, and GetForeignKeys
        // takes the union over the given types, giving nothing for string.
        Assert.Equal(new[] { "Notes", "Orders" }, EFReflectionSetup.AllForeignKeys[typeof(Customer)].Order());
        Assert.Equal(new[] { "Notes", "Orders" }, Reflection.GetForeignKeys(new[] { typeof(string), typeof(Customer), typeof(Order) }).Order());
        Assert.Empty(Reflection.GetForeignKeys(new[] { typeof(string) }));
    }

    [Fact]
    public void MathT_Pow()
    {
        Assert.Equal(1024m, MathT.Pow(2, 10));
    }

    [Fact]
    public void ToDictionary_MapsPropertiesOfTheAskedType()
    {
        var source = new { A = 1, B = "x", C = (string?)null };

        // Properties with null values are left out, the typed form keeps only values of that type,
        // and a null source throws NullReferenceException.
        Assert.Equal(new Dictionary<string, object> { ["A"] = 1, ["B"] = "x" }, source.ToDictionary());
        Assert.Equal(new Dictionary<string, int> { ["A"] = 1 }, source.ToDictionary<int>());
        Assert.Throws<NullReferenceException>(() => ObjectToDictionaryHelper.ToDictionary(null!));
    }

    [Fact]
    public void TypeLoader_FindsConcreteImplementations_AndAttributedTypes()
    {
        var loader = TypeLoader.Instance;
        var implementing = loader.FindImplementingTypes<IPlugin>();
        // PluginA counts through its abstract base while PluginBase itself is excluded; the
        // attributed type comes back once, carrying both of its attributes.
        Assert.Equal(new[] { typeof(PluginA), typeof(TaggedPlugin) }, implementing.OrderBy(t => t.Name));

        var tagged = Assert.Single(loader.FindTypesWithAttribute<PluginTagAttribute>());
        Assert.Equal(typeof(TaggedPlugin), tagged.Type);
        Assert.Equal(new[] { "tagged", "twice" }, tagged.Attributes.Cast<PluginTagAttribute>().Select(a => a.Name).Order());

        // After ClearCache, the lookup builds a new collection holding the same types.
        loader.ClearCache();
        var rebuilt = loader.FindImplementingTypes(typeof(IPlugin));
        Assert.NotSame(implementing, rebuilt);
        Assert.Equal(implementing.OrderBy(t => t.Name), rebuilt.OrderBy(t => t.Name));
    }
}
