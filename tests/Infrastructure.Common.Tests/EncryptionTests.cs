using System;
using Infrastructure.Common.Encryption;
using Infrastructure.Common.Security;
using Xunit;

namespace Infrastructure.Common.Tests
{
    public class EncryptionTests
    {
        [Fact]
        public void CryptographyManager_DecryptsWhatItEncrypts()
        {
            var encrypted = CryptographyManager.Instance.Encrypt("Pharmacy secret é");

            Assert.NotEqual("Pharmacy secret é", encrypted);
            Assert.Equal("Pharmacy secret é", CryptographyManager.Instance.Decrypt(encrypted));
            Assert.Equal(CryptographyManager.Instance.Hash("abc"), CryptographyManager.Instance.Hash("abc"));
            Assert.NotEqual(CryptographyManager.Instance.Hash("abc"), CryptographyManager.Instance.Hash("abd"));
        }

        [Fact]
        public void PasswordEncryptor_RoundTrips_AndTurnsEmptyIntoNull()
        {
            var encrypted = PasswordEncryptor.EncryptPassword("P@ssw0rd");

            Assert.Equal("P@ssw0rd", PasswordEncryptor.DecryptPassword(encrypted));
            Assert.Null(PasswordEncryptor.EncryptPassword(string.Empty));
            Assert.Null(PasswordEncryptor.DecryptPassword(null));
            var guid = Guid.NewGuid().ToString();
            Assert.Equal(PasswordEncryptor.GetPasswordHash(guid, "P@ssw0rd"), PasswordEncryptor.GetPasswordHash(guid, "P@ssw0rd"));
            Assert.NotEqual(PasswordEncryptor.GetPasswordHash(guid, "P@ssw0rd"), PasswordEncryptor.GetPasswordHash(Guid.NewGuid().ToString(), "P@ssw0rd"));
        }

        [Fact]
        public void StrongPasswordEncrypter_RoundTrips_AndIgnoresBlankInput()
        {
            var encrypted = StrongPasswordEncrypter.Encrypt("system-password");

            Assert.NotEqual("system-password", encrypted);
            Assert.Equal("system-password", StrongPasswordEncrypter.Decrypt(encrypted));
            Assert.Equal("system-password", StrongPasswordEncrypter.ValidateAndDecrypt(encrypted));
            Assert.Null(StrongPasswordEncrypter.ValidateAndDecrypt("  "));
        }
    }
}
