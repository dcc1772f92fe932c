/*
 * Parses an XML document of Certificate elements into CertificateInfo records keyed by name, and
 * finds one record by its Id. ReadCertificateXml builds the dictionary, which is then passed to
 * ReadCertificateByUid; that method scans the values instead of using the key. Name lookups ignore
 * case, while Id matches must be exact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Infrastructure.Common.Setup
{ 
    /// <summary>
    /// Holds one certificate's attributes. Subject and Thumbprint stay null when the element leaves
    /// them out.
    /// </summary>
    public class CertificateInfo
    {
        public string Id;
        public string Name;
        public string Key;
        public string Issuer;
        public string Subject;
        public string Thumbprint;

    }

    public class CertificateInfoReader
    {
        /// <summary>
        /// Parsing throws on malformed XML. A root element not named Certificates yields an empty
        /// dictionary.
        /// </summary>
        public static Dictionary<string, CertificateInfo> ReadCertificateXml(string certificateXml)
        {
            XDocument doc = XDocument.Parse(certificateXml);
            Dictionary<string, CertificateInfo> certificates = new Dictionary<string, CertificateInfo>(StringComparer.OrdinalIgnoreCase);
            XElement certificateRoot = doc.Element("Certificates");
            if (certificateRoot != null)
            {
                // Elements missing any of Name, Id, Key or Issuer are skipped. If two kept
                // elements have names that differ only in case, ToDictionary throws.
                certificates = certificateRoot
                    .Elements("Certificate")
                    .Where(certificate => certificate.Attribute("Name") != null &&
                        certificate.Attribute("Id") != null &&
                        certificate.Attribute("Key") != null &&
                        certificate.Attribute("Issuer") != null
                    )
                    .ToDictionary(
                    certificate =>
                    {
                        var nameAttribute = certificate.Attribute("Name");
                        return nameAttribute == null ? null : nameAttribute.Value;
                    },
                    certificate =>
                    {
                        var idAttribute = certificate.Attribute("Id");
                        var nameAttribute = certificate.Attribute("Name");
                        var keyAttribute = certificate.Attribute("Key");
                        var issuerAttribute = certificate.Attribute("Issuer");
                        var subjectAttribute = certificate.Attribute("Subject");
                        var thumbprintAttribute = certificate.Attribute("Thumbprint");

                        return new CertificateInfo
                        {
                            Id = idAttribute == null ? null : idAttribute.Value,
                            Name = nameAttribute == null ? null : nameAttribute.Value,
                            Key = keyAttribute == null ? null : keyAttribute.Value,
                            Issuer = issuerAttribute == null ? null : issuerAttribute.Value,
                            Subject = subjectAttribute == null ? null : subjectAttribute.Value,
                            Thumbprint = thumbprintAttribute == null ? null : thumbprintAttribute.Value,
                        };
                    }, StringComparer.OrdinalIgnoreCase);
            }
            // The dictionary uses an ordinal case-insensitive comparer whether or not the root
            // is present.
            return certificates;
        }

        /// <summary>
        /// Compares Id against every value ordinally and with case sensitivity. Returns the first
        /// match enumerated, or null when nothing matches.
        /// </summary>
        public static CertificateInfo ReadCertificateByUid(string uId, Dictionary<string, CertificateInfo> certificates)
        {
            return certificates.Where(
                certificate => string.Equals(certificate.Value.Id, uId, StringComparison.Ordinal)).Select(certificate => certificate.Value).FirstOrDefault();
        }

    }

}
