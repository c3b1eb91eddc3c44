/*
 * Adds a trigger named after the table plus "_Trigger" to entity types during model finalization,
 * unless a trigger declared on the type already has a name for that table. ProcessModelFinalizing
 * passes each entity type in the model to HasTrigger. HasTrigger checks the type's main table and
 * then each of its table fragments.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;

namespace Talrenia.Common.EFCore
{
    public class BlankTriggerAddingConvention : IModelFinalizingConvention
    {
        public virtual void ProcessModelFinalizing(
                               IConventionModelBuilder modelBuilder,
                               IConventionContext<IConventionModelBuilder> context)
        {
            foreach (var entityType in modelBuilder.Metadata.GetEntityTypes())
            {
                HasTrigger(entityType);
            }
        }

        public virtual void HasTrigger(IConventionEntityType entityType)
        {
            var table = StoreObjectIdentifier.Create(entityType, StoreObjectType.Table);
            // A trigger is added only when the type maps to a table, no declared trigger is named
            // for that table, and the type is not a derived type sharing its base's table under
            // TPH. For a table Orders this adds Orders_Trigger.
            if (table is not null
                && entityType.GetDeclaredTriggers().All(t => t.GetDatabaseName(table.Value) is null)
                && !(entityType.BaseType is not null
                    && entityType.GetMappingStrategy() == RelationalAnnotationNames.TphMappingStrategy))
            {
                entityType.Builder.HasTrigger(table.Value.Name + "_Trigger", fromDataAnnotation: false);
            }

            // Fragments get the same check against their own table, so an entity split into Orders
            // and OrderDetails can end up with a trigger on each.
            foreach (var fragment in entityType.GetMappingFragments(StoreObjectType.Table))
            {
                if (entityType.GetDeclaredTriggers().All(t => t.GetDatabaseName(fragment.StoreObject) is null))
                {
                    entityType.Builder.HasTrigger(fragment.StoreObject.Name + "_Trigger", fromDataAnnotation: false);
                }
            }
        }
    }
}
