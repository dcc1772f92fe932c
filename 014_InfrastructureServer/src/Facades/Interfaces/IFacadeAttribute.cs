/*
 * Gives read-only access to a FacadeOperationInfo for implementing types.
 */
namespace Infrastructure.Server.Facades.Interfaces
{
    public interface IFacadeAttribute
    {
        FacadeOperationInfo OperationInfo { get; }
    }
}
