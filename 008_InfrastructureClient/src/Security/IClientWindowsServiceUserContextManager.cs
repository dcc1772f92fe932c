/*
 * Adds the currently held credentials to the user context manager contract.
 */
using Infrastructure.DataContract.Data;

namespace Infrastructure.Client.Security
{
    public interface IClientWindowsServiceUserContextManager : IUserContextManager
    {
        Credentials CurrentCredentials { get; }
    }
}
