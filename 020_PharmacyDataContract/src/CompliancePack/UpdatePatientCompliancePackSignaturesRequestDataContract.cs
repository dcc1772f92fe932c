/*
 * Request to change compliance pack signatures for the listed prescriptions of one patient; it
 * matches SignNewPatientCompliancePackVersionRequestDataContract field for field, plus an Action
 * of type UpdatePatientCompliancePackSignatureAction.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.CompliancePack.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class UpdatePatientCompliancePackSignaturesRequestDataContract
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
        public UpdatePatientCompliancePackSignatureAction Action { get; set; }

        /// <summary>
        /// Prescriptions are named by Guid identifier, as in
        /// PatientCompliancePackSignatureDataContract.PrescriptionIdentifier.
        /// </summary>
        [DataMember]
        public List<Guid> PrescriptionIdentifiers { get; set; }
    }
}
