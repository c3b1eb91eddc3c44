using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Talrenia.Common.Tests;

/// <summary>
/// Gives each database test a fresh database of this run on the PostgreSQL server named by
/// TALRENIA_TEST_DB, and drops them all when the run ends.
/// </summary>
public class PostgresFixture : IDisposable
{
    public static readonly string ServerConnectionString =
        Environment.GetEnvironmentVariable("TALRENIA_TEST_DB") ?? "Host=localhost;Username=postgres;Password=postgres";

    readonly string prefix = "talrenia_test_" + Guid.NewGuid().ToString("N")[..8];
    readonly List<string> databases = new();

    public string NewConnectionString()
    {
        var name = prefix + "_" + databases.Count;
        databases.Add(name);
        return new NpgsqlConnectionStringBuilder(ServerConnectionString) { Database = name }.ConnectionString;
    }

    /// <summary>
    /// A TestDbContext on a new database with its tables created.
    /// </summary>
    public TestDbContext NewContext()
    {
        var db = new TestDbContext(NewConnectionString());
        db.Database.EnsureCreated();
        return db;
    }

    public void Dispose()
    {
        NpgsqlConnection.ClearAllPools();
        using var con = new NpgsqlConnection(ServerConnectionString);
        con.Open();
        foreach (var name in databases)
        {
            using var command = new NpgsqlCommand($"DROP DATABASE IF EXISTS \"{name}\" WITH (FORCE)", con);
            command.ExecuteNonQuery();
        }
    }
}

[CollectionDefinition("db")]
public class DbCollection : ICollectionFixture<PostgresFixture>
{
}
