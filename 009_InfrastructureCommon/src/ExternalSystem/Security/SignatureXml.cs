using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Security.Cryptography.Xml;

namespace Infrastructure.Common.ExternalSystem.Security
{
    /// <summary>
    /// Signature numérique Xml
    /// </summary>
    public class SignatureXml : Signature, ISignatureXml
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur paramétré
        /// </summary>
        /// <param name="certificate">Certificat numérique d'identité d'une application</param>
        public SignatureXml(X509Certificate2 certificate)
        {
            _type = SignatureType.Xml;
            _certificate = certificate;
        }

        #endregion

        #region Champs privees

        /// <summary>
        /// Element Xml signé
        /// </summary>
        private XmlElement _elemSigne;

        /// <summary>
        ///  Envelope Soap
        /// </summary>
        private const string SoapEnvelope = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body Id=\"signature_e\">{0}</s:Body></s:Envelope>";

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Créé une signature Xml 
        /// </summary>
        /// <param name="contenu">Element Xml à signé</param>
        /// <param name="cert">Certificat d'identité</param>
        /// <param name="reference">Référence de la signature</param>
        /// <returns>Element Xml signé</returns>
        private static XmlElement CreateXmlSignature(XmlElement contenu, X509Certificate2 cert, string reference)
        {
            // The Reference below points to "#" + reference. That Id belongs to the DataObject
            // added to this signature, so the signed data travels inside the Signature element
            // itself.
            var sig = new SignedXml(contenu);
            sig.SigningKey = cert.PrivateKey;

            // These URIs are written into SignedInfo, and a verifier applies exactly these
            // algorithms. CertificateSignature sets the same pair.
            sig.Signature.SignedInfo.CanonicalizationMethod = "http://www.w3.org/2001/10/xml-exc-c14n#";
            sig.Signature.SignedInfo.SignatureMethod = "http://www.w3.org/2000/09/xmldsig#rsa-sha1";

            // For a reference "abc" the content is wrapped in an Object element with Id "abc", and
            // the Reference URI becomes "#abc". The MIME type and encoding are left empty.
            var obj = new DataObject(reference, "", "", contenu);
            sig.AddObject(obj);

            var eReference = new Reference
            {
                Uri = "#" + reference,
                DigestMethod = "http://www.w3.org/2000/09/xmldsig#sha1"
            };
            // With exclusive canonicalization, namespaces declared on ancestors of the referenced
            // node only enter the digest if the node uses them.
            eReference.AddTransform(new XmlDsigExcC14NTransform());
            sig.AddReference(eReference);

            var keyInfo = new KeyInfo();
            // KeyInfo carries the end certificate and its subject name only, no chain.
            var x509X509Data = new KeyInfoX509Data(cert, X509IncludeOption.EndCertOnly);
            x509X509Data.AddSubjectName(cert.SubjectName.Name);
            keyInfo.AddClause(x509X509Data);

            sig.KeyInfo = keyInfo;
            sig.ComputeSignature();

            // GetXml returns only the Signature element, not the document it was computed over.
            return sig.GetXml();
        }

        /// <summary>
        /// Créé une signature Xml 
        /// </summary>
        /// <param name="contenu">Element Xml à signé</param>
        /// <param name="rawData">Certificat d'identité</param>
        /// <param name="xmlkey">Clé privée de signature</param>
        /// <returns>Element Xml signé</returns>
        private static XmlElement CreateXmlSignature(XmlElement contenu, byte[] rawData, RSACryptoServiceProvider xmlkey)
        {
            // A certificate rebuilt from raw bytes has no private key. Signing uses xmlkey, and
            // the certificate only fills KeyInfo.
            var certificate2 = new X509Certificate2(rawData);

            var sig = new SignedXml(contenu) { SigningKey = xmlkey };
            return CertificateSignature(sig, certificate2);
        }

        /// <summary>
        /// Créé une signature Xml 
        /// </summary>
        /// <param name="contenu">Element Xml à signé</param>
        /// <param name="cert">Certificat d'identité</param>
        /// <returns>Element Xml signé</returns>
        private static XmlElement CreateXmlSignature(XmlElement contenu, X509Certificate2 cert)
        {
            var sig = new SignedXml(contenu) { SigningKey = cert.PrivateKey };
            return CertificateSignature(sig, cert);
        }

        /// <summary>
        /// Signature par certificat
        /// </summary>
        /// <param name="signedxml">Element Xml à signé</param>
        /// <param name="cert">Certificat d'identité</param>
        /// <returns>Element Xml signé</returns>
        private static XmlElement CertificateSignature(SignedXml signedxml, X509Certificate2 cert)
        {
            signedxml.Signature.SignedInfo.CanonicalizationMethod = "http://www.w3.org/2001/10/xml-exc-c14n#";
            signedxml.Signature.SignedInfo.SignatureMethod = "http://www.w3.org/2000/09/xmldsig#rsa-sha1";

            // "#signature_e" must match the Body Id in SoapEnvelope. SignedXml resolves this
            // through the Id attribute, so the two values have to change together.
            var eReference = new Reference("#signature_e")
            {
                DigestMethod = "http://www.w3.org/2000/09/xmldsig#sha1"
            };

            eReference.AddTransform(new XmlDsigExcC14NTransform());
            signedxml.AddReference(eReference);

            var keyInfo = new KeyInfo();
            var x509X509Data = new KeyInfoX509Data(cert, X509IncludeOption.EndCertOnly);
            x509X509Data.AddSubjectName(cert.SubjectName.Name);
            keyInfo.AddClause(x509X509Data);

            signedxml.KeyInfo = keyInfo;
            signedxml.ComputeSignature();

            // The signature is not inserted into the envelope. Callers receive the Signature
            // element alone.
            var signedElement = signedxml.GetXml();

            return signedElement;
        }

        /// <summary>
        /// Signature générique
        /// </summary>
        /// <param name="elementToSign">Element Xml à signé</param>
        private void CreateXmlSignature(XmlNode elementToSign)
        {
            var xmlDocument = new XmlDocument();
            // elementToSign is serialized and reparsed inside the envelope, so its OuterXml must
            // be well-formed. For example, <x/> becomes <s:Envelope ...><s:Body
            // Id="signature_e"><x/></s:Body></s:Envelope>.
            xmlDocument.LoadXml(string.Format(SoapEnvelope, elementToSign.OuterXml));

            _elemSigne = CreateXmlSignature(xmlDocument.DocumentElement, _certificate);
        }

        /// <summary>
        /// Signature de soap
        /// </summary>
        /// <param name="elementToSign">Element Xml à signé</param>
        /// <param name="pin">Mot de passe de la clé</param>
        private void CreateXmlSignature(XmlNode elementToSign, string pin)
        {
            var xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(string.Format(SoapEnvelope, elementToSign.OuterXml));

            // KeyPassword only accepts a SecureString, hence the copy of the PIN.
            var secStrPin = new SecureString();
            foreach (var c in pin)
                secStrPin.AppendChar(c);

            // Only a CSP-backed RSA key can be reopened with the PIN. Other key types leave no
            // signature and raise no exception.
            if (_certificate.PrivateKey is RSACryptoServiceProvider rsa)
            {
                var cspInfo = new CspParameters(
                    rsa.CspKeyContainerInfo.ProviderType,
                    rsa.CspKeyContainerInfo.ProviderName,
                    rsa.CspKeyContainerInfo.KeyContainerName)
                {
                    KeyPassword = secStrPin
                };

                var rsaprivkey = new RSACryptoServiceProvider(cspInfo);
                // The raw certificate data supplies only the public part for KeyInfo. The signing
                // key is the container reopened with the PIN.
                _elemSigne = CreateXmlSignature(xmlDocument.DocumentElement, _certificate.GetRawCertData(), rsaprivkey);
            }
            else
            {
                // Clears any signature from an earlier call so Element does not return a stale
                // result.
                _elemSigne = null;
            }
        }

        /// <summary>
        /// Référence de la signature
        /// </summary>
        /// <param name="reference">Référence de la signature</param>
        /// <param name="elementToSign">Element Xml à signé</param>
        /// <param name="rawData">Permet de savoir si RAW data</param>
        private void CreateXmlSignature(string reference, XmlElement elementToSign, bool rawData = false)
        {
            var eDataElementToSign = elementToSign;

            // When rawData is false, the element is replaced by a new Signature element in its own
            // document, holding the GetSHA1Hash result as text. The caller's element is left
            // untouched.
            if (!rawData)
            {
                var hashDataElementToSign = GetSHA1Hash(eDataElementToSign);

                var eXmlDataElementToSign = new XmlDocument();
                eDataElementToSign = eXmlDataElementToSign.CreateElement("Signature");
                eDataElementToSign.InnerText = hashDataElementToSign;
                eXmlDataElementToSign.AppendChild(eDataElementToSign);
            }

            _elemSigne = CreateXmlSignature(eDataElementToSign, _certificate, reference);
        }
        #endregion

        #region ISignatureXml Membres

        /// <summary>
        /// Retourne l'élément signé
        /// </summary>
        public XmlElement Element
        {
            get { return _elemSigne; }
        }

        /// <summary>
        /// Retourne le OuterXml sur l'élément signé si sa valeur est différente de null sinon null
        /// </summary>
        public string OuterXml => _elemSigne?.OuterXml;

        /// <summary>
        /// Retourne le InnerXml sur l'élément signé si sa valeur est différente de null sinon null
        /// </summary>
        public string InnerXml => _elemSigne?.InnerXml;

        /// <summary>
        /// Créé une signature Xml
        /// </summary>
        /// <param name="elementToSign">Xml Element à signer (ex : XmlPatientInformation)</param>
        public void Create(XmlElement elementToSign)
        {
            CreateXmlSignature(elementToSign);
        }

        /// <summary>
        /// Créé une signature Xml
        /// </summary>
        /// <param name="reference">Référence de la signature</param>
        /// <param name="elementToSign">Xml Element à signer (ex : XmlPatientInformation)</param>
        /// <param name="rawData">Permet de savoir si RAW data</param>
        public void Create(string reference, XmlElement elementToSign, bool rawData = false)
        {
            CreateXmlSignature(reference, elementToSign, rawData);
        }

        /// <summary>
        /// Créé une signature Xml signé
        /// </summary>
        /// <param name="elementToSign">Xml Element à signer (ex : XmlPatientInformation)</param>
        /// <param name="pin">Mot de passe de la clé</param>
        public void Create(XmlElement elementToSign, string pin)
        {
            CreateXmlSignature(elementToSign, pin);
        }

        #endregion
    }
}
