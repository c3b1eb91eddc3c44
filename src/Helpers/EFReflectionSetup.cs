/*
 * Collects each EF Core entity type's navigation property names for one context and merges them
 * into a process-wide map. ConfigureContext reads the context's model, stores the result on this
 * instance, then unions it into the static AllForeignKeys, which every TDbContext shares because
 * it lives on the non-generic base.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Immutable;

namespace Talrenia.Common.Helpers
{

    public class EFReflectionSetup
    {
        public static IImmutableDictionary<Type, IImmutableSet<string>> AllForeignKeys { get; protected set; } = ImmutableDictionary<Type, IImmutableSet<string>>.Empty;

    }

    public class EFReflectionSetup<TDbContext> : EFReflectionSetup, IEFReflectionSetup<TDbContext>
        where TDbContext : DbContext
    {

        /// <summary>
        /// Calculated foreign keys for the Db Context
        /// Key: entity
        /// Value: Collection of field names as strings
        /// </summary>
        public IReadOnlyDictionary<Type, IImmutableSet<string>> ForeignKeys => _foreignKeys;
        /// <summary>
        /// Overwritten per type on each ConfigureContext call, so a later call replaces a type's
        /// names rather than extending them.
        /// </summary>
        Dictionary<Type, IImmutableSet<string>> _foreignKeys = new Dictionary<Type, IImmutableSet<string>>();


        public virtual void ConfigureContext(DbContext dbContext)
        {
            var fKeys = GetForeignKeyProperties(dbContext);
            foreach (var item in fKeys)
            {
                _foreignKeys[item.Key] = item.Value.ToImmutableHashSet();
            }

            // Copies into a mutable dictionary and assigns a new immutable one at the end, so
            // readers holding the old map keep an unchanged snapshot.
            var allKeys = AllForeignKeys.ToDictionary(a => a.Key, a => a.Value);
            foreach (var item in _foreignKeys)
            {
                if(allKeys.ContainsKey(item.Key))
                {
                    // A type seen in two contexts keeps the union: {A} from one and {A, B} from
                    // another gives {A, B}.
                    allKeys[item.Key] = allKeys[item.Key].Union(item.Value);
                } else
                {
                    allKeys.Add(item.Key, item.Value);
                }
            }
            AllForeignKeys = allKeys.ToImmutableDictionary();
        }

        /// <summary>
        /// Calculated foreign keys for the Db Context
        /// Key: Parent Entity
        /// Value: Collection of field names as strings
        /// </summary>
        protected virtual Dictionary<Type, List<string>> GetForeignKeyProperties(DbContext db)
        {
            Dictionary<Type, List<string>> foreignKeyProperty = new Dictionary<Type, List<string>>();
            var types = db.Model.GetEntityTypes().ToList();
            foreach (var type in types)
            {
                // Values are navigation names, not foreign-key column names; an entity type
                // without navigations maps to an empty list.
                var navigations = type.GetNavigations();
                var navigationNames = navigations.Select(a => a.Name).ToList();
                foreignKeyProperty.Add(type.ClrType, navigationNames);
            }
            return foreignKeyProperty;
        }
    }
}
