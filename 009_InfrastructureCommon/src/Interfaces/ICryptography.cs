using System.Security.Cryptography.X509Certificates;

namespace Infrastructure.Common.Interfaces
{
    /// <summary>
    /// Service for cryptographic operations (for encryption, decryption, signature, etc.)
    /// </summary>
    public interface ICryptography
    {
        /// <summary>
        /// Reads the certificate.
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <param name="storeLocation">The store location.</param>
        /// <param name="subjectName">Name of the subject.</param>
        /// <returns></returns>
        X509Certificate2 ReadCertificate(string storeName, StoreLocation storeLocation, string subjectName);

        /// <summary>
        /// Hashes the text with SHA-1.
        /// </summary>
        string HashUsingSHA1(string text);

        /// <summary>
        /// Encrypts the text with TripleDES, with the key and IV given as text.
        /// </summary>
        string EncryptUsingTripleDes(string text, string key, string iv);

        /// <summary>
        /// Decrypts a text encrypted by EncryptUsingTripleDes with the same key and IV.
        /// </summary>
        string DecryptUsingTripleDes(string text, string key, string iv);
    }
}
