/*
 * Chooses how each interaction is signed and produces the XML signature over a message's Body for
 * the Security header. Signing needs the cached certificate from DSQCertificate. It also needs the
 * Body to carry Id Signature_E, which DSQMessage writes.
 */
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Syrafen.Shared.DSQ.MessageHelper
{
    public class Signature
    {
        public enum SignatureRequirements
        {
            I
        }

        /// <summary>
        /// Every listed interaction, and any other one through default, maps to I.
        /// BeforeSendRequest therefore always takes the context's SignatureKey.
        /// </summary>
        public static SignatureRequirements GetSignatureRequirement(InteractionsDsq interraction)
        {
            switch (interraction)
            {
                case InteractionsDsq.RU_PRPA_IN101103CA_ObtenirInfoUsager:
                    return SignatureRequirements.I;
                case InteractionsDsq.RR_RCMR_IN010996CAQC_V01_ObtenirJetonConsentement:
                    return SignatureRequirements.I;
                case InteractionsDsq.DL_POLB_IN364000QC_QueryLaboratoryTestList:
                    return SignatureRequirements.I;
                case InteractionsDsq.DL_POLB_IN364000QC_QueryLaboratoryTestReports:
                    return SignatureRequirements.I;
                case InteractionsDsq.DL_POLB_IN364000QC_QueryLaboratoryTestResultsCumul:
                    return SignatureRequirements.I;
                default :
                    return SignatureRequirements.I;
            }
        }

        /// <summary>
        /// The names of the interactions, used in log file names and to choose the signing
        /// requirement.
        /// </summary>
        public enum InteractionsDsq
        {
            RU_PRPA_IN101103CA_ObtenirInfoUsager,
            RR_RCMR_IN010996CAQC_V01_ObtenirJetonConsentement,

            DL_POLB_IN364000QC_QueryLaboratoryTestList,
            DL_POLB_IN364000QC_QueryLaboratoryTestReports,
            DL_POLB_IN364000QC_QueryLaboratoryTestResultsCumul
        }


        public static XmlElement SigneXmlSignatureE(string valueToSign)
        {
            var xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(valueToSign);
            // The first child of s:Body must be an element. That element anchors SignedXml in the
            // loaded document, where the Id reference is resolved.
            var node = (XmlElement) xmlDocument.GetElementsByTagName("s:Body")[0].ChildNodes[0];

            // The private key comes from the certificate stored in the machine key store.
            var signedXml = new SignedXml(node);
            var securedCertificate = DSQCertificate.ObjectCertificate;
            signedXml.SigningKey = securedCertificate.PrivateKey;
            // Exclusive canonicalization with RSA-SHA1 is the signature method. The reference
            // below uses SHA-1 digests and the same transform.
            signedXml.Signature.SignedInfo.CanonicalizationMethod = "http://www.w3.org/2001/10/xml-exc-c14n#";
            signedXml.Signature.SignedInfo.SignatureMethod = "http://www.w3.org/2000/09/xmldsig#rsa-sha1";

            // The reference URI resolves to the element whose Id is Signature_E, which is the SOAP
            // Body written by DSQMessage.
            var reference = new Reference
                            {
                                Uri = "#Signature_E",
                                DigestMethod = "http://www.w3.org/2000/09/xmldsig#sha1"
                            };
            reference.AddTransform(new XmlDsigExcC14NTransform());
            signedXml.AddReference(reference);

            // KeyInfo carries only the end certificate and its subject name, not the chain.
            var keyInfo = new KeyInfo();
            var x509Data = new KeyInfoX509Data(securedCertificate, X509IncludeOption.EndCertOnly);
            x509Data.AddSubjectName(securedCertificate.SubjectName.Name);

            keyInfo.AddClause(x509Data);
            signedXml.KeyInfo = keyInfo;

            signedXml.ComputeSignature();
            // Returns the detached Signature element. The document itself is left unchanged, and
            // the caller puts the element into a header.
            return signedXml.GetXml();

        }
    }
}
