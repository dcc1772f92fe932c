/*
 * Per-prescription signature state inside a patient's compliance pack, implementing
 * IPatientCompliancePackComparable like PatientCompliancePackDataContract and sharing its
 * DispensingCode, PrintingFormat and PrintingPreference properties. It identifies the prescription
 * by service unique id, prescription Guid and two Rx numbers, and holds a nullable signature date
 * and user, so an entry can exist without a signature.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class PatientCompliancePackVersionDetailSignatureDataContract : IPatientCompliancePackComparable
    {
        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }
        [DataMember]
        public long RxNumber { get; set; }
        [DataMember]
        public long LastRxNumber { get; set; }
        [DataMember]
        public string ProductName { get; set; }
        [DataMember]
        public string MedicationStrength { get; set; }
        [DataMember]
        public string MedicationForm { get; set; }
        [DataMember]
        public DateTime? SignatureDate { get; set; }
        [DataMember]
        public Guid? SignatureUserUniqueId { get; set; }
        [DataMember]
        public Guid? DispensingCode { get; set; }
        [DataMember]
        public CompliancePackPrintingFormat? PrintingFormat { get; set; }
        [DataMember]
        public DataContractBase PrintingPreference { get; set; }
        /// <summary>
        /// Full version detail carried inline, unlike the DataContractBase reference used for
        /// PrintingPreference.
        /// </summary>
        [DataMember]
        public PatientCompliancePackVersionDetailDataContract PatientCompliancePackVersionDetail { get; set; }
        [DataMember]
        public Guid PatientCompliancePackUniqueId { get; set; }
    }
}
