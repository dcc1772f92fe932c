/*
 * Request for the change diff of one prescription in a patient's compliance pack; besides the
 * prescription identifier it repeats the patient, dispensing code, printing format and preference
 * fields of the other compliance pack requests.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class GetPatientCompliancePackChangeDiffRequestDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid? DispensingCode { get; set; }

        [DataMember]
        public CompliancePackPrintingFormat? PrintingFormat { get; set; }

        [DataMember]
        public DataContractBase PrintingPreference { get; set; }

        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }
    }
}
