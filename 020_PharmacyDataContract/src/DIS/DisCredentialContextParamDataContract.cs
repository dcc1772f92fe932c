/*
 * Bundles a credential context, a password change and an offline bypass flag for one call.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.DIS;
using System.Security.Cryptography.X509Certificates;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisCredentialContextParamDataContract : DataContractBase
    {
        [DataMember]
        public DisCredentialContextDataContract DisCredentialContext { get; set; }

        [DataMember]
        public DisChangePasswordDataContract DisChangePassword { get; set; }

        [DataMember]
        public bool ByPassIfOffline { get; set; }

        /// <summary>
        /// IgnoreDataMember keeps both certificate members out of serialization. They exist only in
        /// the process that set them and arrive null on the receiving side.
        /// </summary>
        [IgnoreDataMember]
        public X509Certificate2[] X509CertificatesOnSystem { get; set; }

        [IgnoreDataMember]
        public X509Certificate2 X509Certificate { get; set; }
    }
}
