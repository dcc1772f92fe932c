/*
 * Entity tagged with a tenant id stored as a short.
 */
namespace Infrastructure.Common.Interfaces
{
    public interface IMultiTenantEntity
    {
        short TenantId { get; set; }
    }
}
