/*
 * Reads stored credentials back, and persists credentials passed as one string.
 */
using Infrastructure.DataContract.Data;

namespace Infrastructure.Client.Security
{
    public interface ICredentialManager
    {
        Credentials Retrieve();

        void Persist(string cryptedCredentials);
    }
}
