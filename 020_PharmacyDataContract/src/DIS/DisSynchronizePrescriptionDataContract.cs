/*
 * Selection for synchronizing a patient's prescriptions between the DIS and local records: the
 * patient plus two lists of chosen prescriptions, one from each side.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract;
using Newtonsoft.Json;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisSynchronizePrescriptionDataContract : DataContractBase
    {
        /// <summary>
        /// Both lists start empty rather than null, so callers can add at once; DataContract
        /// deserialization skips constructors and may still leave them null.
        /// </summary>
        public DisSynchronizePrescriptionDataContract()
        {
            DisPrescriptionSelectedToSync = new List<PrescriptionServiceDataContract>();
            LocalPrescriptionSelectedToSync = new List<PrescriptionServiceDataContract>();
        }

        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public List<PrescriptionServiceDataContract> DisPrescriptionSelectedToSync { get; set; }

        [DataMember]
        public List<PrescriptionServiceDataContract> LocalPrescriptionSelectedToSync { get; set; }
    }
}
