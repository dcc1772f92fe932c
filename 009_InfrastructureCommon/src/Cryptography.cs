using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Common
{
    /// <summary>
    /// Hashing, TripleDES encryption and certificate reading. Text is taken as UTF-8 and cipher text is Base64.
    /// Keys given as text (a passphrase) are turned into key bytes with PBKDF2, salted with the passphrase itself.
    /// </summary>
    public class Cryptography : ICryptography
    {
        private static readonly Cryptography _instance = new Cryptography();

        public static Cryptography Instance
        {
            get { return _instance; }
        }

        #region Hash

        /// <summary>
        /// SHA-1 of the text, Base64.
        /// </summary>
        public string HashUsingSHA1(string text)
        {
            using (var sha1 = SHA1.Create())
            {
                return Convert.ToBase64String(sha1.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)));
            }
        }

        /// <summary>
        /// SHA-256 of the text, as lower-case hexadecimal (it names storage folders).
        /// </summary>
        public static string HashUsingSha256(string text)
        {
            using (var sha256 = SHA256.Create())
            {
                return string.Concat(sha256.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)).Select(b => b.ToString("x2")));
            }
        }

        #endregion

        #region TripleDES

        /// <summary>
        /// A TripleDES algorithm whose key (24 bytes) and IV (8 bytes) are derived from the passphrase.
        /// </summary>
        public SymmetricAlgorithm CreateTripleDesAlgorithm(string passphrase)
        {
            var algorithm = TripleDES.Create();
            using (var deriveBytes = new Rfc2898DeriveBytes(passphrase, Encoding.ASCII.GetBytes(passphrase)))
            {
                algorithm.Key = deriveBytes.GetBytes(24);
                algorithm.IV = deriveBytes.GetBytes(8);
            }
            return algorithm;
        }

        public string EncryptUsingTripleDes(string text, string key, string iv)
        {
            return EncryptUsingTripleDes(text, DeriveKey(key, 24), DeriveKey(iv, 8));
        }

        public string DecryptUsingTripleDes(string text, string key, string iv)
        {
            return DecryptUsingTripleDes(text, DeriveKey(key, 24), DeriveKey(iv, 8));
        }

        public string DecryptUsingTripleDes(string text, byte[] key, byte[] iv)
        {
            using (var algorithm = TripleDES.Create())
            using (var decryptor = algorithm.CreateDecryptor(key, iv))
            using (var memoryStream = new MemoryStream(Convert.FromBase64String(text)))
            using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
            using (var reader = new StreamReader(cryptoStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static string EncryptUsingTripleDes(string text, byte[] key, byte[] iv)
        {
            using (var algorithm = TripleDES.Create())
            using (var encryptor = algorithm.CreateEncryptor(key, iv))
            using (var memoryStream = new MemoryStream())
            {
                using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                {
                    var bytes = Encoding.UTF8.GetBytes(text);
                    cryptoStream.Write(bytes, 0, bytes.Length);
                    cryptoStream.FlushFinalBlock();
                }
                return Convert.ToBase64String(memoryStream.ToArray());
            }
        }

        private static byte[] DeriveKey(string passphrase, int length)
        {
            using (var deriveBytes = new Rfc2898DeriveBytes(passphrase, Encoding.ASCII.GetBytes(passphrase)))
            {
                return deriveBytes.GetBytes(length);
            }
        }

        #endregion

        #region Certificates

        public X509Certificate2 ReadCertificate(string storeName, StoreLocation storeLocation, string subjectName)
        {
            var store = new X509Store(storeName, storeLocation);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                return store.Certificates.Find(X509FindType.FindBySubjectName, subjectName, false)
                    .OfType<X509Certificate2>().FirstOrDefault();
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// Whether a cryptographic error only says that the user cancelled (the PIN or smart card prompt).
        /// </summary>
        public static bool IsExceptionUserCancelled(string message)
        {
            return !string.IsNullOrEmpty(message) &&
                   (message.IndexOf("canceled by the user", StringComparison.OrdinalIgnoreCase) >= 0 ||
                    message.IndexOf("cancelled by the user", StringComparison.OrdinalIgnoreCase) >= 0 ||
                    message.IndexOf("annulée par l'utilisateur", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        #endregion
    }
}
