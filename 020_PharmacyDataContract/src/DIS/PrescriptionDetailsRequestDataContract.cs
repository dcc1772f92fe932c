/*
 * Request for a prescription's details, naming the patient by unique id and the prescription by
 * its service summary, plus a secondary PHN.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.DIS
{
    public class PrescriptionDetailsRequestDataContract : DisRequestDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public PrescriptionServiceSummaryDataContract PrescriptionServiceSummary { get; set; }

        [DataMember]
        public PhnDataContract SecondaryPhn { get; set; }
    }
}
