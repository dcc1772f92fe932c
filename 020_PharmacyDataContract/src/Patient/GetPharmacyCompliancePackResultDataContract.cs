/*
 * Adds an array of pharmacy compliance packs to the inherited patient and optional prescription
 * ids in one serialized contract.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetPharmacyCompliancePackResultDataContract : GetPharmacyCompliancePackDataContract
    {
        [DataMember]
        public PharmacyCompliancePackDataContract[] PharmacyCompliancePack { get; set; }
    }
}
