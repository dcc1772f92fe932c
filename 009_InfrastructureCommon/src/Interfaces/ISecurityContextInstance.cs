/*
 * Contract for a tenant and user security context that is attached to and detached from a WCF
 * OperationContext.
 */
using System.ServiceModel;
using Infrastructure.DataContract;

namespace Infrastructure.Common.Interfaces
{
    public interface ISecurityContextInstance
    {
        ITenant Tenant { get; }
        IUserContext UserContext { get; }
        void Attach(OperationContext owner);
        void Detach(OperationContext owner);
    }
}
