/*
 * Exercises the Reflection helper on small sample types: copying properties between objects, lists
 * and dictionaries, comparing and converting values, normalising strings and numbers, and parsing
 * fixed-width text. The entity-copy test first builds a TestDbContext and runs
 * EFReflectionSetup.ConfigureContext on it. Its assertions show that foreign keys, navigations and
 * collections are left out of copies. The fixed-width tests take field positions from StringLength
 * widths or from Substring and SubstringContainer attributes on the record types, and check that
 * overlapping layouts are rejected.
 */
using System.ComponentModel.DataAnnotations;
using Talrenia.Common.Helpers;
using Talrenia.Common.Security;

namespace Talrenia.Common.Tests.Helpers;

/// <summary>
/// xUnit runs the tests that share this collection name one after another, never in parallel with
/// each other.
/// </summary>
[Collection("EFReflectionSetup")]
public class ReflectionTests
{
    public interface ISample
    {
    }

    public class SampleBase
    {
    }

    /// <summary>
    /// The nullable numbers are of different types so ReflectionNumberZero can be checked per type,
    /// and ReflectionCompare gets a fixed order of eight results once Long and Double are excluded.
    /// </summary>
    public class Sample : SampleBase, ISample
    {
        public string? Name { get; set; }
        public string? Code { get; set; }
        public int Count { get; set; }
        public int? Int { get; set; }
        public long? Long { get; set; }
        public double? Double { get; set; }
        public decimal? Decimal { get; set; }
        public byte? Byte { get; set; }
        public short? Kept { get; set; }
        public int? Set { get; set; }
    }

    /// <summary>
    /// The property names match Order's, so ReflectionCopy can pair them by name. Only Amount is
    /// expected to arrive.
    /// </summary>
    public class OrderView
    {
        public int Id { get; set; }
        public int CustomerId { get; set; }
        public Customer? Customer { get; set; }
        public decimal Amount { get; set; }
    }

    [Fact]
    public void ReflectionCopy_SkipsExcludedForeignKeysCollectionsAndNavigations()
    {
        using (var db = new TestDbContext(PostgresFixture.ServerConnectionString))
            new EFReflectionSetup<TestDbContext>().ConfigureContext(db);
        var customer = new Customer { Id = 3, Name = "c", Orders = { new Order() } };
        var order = new Order { Id = 1, CustomerId = 3, Customer = customer, Amount = 9.5m };

        var view = new OrderView();
        // Id is excluded by name, CustomerId is skipped as a foreign key and Customer as a
        // navigation, so only Amount 9.5 reaches the view.
        Reflection.ReflectionCopy(order, view, nameof(Order.Id));
        Assert.Equal((0, 0, null, 9.5m), (view.Id, view.CustomerId, view.Customer, view.Amount));

        var copy = new Customer();
        // Orders is a collection, so the copy keeps its own empty list even though the source
        // holds one order.
        Reflection.ReflectionCopy(customer, copy);
        Assert.Equal((3, "c"), (copy.Id, copy.Name));
        Assert.Empty(copy.Orders);

        var views = new List<OrderView>();
        // One OrderView is appended per source item, in source order: (1, 9.5) and then (0, 2).
        Reflection.ReflectionListCopy(new[] { order, new Order { Amount = 2 } }, views);
        Assert.Equal(new[] { (1, 9.5m), (0, 2m) }, views.Select(v => (v.Id, v.Amount)));

        var values = new Dictionary<string, object>();
        // Amount is excluded and the key and navigation are skipped as above, so Id = 1 is the
        // only entry left.
        Reflection.ReflectionCopyToDictionary(order, values, nameof(Order.Amount));
        Assert.Equal(new Dictionary<string, object> { ["Id"] = 1 }, values);
    }

    [Fact]
    public void ReflectionCopyByAcl_WritesOnlyReadWriteTargets()
    {
        var target = new AclItem { Id = 1, Name = "old", Secret = "old" };
        // Id is ReadOnly and Secret resolves to NoAccess, while Name has no FieldACL and is
        // ReadWrite, so only Name changes.
        Reflection.ReflectionCopyByAcl(new AclItem { Id = 2, Name = "new", Secret = "new" }, target);

        Assert.Equal((1, "new", "old"), (target.Id, target.Name, target.Secret));
    }

    [Fact]
    public void ReflectionCopyConditional_WritesWhereThePredicateSays()
    {
        var target = new Sample { Name = "kept", Count = 1 };
        // The predicate writes only into null targets. Name "kept" and Count 1 stay as they are,
        // and the null Code takes "c".
        Reflection.ReflectionCopyConditional(new Sample { Name = "new", Code = "c", Count = 2 }, target,
            (source, t, sourceProperty, targetProperty, sourceValue, targetValue) => targetValue == null);

        Assert.Equal(("kept", "c", 1), (target.Name, target.Code, target.Count));
    }

    [Fact]
    public void ReflectionCompare_OneResultPerProperty_NullEqualsBlank()
    {
        // With Long and Double excluded, eight results come back in declaration order. Null and ""
        // count as equal for Name, and properties that are null on both sides are equal.
        var results = Reflection.ReflectionCompare(
            new Sample { Name = null, Code = "a", Count = 1, Int = 5 },
            new Sample { Name = "", Code = "b", Count = 1, Int = 6 }, nameof(Sample.Long), nameof(Sample.Double));

        Assert.Equal(
            new[] { ("Name", true), ("Code", false), ("Count", true), ("Int", false), ("Decimal", true), ("Byte", true), ("Kept", true), ("Set", true) },
            results.Select(r => (r.fieldName, r.equal)));
        // The null source value is reported as null, not as the blank it compared equal to.
        Assert.Null(results[0].sourceValue);
    }

    [Fact]
    public void ReflectionValues_GetSetConvertAndNormalise()
    {
        var sample = new Sample { Name = " a ", Count = 3 };

        // A string is parsed into the underlying type of int?, a null input to a nullable type
        // gives null, and a double converts to decimal.
        Assert.Equal(5, Reflection.ChangeType("5", typeof(int?)));
        Assert.Null(Reflection.ChangeType(null!, typeof(int?)));
        Assert.Equal(2.5m, Reflection.ChangeType(2.5, typeof(decimal)));
        Assert.Equal(" a ", Reflection.ReflectionGetValue(sample, "Name"));
        Assert.Equal(3, Reflection.ReflectionGetValue<int>(sample, "Count"));
        // An unknown property name yields the default value instead of throwing.
        Assert.Null(Reflection.ReflectionGetValue<string>(sample, "Missing"));

        // Lowercase "count" does not match Count unless the fourth argument is true. An unknown
        // name is ignored without an exception.
        Reflection.ReflectionSetValue(sample, "count", 7);
        Assert.Equal(3, sample.Count);
        Reflection.ReflectionSetValue(sample, "count", 7, true);
        Reflection.ReflectionSetValue(sample, "Missing", 1);
        Assert.Equal(7, sample.Count);

        // The first call trims " a " to "a" and leaves null strings alone. With true and Name
        // excluded, the second call turns the null Code into "".
        Reflection.ReflectionStringTrim(sample);
        Assert.Equal(("a", null), (sample.Name, sample.Code));
        Reflection.ReflectionStringTrim(sample, true, nameof(Sample.Name));
        Assert.Equal("", sample.Code);

        var blank = new Sample { Name = " x " };
        // Null strings become "" but existing values are not trimmed, so Name keeps " x ".
        Reflection.ReflectionStringBlank(blank, nameof(Sample.Kept));
        Assert.Equal((" x ", ""), (blank.Name, blank.Code));

        // The type itself, its base class and its interface are expected, without object. Both
        // sides are sorted by name because the order is not relied on.
        Assert.Equal(new[] { typeof(ISample), typeof(Sample), typeof(SampleBase) }.OrderBy(t => t.Name), Reflection.GetBaseTypes(typeof(Sample)).OrderBy(t => t.Name));
    }

    [Fact]
    public void ReflectionNumberZero_ZeroesEachNullNumberInItsOwnType()
    {
        var sample = new Sample { Set = 4 };
        // Each null number becomes zero of its own type: 0, 0L, 0d, 0m and (byte)0. The excluded
        // Kept stays null, and Set keeps its 4.
        Reflection.ReflectionNumberZero(sample, nameof(Sample.Kept));

        Assert.Equal(new object?[] { 0, 0L, 0d, 0m, (byte)0, null, 4 },
            new object?[] { sample.Int, sample.Long, sample.Double, sample.Decimal, sample.Byte, sample.Kept, sample.Set });
    }

    /// <summary>
    /// The StringLength values act as consecutive column widths in declaration order: A takes
    /// characters 0–2, B takes 3–4 and Comment takes 5–8.
    /// </summary>
    public class Fixed
    {
        [StringLength(3)]
        public string? A { get; set; }
        [StringLength(2)]
        public string? B { get; set; }
        [StringLength(4)]
        public string? Comment { get; set; }
    }

    [Fact]
    public void ReflectionReadFixedWidthTxt_ReadsStringLengthFields()
    {
        // Selecting B as the stop field ends each line after 5 characters, so "-ignored" is never
        // read and Comment stays null.
        var rows = Reflection.ReflectionReadFixedWidthTxt<Fixed>(new StreamReader(new MemoryStream("abcde\nfghij-ignored"u8.ToArray())), x => x.B!);
        Assert.Equal(new[] { ("abc", "de", (string?)null), ("fgh", "ij", null) }, rows.Select(r => (r.A, r.B, r.Comment)));

        var full = Reflection.ReflectionReadFixedWidthTxt<Fixed>(new StreamReader(new MemoryStream("abcdewxyz"u8.ToArray())));
        Assert.Equal("wxyz", Assert.Single(full).Comment);
        // Without a stop field, a 7-character line is shorter than the 9 characters needed, and
        // reading it throws instead of truncating.
        Assert.Throws<IndexOutOfRangeException>(() => Reflection.ReflectionReadFixedWidthTxt<Fixed>(new StreamReader(new MemoryStream("abcdewx"u8.ToArray()))));
    }

    public class Child
    {
        [Substring(1, 2)]
        public string? C { get; set; }
    }

    public class Record
    {
        /// <summary>
        /// Positions start at 1, so Substring(1, 3) reads "abc" from "abcxxyy".
        /// </summary>
        [Substring(1, 3)]
        public string? A { get; set; }
        /// <summary>
        /// The arguments are start, width and count: two Child records of width 2 begin at position
        /// 4 and give "xx" and "yy".
        /// </summary>
        [SubstringContainer(4, 2, 2)]
        public List<Child>? Kids { get; set; }
        /// <summary>
        /// This property receives the whole input line, as the "abcxxyy" assertion shows.
        /// </summary>
        public string? LINE_DATA { get; set; }
    }

    /// <summary>
    /// A covers positions 1–5 and B starts at 5, so they share position 5 and validation reports
    /// "Overlap".
    /// </summary>
    public class Overlapping
    {
        [Substring(1, 5)]
        public string? A { get; set; }
        [Substring(5, 2)]
        public string? B { get; set; }
    }

    public class OverlappingChild
    {
        [Substring(1, 1)]
        public string? A { get; set; }
        /// <summary>
        /// One Overlapping child 6 characters wide starts at position 2, which puts the child's own
        /// overlap inside the parent's layout.
        /// </summary>
        [SubstringContainer(2, 6, 1)]
        public List<Overlapping>? Kids { get; set; }
    }

    [Fact]
    public void ReflectionReadFixedWidthTxtSubstring_FillsFieldsAndChildRecords()
    {
        var record = Reflection.ReflectionReadFixedWidthTxtSubstring<Record>("abcxxyy");
        Assert.Equal(("abc", "abcxxyy"), (record.A, record.LINE_DATA));
        Assert.Equal(new[] { "xx", "yy" }, record.Kids!.Select(k => k.C));

        var rows = Reflection.ReflectionReadFixedWidthTxtSubstring<Record>(new StreamReader(new MemoryStream("abcxxyy\ndefzzww"u8.ToArray())));
        Assert.Equal(new[] { "abc", "def" }, rows.Select(r => r.A));
        Assert.Equal("ww", rows[1].Kids![1].C);
        // Child needs positions 1–2, but the input "x" has only one character.
        Assert.Throws<IndexOutOfRangeException>(() => Reflection.ReflectionReadFixedWidthTxtSubstring<Child>("x"));

        // Record passes validation because A uses positions 1–3 and Kids uses 4–7.
        Reflection.ReflectionReadFixedWidthTxtSubstringValidate<Record>();
        Assert.Equal("Overlap", Assert.Throws<Exception>(() => Reflection.ReflectionReadFixedWidthTxtSubstringValidate<Overlapping>()).Message);
        // The child type's overlap comes out wrapped as the inner exception of whatever is thrown,
        // so only the inner message is checked.
        var inner = Assert.ThrowsAny<Exception>(() => Reflection.ReflectionReadFixedWidthTxtSubstringValidate<OverlappingChild>());
        Assert.Equal("Overlap", inner.InnerException?.Message);
    }
}
