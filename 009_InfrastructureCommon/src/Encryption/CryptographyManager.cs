/*
 * Wraps an ICryptography so callers can hash text with SHA-1 and encrypt or decrypt it with Triple
 * DES under one fixed key and IV. Instance lazily builds one shared object bound to
 * Cryptography.Instance, while the public constructor accepts any implementation.
 */
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Common.Encryption
{
    public class CryptographyManager
    {
        /// <summary>
        /// Key and IV are static and set only by the private constructor, so objects from the
        /// public constructor pass null until Instance is first read.
        /// </summary>
        private static string _key;
        private static string _iv;
        private ICryptography _cryptography;
        private static CryptographyManager _instance;
        public static CryptographyManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CryptographyManager();
                }
                return _instance;
            }
        }
        private CryptographyManager()
        {
            _iv = "<IV_PLACEHOLDER>";
            _key = "<KEY_PLACEHOLDER>";
            _cryptography = Cryptography.Instance;
        }

        public CryptographyManager(ICryptography cryptography)
        {
            _cryptography = cryptography;
        }

        public string Hash(string text)
        {
            return _cryptography.HashUsingSHA1(text);
        }
        public string Encrypt(string text)
        {
            return _cryptography.EncryptUsingTripleDes(text, _key, _iv);
        }
        public string Decrypt(string text)
        {
            return _cryptography.DecryptUsingTripleDes(text, _key, _iv);
        }
    }
}
