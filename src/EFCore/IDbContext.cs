/*
 * Exposes the EF Core DbContext members that callers need for saving, tracking, finding and
 * removing entities, and for reaching the database and model, so code can depend on an interface
 * rather than a concrete context.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Talrenia.Common.EFCore;
public interface IDbContext : IDisposable
{
    int SaveChanges();
    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default(CancellationToken));
    EntityEntry<TEntity> Add<TEntity>(TEntity entity) where TEntity : class;
    EntityEntry<TEntity> Remove<TEntity>(TEntity entity) where TEntity : class;
    void AddRange(params object[] entities);
    void RemoveRange(params object[] entities);
    DatabaseFacade Database { get; }

    /// <summary>
    /// Returns the connection string from the Provider
    /// </summary>
    string ConnectionString { get; }

    string? UserName { get; set; }



    EntityEntry<TEntity> Entry<TEntity>(TEntity entity) where TEntity : class;

    object? Find(Type entityType, params object[] keyValues);
    ValueTask<object?> FindAsync(Type entityType, object?[] keyValues, CancellationToken cancellationToken);
    /// <summary>
    /// The params overload lets callers pass key values directly without a cancellation token.
    /// </summary>
    ValueTask<object?> FindAsync(Type entityType, params object?[] keyValues);

    Microsoft.EntityFrameworkCore.Metadata.IModel Model { get; }
}
