using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace Bilby.ExternalSystem.Security
{
    /// <summary>
    /// Cherche à récupérer les certificats d'identité d'un logiciel (fichier .pfx) pour générer les signatures d'authentification
    /// ou du contenu d'une requête SOAP
    /// </summary>
    public sealed class SignatureFactory
    {
        #region Champs privees

        /// <summary>
        /// Certificat numérique d'identité
        /// </summary>
        private readonly X509Certificate2 _certificate;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur paramétré
        /// </summary>
        /// <param name="certificate">Certificat numérique d'identité d'une logiciel dans un objet X509Certificate2</param>
        public SignatureFactory(X509Certificate2 certificate)
        {
            // The certificate may be null. Every public signing method then returns an empty
            // string instead of throwing.
            _certificate = certificate;
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Crée objet de type signature selon le type de signature
        /// </summary>
        /// <param name="type">Type de signature</param>
        /// <returns>Objet ISignature</returns>
        private ISignature CreateSignature(SignatureType type)
        {
            // Each call builds a new signature object, so no signing state is shared between
            // requests that go through the same factory.
            switch (type)
            {
                case SignatureType.Xml:
                    return new SignatureXml(_certificate);

                case SignatureType.Pkcs7:
                    return new SignaturePkcs7(_certificate);

                default:
                    throw new SignatureException("Unknown signature type requested!");
            }
        }

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Créé une chaine du hash signé pkcs7 avec sa date de création et service concerner
        /// </summary>
        /// <param name="pin">Mot de passe de la cle</param>
        /// <returns>Hash</returns>
        public string CreatePkcs7SignatureKey(string pin)
        {
            // The token is a 24-character UTC timestamp with millisecond precision and literal T
            // and Z, followed by the patient identifier. Here the identifier is empty, so only the
            // timestamp is signed. With an identifier "123" the token would be 27 characters.
            return CreatePkcs7SignatureKey(string.Empty, pin);
        }

        /// <summary>
        /// Créé une chaine du hash signé pkcs7 avec sa date de création et service concerner
        /// </summary>
        /// <param name="externalePatientId">Identifiant externe du patient</param>
        /// <param name="pin">Mot de passe de la cle</param>
        /// <returns>Hash</returns>
        public string CreatePkcs7SignatureKey(string externalePatientId, string pin)
        {
            // Token de signature du service
            string token = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + externalePatientId;

            // Signature du token
            return SignPkcsToken(token, pin);
        }

        /// <summary>
        /// Générer une signature avec une clé pkcs 7
        /// </summary>
        /// <param name="token">Token à signer</param>
        /// <param name="pin">Mot de passe de la clé</param>
        /// <returns>Hash</returns>
        private string SignPkcsToken(string token, string pin)
        {
            // Without a certificate nothing is signed and the caller gets an empty string.
            // SignaturePkcs7 returns the same value when both of its signing attempts fail, so the
            // two cases look alike here.
            if (_certificate == null)
                return string.Empty;

            try
            {
                var signatureFactory = new SignatureFactory(_certificate);
                // The cast relies on CreateSignature mapping Pkcs7 to SignaturePkcs7. Changing
                // that mapping makes this line throw InvalidCastException.
                var signature = (SignaturePkcs7)signatureFactory.CreateSignature(SignatureType.Pkcs7);
                signature.Create(token, pin);
                return signature.Hash;
            }
            catch (CryptographicException ex)
            {
                // The new exception carries the original message and inner exception, not the
                // original exception object.
                throw new CryptographicException(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Créé une signature Xml
        /// </summary>
        /// <param name="source">Element a signer (ex : xmlPatientInformation)</param>
        /// <param name="key">Mot de passe de la clé</param>
        /// <returns>Soap avec la signature</returns>
        public string CreateXmlSignatureKey(XmlElement source, string key)
        {
            // Same rule as for PKCS#7: a missing certificate gives an empty string, not an
            // exception.
            if (_certificate == null)
                return string.Empty;

            try
            {
                var signatureFactory = new SignatureFactory(_certificate);
                var signature = (SignatureXml)signatureFactory.CreateSignature(SignatureType.Xml);
                // This is the PIN overload. It wraps source in a SOAP envelope whose Body has Id
                // "signature_e" and signs that Body.
                signature.Create(source, key);
                // Element stays null when the private key is not an RSACryptoServiceProvider, and
                // that case also yields an empty string.
                return signature.Element != null ? signature.Element.OuterXml : string.Empty;
            }
            catch (CryptographicException ex)
            {
                throw new CryptographicException(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Générer une signature Xml
        /// </summary>
        /// <param name="reference">Référence de la signature</param>
        /// <param name="elementToSign">Xml Element à signer (ex : XmlPatientInformation)</param>
        /// <param name="rawData">Permet de savoir si RAW data</param>
        /// <returns>Hash</returns>
        public string CreateXmlSignatureKey(string reference, XmlElement elementToSign, bool rawData = false)
        {
            if (_certificate == null)
                return string.Empty;

            try
            {
                var signatureFactory = new SignatureFactory(_certificate);
                var signature = (SignatureXml)signatureFactory.CreateSignature(SignatureType.Xml);
                // Unless rawData is true, what gets signed is a new Signature element holding the
                // GetSHA1Hash result of elementToSign, not elementToSign itself.
                signature.Create(reference, elementToSign, rawData);
                return signature.Element != null ? signature.Element.OuterXml : string.Empty;
            }
            catch (CryptographicException ex)
            {
                throw new CryptographicException(ex.Message, ex.InnerException);
            }
        }

        #endregion
    }
}
