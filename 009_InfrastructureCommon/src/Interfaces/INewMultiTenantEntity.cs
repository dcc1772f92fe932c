/*
 * Entity tagged with a tenant id stored as an int, unlike the short in IMultiTenantEntity.
 */
namespace Infrastructure.Common.Interfaces
{
    public interface INewMultiTenantEntity
    {
        int TenantId { get; set; }
    }
}
