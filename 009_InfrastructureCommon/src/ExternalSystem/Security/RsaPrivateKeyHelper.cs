using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Infrastructure.Common.ExternalSystem.Security
{
    using System;
    using Microsoft.Win32;

    /// <summary>
    /// Helper class
    /// </summary>
    public static class RsaPrivateKeyHelper
    {
        /// <summary>
        /// Cryptographic Service Provider name registry key
        /// </summary>
        private const string CryptoProviderRegistryKeyName = "Crypto Provider";

        /// <summary>
        /// Cryptographic Service Provider name
        /// </summary>
        private const string CryptoProviderNameDefault = "Microsoft Base Smart Card Crypto Provider";

        /// <summary>
        /// RSA algorithm identifier
        /// </summary>
        private const int RsaAlgorithm = 1;

        /// <summary>
        /// Obtains the Cryptographic Service Provider names for the connected tokens
        /// </summary>
        /// <returns>Cryptographic Service Provider name</returns>
        private static string GetCryptoProviderName()
        {
            // Any registry failure, including a missing SmartCards key, drops to the default
            // provider name.
            try
            {
                // trying to find the machine driver of the USB token on the computer
                RegistryKey subKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Cryptography\\Calais\\SmartCards\\");
                string cspName=null;
                string cspNameGemato=null;
                foreach (var subKeyName in subKey.GetSubKeyNames())
                {
                    // When both vendors appear, a FortiToken provider wins over a Gemalto one,
                    // whatever order the subkeys come in.
                    if (subKeyName.IndexOf("FortiToken", StringComparison.InvariantCultureIgnoreCase) > -1)
                        cspName = (string) subKey.OpenSubKey(subKeyName).GetValue(CryptoProviderRegistryKeyName);
                    if (subKeyName.IndexOf("Gemalto", StringComparison.InvariantCultureIgnoreCase) > -1)
                        cspNameGemato = (string)subKey.OpenSubKey(subKeyName).GetValue(CryptoProviderRegistryKeyName);
                }

                if (!string.IsNullOrEmpty(cspName)) return cspName;
                if (!string.IsNullOrEmpty(cspNameGemato)) return cspNameGemato;
            }
            catch { }

            // Reached when no matching card entry is found or the entries had no provider value.
            return CryptoProviderNameDefault;
        }

        /// <summary>
        /// Verifies if the RSA private key of the certificate is on the USB token.
        /// </summary>
        /// <returns>True, if the RSA private key is on the USB token, otherwise - false.</returns>
        public static bool IsKeyAvailable(X509Certificate2 cert)
        {
            // A missing certificate counts as no key on the token.
            if (cert == null)
            {
                return false;
            }

            try
            {

                // verify if the private key exists
                var parameters = new CspParameters(RsaAlgorithm, GetCryptoProviderName());
                // Opens the key container of the chosen provider; this can throw when no card or
                // token is connected, which lands in the catch blocks below.
                using (var rsaCryptoProvider = new RSACryptoServiceProvider(parameters))
                {
                    var rsaKeyInfo = rsaCryptoProvider.ToXmlString(false);
                    // The token key matches only if its public part equals the certificate's
                    // public key and the certificate also reports a private key.
                    if (cert.PublicKey.Key.ToXmlString(false) == rsaKeyInfo && cert.HasPrivateKey) return true;
                }
            }
            catch (CryptographicException)
            {
                // Provider or card errors are treated as a missing key rather than passed to the
                // caller.
                return false;
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }
    }
}
