/*
 * Snapshot of one prescription service inside a compliance pack version: product and medication
 * text, decoded sig and indication, deferred and PRN flags, and a HoaCalendar, linked upward to
 * its version and its pack.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Prescription;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class PatientCompliancePackVersionDetailDataContract : DataContractBase
    {
        /// <summary>
        /// Reference back to the owning version; PatientCompliancePackVersionDataContract.Details
        /// holds the link in the other direction.
        /// </summary>
        [DataMember]
        public DataContractBase PatientCompliancePackVersion { get; set; }

        [DataMember]
        public DataContractBase PrescriptionService { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string MedicationStrength { get; set; }

        [DataMember]
        public string MedicationForm { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string SigDecoded { get; set; }

        [DataMember]
        public string IndicationDecoded { get; set; }

        [DataMember]
        public bool Deferred { get; set; }

        [DataMember]
        public bool PRN { get; set; }

        [DataMember]
        public HoaCalendarDataContract HoaCalendar { get; set; }

        [DataMember]
        public Guid PrecriptionIdentifier { get; set; }

        [DataMember]
        public PatientCompliancePackDataContract PatientCompliancePack { get; set; }

        /// <summary>
        /// No DataMember attribute, so DataContractSerializer leaves it out; only the
        /// PrescriptionService reference crosses the wire.
        /// </summary>
        public PrescriptionServiceDataContract FullPrescriptionService { get; set; }
    }
}
