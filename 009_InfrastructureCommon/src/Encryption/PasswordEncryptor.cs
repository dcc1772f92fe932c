namespace Infrastructure.Common.Encryption
{
    public class PasswordEncryptor
    {
        #region DecryptPassword
        /// <summary>
        /// Decrypts the encrypted password.
        /// </summary>
        /// <param name="encryptedPassword">The encrypted password.</param>
        /// <returns>The decrypted password.</returns>
        public static string DecryptPassword(string encryptedPassword)
        {
            // Null or empty input returns null without calling the cryptography service.
            if (string.IsNullOrEmpty(encryptedPassword))
            {
                return null;
            }

            return CryptographyManager.Instance.Decrypt(encryptedPassword);
        }
        #endregion

        #region EncryptPassword
        /// <summary>
        /// Encrypts the specified password.
        /// </summary>
        /// <param name="password">The password.</param>
        /// <returns>
        /// The encrypted password.
        /// </returns>
        public static string EncryptPassword(string password)
        {
            // An empty password becomes null, so an empty password cannot be stored encrypted and
            // told apart from a missing one.
            if (string.IsNullOrEmpty(password))
            {
                return null;
            }
            return CryptographyManager.Instance.Encrypt(password);
        }
        #endregion

        #region GetPasswordHash
        /// <summary>
        /// Retrieves the hashed value for user password.
        /// </summary>
        /// <param name="guid">The globally unique id for user login</param>
        /// <param name="password">The password of the user.</param>
        public static string GetPasswordHash(string guid, string password)
        {
            // The hash input is the fixed prefix, then guid, then password, with no separator.
            // Changing the prefix or the order makes every stored hash stop matching. Null parts
            // are concatenated as empty strings.
            return CryptographyManager.Instance.Hash("jalsavan" + guid + password);
        }
        #endregion
    }
}
