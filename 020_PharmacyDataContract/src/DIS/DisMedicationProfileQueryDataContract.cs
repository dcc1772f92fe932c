/*
 * Query parameters for fetching a patient's medication profile from the DIS. They cover
 * prescription and transaction numbers, the patient and a secondary PHN, a date window, status
 * filters and whether to include history.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.DIS
{
    public class DisMedicationProfileQueryDataContract : DisRequestDataContract
    {
        [DataMember]
        public string RxDisNumber { get; set; }

        [DataMember]
        public string TxDisNumber { get; set; }

        [DataMember]
        public PatientDataContract Patient { get; set; }

        /// <summary>
        /// Nullable, so either end of the date window can be left unset.
        /// </summary>
        [DataMember]
        public DateTime? QueryDateStart { get; set; }

        [DataMember]
        public DateTime? QueryDateEnd { get; set; }

        [DataMember]
        public DisPrescriptionActionStatus[] StatusFilters { get; set; }

        [DataMember]
        public bool IncludeHistory { get; set; }

        [DataMember]
        public PhnDataContract SecondaryPhn { get; set; }
    }
}
