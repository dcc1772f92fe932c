using System;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Bilby.ExternalSystem.Security
{
    /// <summary>
    /// Signature numérique Pkcs7
    /// </summary>
    internal sealed class SignaturePkcs7 : Signature, ISignaturePkcs7
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur paramétré
        /// </summary>
        /// <param name="certificate">Certificat numérique d'identité d'une application</param>
        public SignaturePkcs7(X509Certificate2 certificate)
        {
            _type = SignatureType.Pkcs7;
            _certificate = certificate;
        }

        #endregion

        #region Champs privees

        /// <summary>
        /// Hash sur le contenu
        /// </summary>
        private string _hashSigne;

        #endregion

        #region ISignaturePkcs7 Membres

        /// <summary>
        /// Retourne le hash sur le contenu pkcs7
        /// </summary>
        public string Hash
        {
            get { return _hashSigne; }
        }

        #endregion

        #region Méthodes Statics

        /// <summary>
        /// Créé une signature Pkcs7
        /// </summary>
        /// <param name="contenu">Information du message</param>
        /// <param name="certificate">Certificat authentifiant le logiciel</param>
        /// <param name="pin">Mot de passe de la clé</param>
        /// <returns>Chaine des bytes de la signature</returns>
        public static string CreatePkcs7Signature(string contenu, X509Certificate2 certificate, string pin)
        {
            // CspParameters.KeyPassword only accepts a SecureString, so the PIN is copied into
            // one.
            var secStrPin = new SecureString();
            foreach (var c in pin)
                secStrPin.AppendChar(c);

            try
            {
                // Only a CSP-backed RSA key can be reopened with a password. For any other key
                // type an exception is raised so that the signature without the PIN below is tried.
                var rsa = certificate.PrivateKey as RSACryptoServiceProvider;
                if (rsa == null)
                    throw new CryptographicException();
                if (rsa != null)
                {
                    // Reopens the same key container, identified by provider type, provider name
                    // and container name, so the PIN can be supplied as KeyPassword.
                    var cspInfo = new CspParameters(
                        rsa.CspKeyContainerInfo.ProviderType,
                        rsa.CspKeyContainerInfo.ProviderName,
                        rsa.CspKeyContainerInfo.KeyContainerName);

                    cspInfo.KeyPassword = secStrPin;

                    var rsaprivkey = new RSACryptoServiceProvider(cspInfo);
                    var data = Encoding.UTF8.GetBytes(contenu);
                    // The UTF-8 bytes of the token are embedded in the CMS message rather than
                    // detached, so the token and its signature travel as one blob.
                    var cmsToSign = new SignedCms(new ContentInfo(data));
                    // EndCertOnly puts only the signing certificate in the message, not its chain.
                    var signer = new CmsSigner(certificate)
                    {
                        IncludeOption = X509IncludeOption.EndCertOnly
                    };

                    signer.DigestAlgorithm.Value = "1.3.14.3.2.26";
                    signer.DigestAlgorithm.FriendlyName = "sha1";

                    // Passing false lets the provider show a prompt if the key requires one,
                    // instead of failing.
                    cmsToSign.ComputeSignature(signer, false);

                    return Convert.ToBase64String(cmsToSign.Encode());
                }
            }
            catch
            {
                // Any failure in the first attempt leads to a second try. It uses the key as
                // loaded with the certificate, no PIN, and the library's default digest algorithm.
                try
                {
                    var data = Encoding.UTF8.GetBytes(contenu);
                    var cmsToSign = new SignedCms(new ContentInfo(data));
                    var signer = new CmsSigner(certificate)
                    {
                        IncludeOption = X509IncludeOption.EndCertOnly
                    };

                    cmsToSign.ComputeSignature(signer, false);

                    return Convert.ToBase64String(cmsToSign.Encode());
                }
                catch
                {
                    // A second failure also ends in an empty string, which Hash then exposes.
                    return string.Empty;
                }
            }

            return string.Empty;
        }

        #endregion

        #region ISignaturePkcs7 Membres

        /// <summary>
        /// Créé une signature Pkcs7
        /// </summary>
        /// <param name="elementToSign">Information du message</param>
        /// <param name="pin">Mot de passe de la clé</param>
        public void Create(string elementToSign, string pin)
        {
            var signCert = _certificate;
            // Hash holds the result of the last Create only. An empty string means no signature
            // was produced.
            _hashSigne = CreatePkcs7Signature(elementToSign, signCert, pin);
        }
    }

    #endregion
}
