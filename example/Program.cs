/*
 * Sets up a PostgreSQL context owned by the caller and reads the connection string from
 * TALRENIA_DB, falling back to a local default. It creates the database if it is missing, then
 * checks that the live tables match the model. It then writes two ErrorLog rows through
 * Logger<int>, one from a caught exception and one informational, and prints the newest two rows.
 * ExampleDbContext meets IErrorLogDbContext<int> by exposing its typed ErrorLogs set again as a
 * GenericDbSet over IErrorLog<int>, alongside ConnectionString and UserName.
 */
using Microsoft.EntityFrameworkCore;
using Talrenia.Common.EFCore;
using Talrenia.Common.Helpers;
using Talrenia.Common.Models;

// A caller's own entity and context, handed to the library's logger and schema check.
var connectionString = Environment.GetEnvironmentVariable("TALRENIA_DB")
    ?? "Host=localhost;Username=postgres;Password=postgres;Database=talrenia_example";

using var db = new ExampleDbContext(connectionString);
db.Database.EnsureCreated();
SqlSchemaHelper.CheckSchema(db);

var logger = new Talrenia.Common.Helpers.Logger<int>(db);
try
{
    throw new InvalidOperationException("Something went wrong");
}
catch (Exception ex)
{
    logger.LogError(ex);
}
logger.LogMessage(LogEntryErrorLevel.Information, "Example finished");

// Takes the two highest IDs and then sorts them again, so the newest two rows print oldest first:
// with IDs 1 to 5 it prints 4, then 5.
foreach (var row in db.ErrorLogs.OrderByDescending(e => e.IDErrorLog).Take(2).OrderBy(e => e.IDErrorLog))
{
    Console.WriteLine($"{row.IDErrorLog} {row.ErrorLevel} {row.Source}: {row.Message}");
}

public class ErrorLog : IErrorLog<int>
{
    /// <summary>
    /// Marked as the key because IDErrorLog fits neither of EF Core's key naming conventions, Id or
    /// ErrorLogId.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Key]
    public int IDErrorLog { get; set; }
    public Guid? Batch { get; set; }
    public string ErrorLevel { get; set; } = "";
    public string Message { get; set; } = "";
    public string Source { get; set; } = "";
    public string? StackTrace { get; set; }
    public string? AddUser { get; set; }
    public DateTime? AddDate { get; set; }
    public string? ChangeUser { get; set; }
    public DateTime? ChangeDate { get; set; }
}

public class ExampleDbContext : DbContext, IErrorLogDbContext<int>
{
    public ExampleDbContext(string connectionString)
        : base(new DbContextOptionsBuilder<ExampleDbContext>().UseNpgsql(connectionString).Options)
    {
        ConnectionString = connectionString;
        ErrorLog = new GenericDbSet<IErrorLog<int>>(this, ErrorLogs);
    }

    public DbSet<ErrorLog> ErrorLogs => Set<ErrorLog>();
    public GenericDbSet<IErrorLog<int>> ErrorLog { get; }
    public string ConnectionString { get; }
    public string? UserName { get; set; }

    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        => configurationBuilder.Conventions.Add(_ => new BlankTriggerAddingConvention());

    protected override void OnModelCreating(ModelBuilder modelBuilder)
        => modelBuilder.Entity<ErrorLog>().ToTable("ErrorLog");
}
