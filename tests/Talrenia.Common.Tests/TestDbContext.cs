/*
 * Declares the entities the tests copy, compare and save, and a DbContext that maps them to
 * PostgreSQL through Npgsql. The context exposes its ErrorLog table a second time through a
 * GenericDbSet typed by the IErrorLog<int> interface and registers BlankTriggerAddingConvention.
 * Its model leaves Customer.Notes unmapped, gives AclItem a declared trigger and maps CustomerName
 * as a keyless view.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Talrenia.Common.EFCore;
using Talrenia.Common.Models;
using Talrenia.Common.Security;

namespace Talrenia.Common.Tests;

public class ErrorLog : IErrorLog<int>
{
    [System.ComponentModel.DataAnnotations.Key]
    public int IDErrorLog { get; set; }
    public Guid? Batch { get; set; }
    public string ErrorLevel { get; set; } = "";
    public string Message { get; set; } = "";
    public string Source { get; set; } = null!;
    public string? StackTrace { get; set; }
    public string? AddUser { get; set; }
    public DateTime? AddDate { get; set; }
    public string? ChangeUser { get; set; }
    public DateTime? ChangeDate { get; set; }
}

public class Customer
{
    public int Id { get; set; }
    public string Name { get; set; } = "";
    /// <summary>
    /// The list starts out empty, so a copy that skips collections leaves an empty list rather than
    /// null.
    /// </summary>
    public ICollection<Order> Orders { get; set; } = new List<Order>();
    /// <summary>
    /// This collection is ignored in OnModelCreating, so it is not part of the model.
    /// </summary>
    public ICollection<Note> Notes { get; set; } = new List<Note>();
}

public class Order
{
    public int Id { get; set; }
    /// <summary>
    /// The attribute names the Customer navigation, so EF Core treats CustomerId as the foreign key
    /// that the copy tests expect to be skipped.
    /// </summary>
    [ForeignKey(nameof(Customer))]
    public int CustomerId { get; set; }
    public Customer? Customer { get; set; }
    public decimal Amount { get; set; }
}

public class Note
{
    public int Id { get; set; }
    public int CustomerId { get; set; }
}

public class Code
{
    /// <summary>
    /// The key is a string named Name rather than a conventional Id.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Key]
    public string Name { get; set; } = "";
}

public class AclItem
{
    /// <summary>
    /// Under "Items", Id is ReadOnly and Secret falls back to NoAccess. Name has no attribute and
    /// is ReadWrite.
    /// </summary>
    [FieldACL("Items", DefaultAccess = AclType.ReadOnly)]
    public int Id { get; set; }
    public string Name { get; set; } = "";
    [FieldACL("Items")]
    public string Secret { get; set; } = "";
}

public class CustomerName
{
    public string Name { get; set; } = "";
}

/// <summary>
/// A caller's context: the error log behind a GenericDbSet, and the trigger convention registered.
/// </summary>
public class TestDbContext : DbContext, IErrorLogDbContext<int>
{
    public TestDbContext(string connectionString)
        : base(new DbContextOptionsBuilder<TestDbContext>().UseNpgsql(connectionString).Options)
    {
        ConnectionString = connectionString;
        // The wrapper sits over the typed ErrorLogs set, so code written against IErrorLog<int>
        // can reach the same table.
        ErrorLog = new GenericDbSet<IErrorLog<int>>(this, ErrorLogs);
    }

    public DbSet<ErrorLog> ErrorLogs => Set<ErrorLog>();
    public DbSet<Customer> Customers => Set<Customer>();
    public DbSet<Order> Orders => Set<Order>();
    public DbSet<AclItem> AclItems => Set<AclItem>();
    public DbSet<Code> Codes => Set<Code>();

    public GenericDbSet<IErrorLog<int>> ErrorLog { get; }
    public string ConnectionString { get; }
    public string? UserName { get; set; }

    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
    {
        // The convention is created through a factory that receives the service provider, which it
        // ignores here.
        configurationBuilder.Conventions.Add(_ => new BlankTriggerAddingConvention());
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ErrorLog>().ToTable("ErrorLog");
        modelBuilder.Entity<Customer>().Ignore(c => c.Notes);
        // This records in the model a trigger named AclItem_Audit on the AclItem table.
        modelBuilder.Entity<AclItem>().ToTable(t => t.HasTrigger("AclItem_Audit"));
        // A keyless entity mapped to a view can only be queried, not saved.
        modelBuilder.Entity<CustomerName>().HasNoKey().ToView("CustomerNames");
    }
}
