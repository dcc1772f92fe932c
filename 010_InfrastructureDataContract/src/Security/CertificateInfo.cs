/*
 * Describes a certificate by its store location (current user or local machine), issuer, serial
 * number and signature key, plus free-text extra information.
 */
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;

namespace Infrastructure.DataContract.Security
{
    [DataContract]
    public class CertificateInfo
    {
        [DataMember]
        public StoreLocation Location { get; set; }
        [DataMember]
        public string Issuer { get; set; }
        [DataMember]
        public string SerialNumber { get; set; }
        [DataMember]
        public string SignatureKey { get; set; }

        [DataMember]
        public string AdditionnalInformation { get; set; }
    }
}
