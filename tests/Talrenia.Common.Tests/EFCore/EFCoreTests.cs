/*
 * EFCoreModelTests cover behaviour that needs only a built model or plain strings: the trigger
 * naming convention, KeyHelper.ParseKeyValue and SplitSqlScript. EFCoreDbTests share a
 * PostgresFixture through the db collection and take a context from NewContext in each test.
 * Against a live database they exercise GenericDbSet through the IErrorLog<int> interface, the
 * schema comparison and its failure message, and the startup script runner.
 */
using Microsoft.EntityFrameworkCore;
using Talrenia.Common.EFCore;
using Talrenia.Common.Models;

namespace Talrenia.Common.Tests.EFCore;

public class EFCoreModelTests
{
    [Fact]
    public void TriggerConvention_NamesATriggerPerTable_AndKeepsADeclaredOne()
    {
        using var db = new TestDbContext(PostgresFixture.ServerConnectionString);
        // Lists the names of the triggers declared directly on entity type T; only the model is
        // read.
        string[] Triggers<T>() => db.Model.FindEntityType(typeof(T))!.GetDeclaredTriggers().Select(t => t.ModelName).ToArray();

        // The convention adds one trigger named after each table, so Order, mapped to Orders, gets
        // Orders_Trigger, while AclItem keeps its declared AclItem_Audit and gets no second
        // trigger.
        Assert.Equal(new[] { "ErrorLog_Trigger" }, Triggers<ErrorLog>());
        Assert.Equal(new[] { "Orders_Trigger" }, Triggers<Order>());
        Assert.Equal(new[] { "AclItem_Audit" }, Triggers<AclItem>());
    }

    [Fact]
    public void KeyHelper_ParsesSupportedKeys_AndRefusesOthers()
    {
        var guid = Guid.NewGuid();
        // int, long and Guid are parsed, and a string comes back untouched, spaces included; bad
        // digits throw FormatException, and an unsupported type such as DateTime throws
        // InvalidOperationException naming it.
        Assert.Equal(42, KeyHelper.ParseKeyValue<int>("42"));
        Assert.Equal(42L, KeyHelper.ParseKeyValue<long>("42"));
        Assert.Equal(guid, KeyHelper.ParseKeyValue<Guid>(guid.ToString()));
        Assert.Equal(" a ", KeyHelper.ParseKeyValue<string>(" a "));
        Assert.Throws<FormatException>(() => KeyHelper.ParseKeyValue<int>("x"));
        var ex = Assert.Throws<InvalidOperationException>(() => KeyHelper.ParseKeyValue<DateTime>("2020-01-01"));
        Assert.Contains("System.DateTime", ex.Message);
    }

    [Fact]
    public void SplitSqlScript_SplitsOnGoLinesOnly()
    {
        // Only lines that hold GO alone, in any case and with spaces around it, split the script.
        // The empty piece between two GO lines is dropped, pieces are trimmed, and a CRLF line end
        // works; GO inside a string or in GOTO_label does not split.
        var script = "CREATE TABLE a (x int)\nGO\n  go  \nINSERT INTO a VALUES (1)\r\nGo\nSELECT 'GO'\nGOTO_label:\n";

        Assert.Equal(new[] { "CREATE TABLE a (x int)", "INSERT INTO a VALUES (1)", "SELECT 'GO'\nGOTO_label:" },
            SqlSchemaHelper.SplitSqlScript(script));
    }
}

[Collection("db")]
public class EFCoreDbTests
{
    readonly PostgresFixture fixture;

    public EFCoreDbTests(PostgresFixture fixture)
    {
        this.fixture = fixture;
    }

    static IErrorLog<int> NewLog(GenericDbSet<IErrorLog<int>> set, string message)
    {
        // New creates the context's concrete ErrorLog behind the interface.
        var log = set.New();
        log.ErrorLevel = "Error";
        log.Source = "test";
        log.Message = message;
        return log;
    }

    [Fact]
    public async Task GenericDbSet_QueriesFindsAddsAndRemovesThroughTheInterface()
    {
        using var db = fixture.NewContext();
        var set = db.ErrorLog;

        var a = NewLog(set, "one");
        Assert.IsType<ErrorLog>(a);
        // The default int key is 0, and each call to NewTempKeyValue counts one lower: -1, then
        // -2.
        Assert.Equal(0, set.DefaultKeyValue());
        Assert.Equal(-1, set.NewTempKeyValue());
        Assert.Equal(-2, set.NewTempKeyValue());

        set.Add(a);
        set.AddRange(NewLog(set, "two"), NewLog(set, "three"));
        set.AddRange(new List<IErrorLog<int>> { NewLog(set, "four"), NewLog(set, "five") });
        db.SaveChanges();

        Assert.Equal(new[] { "five", "four", "one", "three", "two" }, set.OrderBy(e => e.Message).Select(e => e.Message).ToArray());
        // Find hands back the tracked instance itself; after ChangeTracker.Clear, FindAsync has to
        // load the row from the database, and an unknown key gives null.
        Assert.Same(a, set.Find(a.IDErrorLog));
        var twoId = set.Single(e => e.Message == "two").IDErrorLog;
        db.ChangeTracker.Clear();
        Assert.Equal("two", (await set.FindAsync(twoId))!.Message);
        Assert.Null(set.Find(-5));

        // Single, params and list removal all stage deletes; the list form removes five and four,
        // leaving only three, which the await foreach over the set confirms.
        set.Remove(set.Single(e => e.Message == "one"));
        set.RemoveRange(set.Single(e => e.Message == "two"));
        set.RemoveRange(set.AsQueryable().Where(e => e.Message.StartsWith("f")).ToList());
        db.SaveChanges();

        var rest = new List<IErrorLog<int>>();
        await foreach (var e in set)
            rest.Add(e);
        Assert.Equal("three", Assert.Single(rest).Message);
    }

    [Fact]
    public void GenericDbSet_StringKey_HasNullDefaultAndGuidTempKeys()
    {
        using var db = new TestDbContext(PostgresFixture.ServerConnectionString);
        var set = new GenericDbSet<Code>(db, db.Codes);

        // With a string key the default is null, and temporary keys are GUID strings.
        Assert.Null(set.DefaultKeyValue());
        var temp = Assert.IsType<string>(set.NewTempKeyValue());
        Assert.True(Guid.TryParse(temp, out _));
    }

    [Fact]
    public void CheckSchema_PassesOnAFreshDatabase_AndNamesADroppedColumn()
    {
        using var db = fixture.NewContext();
        // A fresh database gives one result per entity that has a table, none with field
        // differences, so CheckSchema passes.
        var results = SqlSchemaHelper.Compare(db);
        Assert.Equal(db.Model.GetEntityTypes().Count(e => e.GetTableName() != null), results.Count);
        Assert.All(results, r => Assert.Empty(r.FieldDifferences));
        SqlSchemaHelper.CheckSchema(db);

        db.Database.ExecuteSqlRaw("ALTER TABLE \"ErrorLog\" DROP COLUMN \"Message\"");

        // A dropped column makes CheckSchema throw a plain Exception that lists the table, the
        // field, an empty actual type and the expected text type; CRLF is normalised before
        // matching.
        var ex = Assert.Throws<Exception>(() => SqlSchemaHelper.CheckSchema(db));
        Assert.StartsWith("SQL Schema Mismatch", ex.Message);
        Assert.Contains("ErrorLog\n Field: Message\n  Actual Type: \n  Expected Type: text\n", ex.Message.Replace("\r\n", "\n"));
    }

    [Fact]
    public void CheckSchema_IgnoresExtraColumns_AndFailsOnAChangedType()
    {
        using var db = fixture.NewContext();
        // An extra column is reported with a null expected type but does not fail CheckSchema, and
        // it stays out of the message when a changed type does fail.
        db.Database.ExecuteSqlRaw("ALTER TABLE \"Orders\" ADD COLUMN \"Extra\" integer");

        var orders = SqlSchemaHelper.Compare(db).Single(r => r.TableName == "Orders");
        var extra = Assert.Single(orders.FieldDifferences);
        Assert.Equal(("Extra", null, "integer"), (extra.FieldName, extra.ExpectedType, extra.ActualType));
        SqlSchemaHelper.CheckSchema(db);

        db.Database.ExecuteSqlRaw("ALTER TABLE \"Orders\" ALTER COLUMN \"Amount\" TYPE text");
        var ex = Assert.Throws<Exception>(() => SqlSchemaHelper.CheckSchema(db));
        Assert.Contains(" Field: Amount\n  Actual Type: text\n  Expected Type: numeric\n", ex.Message.Replace("\r\n", "\n"));
        Assert.DoesNotContain("Extra", ex.Message);
    }

    [Fact]
    public void RunStartupScripts_RunsInFileOrder_AndRollsBackTheFailingScript()
    {
        using var db = fixture.NewContext();
        // Scripts are read from Data/SQL/AutoRun/Startup under the base directory, and the finally
        // block removes the whole Data folder again.
        var dir = Path.Combine(AppContext.BaseDirectory, "Data", "SQL", "AutoRun", "Startup");
        Directory.CreateDirectory(Path.Combine(dir, "b"));
        try
        {
            File.WriteAllText(Path.Combine(dir, "a1.sql"), "CREATE TABLE script_log (step text)\nGO\nINSERT INTO script_log VALUES ('a1')");
            File.WriteAllText(Path.Combine(dir, "a2.sql"), "INSERT INTO script_log VALUES ('a2')");
            File.WriteAllText(Path.Combine(dir, "b", "c.sql"), "INSERT INTO script_log VALUES ('b/c')\nGO\nSELECT * FROM no_such_table");
            File.WriteAllText(Path.Combine(dir, "c.sql"), "INSERT INTO script_log VALUES ('c')");
            // The expected order is a1, a2, b/c and then c, and no one-time scripts are found.
            Assert.Equal(new[] { "a1.sql", "a2.sql", Path.Combine("b", "c.sql"), "c.sql" },
                SqlSchemaHelper.GetStartupScripts().Select(f => Path.GetRelativePath(dir, f)));
            Assert.Empty(SqlSchemaHelper.GetOneTimeScripts());

            // b/c.sql inserts a row and then fails on a missing table; only a1 and a2 remain in
            // script_log, so that script's insert is rolled back and c.sql's row is absent too.
            Assert.ThrowsAny<Exception>(() => SqlSchemaHelper.RunStartupScripts(db));

            // SqlQueryRaw for a scalar type reads a column named Value, hence the alias.
            var steps = db.Database.SqlQueryRaw<string>("SELECT step AS \"Value\" FROM script_log").ToList();
            Assert.Equal(new[] { "a1", "a2" }, steps);
        }
        finally
        {
            Directory.Delete(Path.Combine(AppContext.BaseDirectory, "Data"), true);
        }
    }
}
