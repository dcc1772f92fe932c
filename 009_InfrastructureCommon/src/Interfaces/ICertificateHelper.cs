using System.Security.Cryptography.X509Certificates;

namespace Infrastructure.Common.Interfaces
{
    /// <summary>
    /// Contract that loads an X509 certificate from a string and an encrypted password, using
    /// machine key storage unless other flags are given.
    /// </summary>
    public interface ICertificateHelper
    {
        X509Certificate2 GetCertificate(string certificate, string encryptedPassword, X509KeyStorageFlags storageFlags = X509KeyStorageFlags.MachineKeySet);
    }
}
