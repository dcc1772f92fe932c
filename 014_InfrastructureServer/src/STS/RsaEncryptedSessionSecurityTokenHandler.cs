/*
 * Session token handler whose cookie transforms compress, RSA-encrypt and RSA-sign session tokens
 * with one certificate from the local machine's personal store. The certificate is looked up once,
 * by the configured signing certificate subject name, and one transform list backs every handler.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel;
using System.IdentityModel.Tokens;
using System.Security.Cryptography.X509Certificates;
using Infrastructure.Server.STS.Configuration;

namespace Infrastructure.Server.STS
{
    public class RsaEncryptedSessionSecurityTokenHandler : SessionSecurityTokenHandler
    {        
        private static readonly List<CookieTransform> CookieTransforms;

        /// <summary>
        /// Runs once before first use; if the lookup throws, the type fails to initialize and later
        /// uses of it throw as well.
        /// </summary>
        static RsaEncryptedSessionSecurityTokenHandler()
        {            
            var certificate = GetCertificate(StoreName.My, StoreLocation.LocalMachine,
                   ServiceSection.Instance.ServiceElement.SigningCertificateName);

            // Transforms run first to last when encoding and in reverse when decoding, so data is
            // deflated, encrypted, then signed.
            CookieTransforms = new List<CookieTransform>
                                   {                                       
                                       new DeflateCookieTransform(),
                                       new RsaEncryptionCookieTransform(certificate),
                                       new RsaSignatureCookieTransform(certificate)
                                   };
        }

        public RsaEncryptedSessionSecurityTokenHandler()
            : base(CookieTransforms.AsReadOnly())
        {
        }        

        public static X509Certificate2 GetCertificate(StoreName name, StoreLocation location, string subjectName)
        {
            var store = new X509Store(name, location);
            X509Certificate2Collection certificates = null;
            store.Open(OpenFlags.ReadOnly);
            try
            {
                X509Certificate2 foundCertificate = null;

                certificates = store.Certificates;

                foreach (var certificate in certificates)
                {
                    if (string.IsNullOrEmpty(certificate.SubjectName.Name))
                        continue;

                    // The full distinguished subject name is compared, ignoring case: "CN=sts"
                    // matches "cn=STS", but a bare "sts" does not.
                    if (!string.Equals(certificate.SubjectName.Name, subjectName, StringComparison.InvariantCultureIgnoreCase))
                        continue;

                    if (foundCertificate != null)
                    {
                        throw new ApplicationException(string.Format("There are multiple certificate for subject Name {0}", subjectName));
                    }

                    // A new certificate object is built from the match, so the one returned is not
                    // among those reset in the finally block.
                    foundCertificate = new X509Certificate2(certificate);
                }

                if (foundCertificate == null)
                {
                    throw new ApplicationException(string.Format("No certificate was found for subject Name {0}", subjectName));
                }

                return foundCertificate;
            }
            finally
            {
                // Resets each certificate the store returned, then closes the store, on success
                // and on failure alike.
                if (certificates != null)
                {
                    foreach (var cert in certificates)
                    {
                        cert.Reset();
                    }
                }

                store.Close();
            }
        }    
    }
}
