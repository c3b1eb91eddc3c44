/*
 * Configures a DbContext and maps each entity type to an immutable set of strings.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Immutable;

namespace Talrenia.Common.Helpers;
public interface IEFReflectionSetup<TDbContext> where TDbContext : DbContext
{
    void ConfigureContext(DbContext dbContext);
    IReadOnlyDictionary<Type, IImmutableSet<string>> ForeignKeys { get; }
}
