/*
 * Describes one change to a patient's compliance pack at prescription level: the change type, the
 * prescription's identifier, Rx number and medication text, and who signed it and when.
 */
using Pharmacy.DataContract.CompliancePack.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class PatientCompliancePackChangeDataContract
    {
        [DataMember]
        public PatientCompliancePackChangeType ChangeType { get; set; }

        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        [DataMember]
        public long PrescriptionRxNumber { get; set; }

        [DataMember]
        public string PrescriptionProductName { get; set; }

        [DataMember]
        public string PrescriptionMedicationStrength { get; set; }

        [DataMember]
        public string PrescriptionMedicationForm { get; set; }

        /// <summary>
        /// Nullable, unlike PatientCompliancePackSignatureDataContract.SignatureDate, which allows
        /// a change with no signature date.
        /// </summary>
        [DataMember]
        public DateTime? SignatureDate { get; set; }

        [DataMember]
        public string SignatureUserFullName { get; set; }
    }
}
