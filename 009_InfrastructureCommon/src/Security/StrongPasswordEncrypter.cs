/*
 * Encrypts and decrypts strings with AES, using a key and IV derived once from a fixed passphrase
 * and cached in static fields. Encrypt turns the UTF-16 bytes of the text into Base64 ciphertext,
 * Decrypt reverses it, and ValidateAndDecrypt adds a guard for blank input. Both directions get
 * their algorithm from CreateAesManaged, so they always share the same Key and IV, which is why no
 * IV is stored with the ciphertext.
 */
namespace Infrastructure.Common.Security
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// This class allows to encrypt/decrypt strong password using different salt
    /// </summary>
    public static class StrongPasswordEncrypter
    {
        /// <summary>
        /// The EncryptionKey
        /// </summary>
        private const string EncryptionKey = "<encryption-key>";

        /// <summary>
        /// The Salt
        /// </summary>
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes(EncryptionKey);

        /// <summary>
        /// The Key
        /// </summary>
        private static byte[] Key = null;

        /// <summary>
        /// The IV
        /// </summary>
        private static byte[] IV = null;

        /// <summary>
        /// This method allows to encrypt a string
        /// </summary>
        /// <param name="value">The value to encrypt</param>
        /// <returns>The encrypted string</returns>
        public static string Encrypt(string value)
        {
            using (var algorithm = CreateAesManaged())
            using (var encryptor = algorithm.CreateEncryptor())
            using (var memoryStream = new MemoryStream())
            using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
            {
                // Encoding.Unicode gives UTF-16 bytes, so "abc" is 6 bytes; Decrypt must use the
                // same encoding to read them back.
                var bytes = Encoding.Unicode.GetBytes(value);
                cryptoStream.Write(bytes, 0, bytes.Length);
                // Writes the final padded block into memoryStream; reading the array before this
                // would leave the last block missing and the result undecryptable.
                cryptoStream.FlushFinalBlock();

                return Convert.ToBase64String(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// This method allows to decrypt a string
        /// </summary>
        /// <param name="value">The crypted value</param>
        /// <returns>The decrypted string</returns>
        public static string Decrypt(string value)
        {
            using (var algorithm = CreateAesManaged())
            using (var decryptor = algorithm.CreateDecryptor())
            {
                // Input that is not valid Base64 throws FormatException here.
                var bytes = Convert.FromBase64String(value);

                using (var memoryStream = new MemoryStream(bytes))
                using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                {
                    // The ciphertext length is enough room, because padding makes the plaintext
                    // shorter; for "abc" the buffer is 16 bytes and 6 are filled.
                    var decryptedBytes = new byte[bytes.Length];
                    var decryptedByteCount = 0;
                    int readCount;
                    // CryptoStream may return fewer bytes than asked for, so reading continues
                    // until it returns 0.
                    while ((readCount = cryptoStream.Read(decryptedBytes, decryptedByteCount, decryptedBytes.Length - decryptedByteCount)) > 0)
                    {
                        decryptedByteCount += readCount;
                    }

                    return Encoding.Unicode.GetString(decryptedBytes, 0, decryptedByteCount);
                }
            }
        }

        /// <summary>
        /// This method validates and decrypt a text
        /// </summary>
        /// <param name="inputText">The input text to decrypt</param>
        /// <returns>The descrypted string</returns>
        public static string ValidateAndDecrypt(string inputText)
        {
            // Null, empty or whitespace input returns null without attempting decryption.
            if (string.IsNullOrWhiteSpace(inputText))
            {
                return null;
            }

            return StrongPasswordEncrypter.Decrypt(inputText);
        }

        /// <summary>
        /// Create an AESManaged instance
        /// </summary>
        /// <returns>The AesManaged instance</returns>
        private static AesManaged CreateAesManaged()
        {
            var algorithm = new AesManaged();

            // Key and IV are derived on first use only and reused for every later instance.
            if (Key == null || IV == null)
            {
                using (var deriveBytes = new Rfc2898DeriveBytes(EncryptionKey, Salt))
                {
                    // AesManaged's 128-bit block size gives a 32-byte key (AES-256) and then a
                    // 16-byte IV from the same derivation stream; swapping these two calls would
                    // change both values and break decryption of existing ciphertext.
                    Key = deriveBytes.GetBytes(algorithm.BlockSize / 4);
                    IV = deriveBytes.GetBytes(algorithm.BlockSize / 8);
                }
            }

            algorithm.Key = Key;
            algorithm.IV = IV;
            return algorithm;
        }
    }
}
