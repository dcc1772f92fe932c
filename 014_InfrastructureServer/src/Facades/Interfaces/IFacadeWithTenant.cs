/*
 * Extends IFacade with a tenant property that can be read and replaced.
 */
using Infrastructure.DataContract;

namespace Infrastructure.Server.Facades.Interfaces
{
    public interface IFacadeWithTenant : IFacade
    {
        ITenant Tenant { get; set; }
    }
}
