/*
 * Prescription request that also names a destination establishment and the tenant's third-party
 * configuration, exposed as Credential. The revise-assigned-dispense and ward-stock supply
 * requests derive from it unchanged.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisPrescriptionWithDestinationRequestDataContract : DisPrescriptionRequestDataContract
    {

        [DataMember]
        public EstablishmentDataContract Establishment { get; set; }

        [DataMember]
        public TenantThirdPartyConfigurationDataContract Credential { get; set; }
    }
}
