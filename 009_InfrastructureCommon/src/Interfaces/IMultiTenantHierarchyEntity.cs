/*
 * Tenant entity that adds a read-only parent tenant id.
 */
namespace Infrastructure.Common.Interfaces
{
    public interface IMultiTenantHierarchyEntity : INewMultiTenantEntity
    {
        int ParentTenantId { get; }
    }
}
