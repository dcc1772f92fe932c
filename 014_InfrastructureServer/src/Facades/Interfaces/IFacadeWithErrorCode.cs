/*
 * Extends IFacade with a read-only ErrorCode property for implementing facades.
 */
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Server.Facades.Interfaces
{
    public interface IFacadeWithErrorCode : IFacade
    {
        ErrorCode ErrorCode { get; }
    }
}
