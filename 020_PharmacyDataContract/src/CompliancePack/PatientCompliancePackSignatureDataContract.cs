/*
 * Records one signature of a prescription within a compliance pack: the pack as a DataContractBase
 * reference, the prescription by numeric id and by Guid, the signing user and a required signature
 * date.
 */
using Infrastructure.DataContract;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class PatientCompliancePackSignatureDataContract : DataContractBase
    {
        [DataMember]
        public DataContractBase PatientCompliancePack { get; set; }

        [DataMember]
        public long PrescriptionId { get; set; }

        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        [DataMember]
        public Guid SignatureUserUniqueId { get; set; }

        [DataMember]
        public DateTime SignatureDate { get; set; }
    }
}
