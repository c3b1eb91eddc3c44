/*
 * Tests ModelStateTracker's per-field error collection, its round trip through an
 * AggregateException and its status result. Also tests SqlExceptionParser on a SQL Server style
 * delete-conflict message, where a matching TableInfo supplies a display name, and checks that
 * unusable parser types are refused. Finally checks that ThrowIfNullOrEmpty rejects only null and
 * "".
 */
using Talrenia.Common.Helpers;
using Talrenia.Common.Validation;

namespace Talrenia.Common.Tests.Validation;

public class ValidationTests
{
    [Fact]
    public void ModelStateTracker_CollectsErrorsPerField_AndRoundTripsThroughThrowIfInvalid()
    {
        var tracker = new ModelStateTracker();
        Assert.True(tracker.IsValid);
        tracker.ThrowIfInvalid();

        tracker.AddModelError("Name", "required");
        // The repeated message is stored once, so Name ends up holding "required" and "too long".
        tracker.AddModelError("Name", "required");
        tracker.AddErrors(new Dictionary<string, string[]> { ["Name"] = new[] { "too long" }, ["Age"] = new[] { "negative" } });
        tracker.AddErrors(new ModelStateTracker(new Dictionary<string, string[]> { ["Code"] = new[] { "taken" } }));
        Assert.Equal(new[] { "required", "too long" }, tracker["Name"].Order());
        // Count counts fields (Name, Age and Code), not messages.
        Assert.Equal(3, tracker.Count);

        // There is one inner exception per message: two for Name and one each for Age and Code,
        // four in all.
        var ex = Assert.Throws<AggregateException>(tracker.ThrowIfInvalid);
        Assert.Equal(4, ex.InnerExceptions.Count);
        var readBack = new ModelStateTracker();
        // The fields are rebuilt from the nested aggregate. The unrelated
        // InvalidOperationException adds no field.
        readBack.AddErrors(new AggregateException(ex, new InvalidOperationException("ignored")));
        Assert.Equal(tracker.Keys.Order(), readBack.Keys.Order());
        Assert.Equal(tracker["Name"].Order(), readBack["Name"].Order());

        // A tracker with errors reports status "ERROR" and an errorList keyed by field. An empty
        // tracker gives an empty errorList.
        var result = tracker.ToStatusResult();
        Assert.Equal("ERROR", result.status);
        Assert.Equal(new[] { "negative" }, result.errorList["Age"]);
        Assert.Empty(new ModelStateTracker().ToStatusResult().errorList);
    }

    /// <summary>
    /// The text imitates a SQL Server reference-constraint message, including the CRLF before the
    /// closing sentence.
    /// </summary>
    const string DeleteConflict =
        "The DELETE statement conflicted with the REFERENCE constraint \"FK_Orders_Customers\". " +
        "The conflict occurred in database \"Shop\", table \"dbo.Orders\", column 'CustomerId'.\r\nThe statement has been terminated.";

    [Fact]
    public void SqlExceptionParser_ReadsADeleteConflict()
    {
        var parser = new SqlExceptionParser();
        // The database, table and schema of this TableInfo match the message, so its display name
        // "Customer orders" is used.
        parser.ConfigureTableInfos(new[] { new TableInfo(typeof(object), "Shop", "Orders", "dbo", "Customer orders") });

        // Table comes back schema-qualified as "dbo.Orders", and Column comes back without quotes.
        Assert.True(parser.Parse(DeleteConflict, out var data));
        Assert.Equal(("FK_Orders_Customers", "Shop", "dbo.Orders", "CustomerId", "Customer orders"),
            (data!.Constraint, data.Database, data.Table, data.Column, data.DisplayName));
        Assert.Equal("Unable to delete this record due to related data in Customer orders.", data.ToString());

        // A primary-key violation is not a delete conflict, so Parse returns false and sets data
        // to null.
        Assert.False(parser.Parse("Violation of PRIMARY KEY constraint 'PK_Orders'.", out data));
        Assert.Null(data);
    }

    [Fact]
    public void SqlExceptionParser_WithoutAMatchingTableInfo_ShowsTheTable()
    {
        var parser = new SqlExceptionParser();
        // With the schema left null, no display name is found, and the message falls back to the
        // qualified table name.
        parser.ConfigureTableInfos(new[] { new TableInfo(typeof(object), "Shop", "Orders", null, "Orders") });

        Assert.True(parser.Parse(DeleteConflict, out var data));
        Assert.Null(data!.DisplayName);
        Assert.Equal("Unable to delete this record due to related data in dbo.Orders.", data.ToString());
    }

    /// <summary>
    /// The class implements the interface but has only a constructor with a parameter, so AddParser
    /// must refuse it.
    /// </summary>
    class NoDefaultConstructor : ISqlExceptionParser
    {
        public NoDefaultConstructor(int _)
        {
        }

        public IReadOnlyList<TableInfo> TableInfos { get; set; } = new List<TableInfo>();

        public bool Parse(string exceptionMessage, out SqlForeignKeyExceptionData result) => throw new NotImplementedException();
    }

    [Fact]
    public void SqlExceptionParser_RefusesUnusableParserTypes()
    {
        var parser = new SqlExceptionParser();

        var ex = Assert.Throws<InvalidOperationException>(() => parser.AddParser(typeof(string)));
        // The reasons are joined with ", ", which shows that a single type can fail both checks.
        Assert.Contains("Does not implement ISqlExceptionParser., Does not have a parameterless constructor.", ex.Message);
        Assert.Throws<InvalidOperationException>(() => parser.AddParser(typeof(NoDefaultConstructor)));

        // After DeleteExceptionParser is removed, Parsers is empty and the same conflict no longer
        // parses.
        parser.RemoveParser(typeof(DeleteExceptionParser));
        Assert.Empty(parser.Parsers);
        Assert.False(parser.Parse(DeleteConflict, out _));
    }

    [Fact]
    public void ThrowIfNullOrEmpty_RefusesNullAndEmpty()
    {
        Assert.Throws<StringNullOrEmptyException>(() => StringNullOrEmptyException.ThrowIfNullOrEmpty(null));
        // The exception names the checked argument "value".
        Assert.Equal("value", Assert.Throws<StringNullOrEmptyException>(() => StringNullOrEmptyException.ThrowIfNullOrEmpty("")).ParamName);
        // A whitespace-only string passes, because only null and "" are rejected.
        StringNullOrEmptyException.ThrowIfNullOrEmpty(" ");
    }
}
