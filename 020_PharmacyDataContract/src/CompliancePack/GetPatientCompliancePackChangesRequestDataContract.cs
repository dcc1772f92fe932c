/*
 * Request for a patient's compliance pack changes, with the same patient, dispensing code,
 * printing format and printing preference fields as the layout and diff requests, and marked with
 * IPatientCompliancePackComparable.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class GetPatientCompliancePackChangesRequestDataContract : IPatientCompliancePackComparable
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid? DispensingCode { get; set; }

        [DataMember]
        public CompliancePackPrintingFormat? PrintingFormat { get; set; }

        [DataMember]
        public DataContractBase PrintingPreference { get; set; }
    }
}
