/*
 * Request to sign a new compliance pack version for one patient, naming the prescriptions by
 * identifier and carrying the pack's dispensing code, printing format and printing preference, the
 * same three settings as UpdatePatientCompliancePackSignaturesRequestDataContract.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class SignNewPatientCompliancePackVersionRequestDataContract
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
        public List<Guid> PrescriptionIdentifiers { get; set; }
    }
}
