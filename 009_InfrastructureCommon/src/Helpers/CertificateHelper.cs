/*
 * Builds an X509Certificate2 from Base64 certificate text. A non-empty password is first decrypted
 * with StrongPasswordEncrypter. A null certificate returns null.
 */
using System.Security.Cryptography.X509Certificates;
using System;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Security;

namespace Infrastructure.Common.Helpers
{
	public class CertificateHelper : ICertificateHelper
	{
		public X509Certificate2 GetCertificate(string certificate, string encryptedPassword, X509KeyStorageFlags storageFlags = X509KeyStorageFlags.MachineKeySet)
		{
			var decryptedPassword = string.Empty;

			// A null or empty encrypted password leaves the password as string.Empty instead of
			// being decrypted.
			if (!string.IsNullOrEmpty(encryptedPassword))
			{
				decryptedPassword = StrongPasswordEncrypter.Decrypt(encryptedPassword);
			}

			if (certificate != null)
			{
				var cert = new X509Certificate2();
				cert = new X509Certificate2(Convert.FromBase64String(certificate), decryptedPassword, storageFlags);
				return cert;
			}

			return null;
		}
	}
}
