/*
 * Stamps the current tenant's id on entities being added. Entities in any other state, and
 * entities that implement neither tenant interface, are left unchanged.
 */
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Server.DataHelpers
{
    public static class MultiTenantEntityHelper
    {
        public static void Assign(ObjectStateEntry objectStateEntry, DataContract.ITenant tenant)
        {
            if (objectStateEntry.State == EntityState.Added)
            {
                // special case, the NewMultiTenant has Int property but older entity MultiTenant has Long
                if (objectStateEntry.Entity is IMultiTenantEntity entity)
                {
                    entity.TenantId = tenant.Id;
                }
                else
                {
                    if (objectStateEntry.Entity is INewMultiTenantEntity newEntity)
                    {
                        // Reached only for entities that are not IMultiTenantEntity; the cast
                        // narrows the long tenant id to int.
                        newEntity.TenantId = (int)tenant.Id;
                    }
                }
            }
        }
    }
}
