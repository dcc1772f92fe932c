/*
 * Parses certificate XML into a case-insensitive map from Name to CertificateInfo, and finds
 * entries by Id. Only Certificate elements directly under a Certificates root that carry Name, Id,
 * Key and Issuer are kept. Subject and Thumbprint are optional and stay null when absent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Infrastructure.Common.Setup
{
    public class CertificateInfoReader
    {
        public static Dictionary<string, CertificateInfo> ReadCertificateXml(string certificateXml)
        {
            var xdoc = XDocument.Parse(certificateXml);
            // Lookups by name ignore case, whether or not the root is present.
            var certificates = new Dictionary<string, CertificateInfo>(System.StringComparer.OrdinalIgnoreCase);
            var certificateNode = xdoc.Element("Certificates");
            if (certificateNode != null)
            {
                // ToDictionary throws when two kept entries share a Name that differs only in
                // case, for example "Web" and "web".
                certificates = certificateNode.Elements("Certificate")
                    .Where(certificate => certificate.Attribute("Name") != null &&
                                          certificate.Attribute("Id") != null &&
                                          certificate.Attribute("Key") != null &&
                                          certificate.Attribute("Issuer") != null)
                    .ToDictionary(certificate => certificate.Attribute("Name")?.Value, certificate => new CertificateInfo
                    {
                        Id = certificate.Attribute("Id")?.Value,
                        Name = certificate.Attribute("Name")?.Value,
                        Key = certificate.Attribute("Key")?.Value,
                        Issuer = certificate.Attribute("Issuer")?.Value,
                        Subject = certificate.Attribute("Subject")?.Value,
                        Thumbprint = certificate.Attribute("Thumbprint")?.Value
                    }, System.StringComparer.OrdinalIgnoreCase);
            }

            return certificates;
        }

        public static CertificateInfo ReadCertificateByUid(string uId, Dictionary<string, CertificateInfo> certificates)
        {
            // Scans every entry for an exact, case-sensitive Id match and returns the first one
            // found, or null when none match. If several entries share an Id, the dictionary's
            // enumeration order decides which is returned.
            return certificates
                .Where(certificate => string.CompareOrdinal(certificate.Value.Id, uId) == 0)
                .Select(certificate => certificate.Value).FirstOrDefault();
        }
    }
}
