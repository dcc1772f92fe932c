/*
 * Holds login details for an external system: a user name and password pair, plus the fields used
 * to find a certificate, and the loaded certificate, which XML serialization skips.
 */
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;

namespace Bilby.Data.ExternalSystem;

public class CertificateInfo
{
   public StoreLocation Location { get; set; }
   public string        Issuer   { get; set; }
   public string        SerialNumber { get; set; }
   public string        SignatureKey { get; set; }

   [XmlIgnore] public X509Certificate2 UserCertificate { get; set; }
}

public class DisCredential
{
   public string          UserName   { get; set; }
   public string          UserPassword   { get; set; }

   public CertificateInfo CertificateInformation { get; set; }

   /// <summary>
   /// True only when both user name and password are non-null and non-empty; the certificate
   /// details play no part.
   /// </summary>
   public bool HasValidUserCredentials
   {
      get { return !string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(UserPassword); }
   }
}
