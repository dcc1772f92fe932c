/*
 * Carries a request for a patient's medication prescription history: the patient request members
 * inherited from the base, plus a profile query. A separate filter type holds an optional start
 * date and an optional end date.
 */
using System;
using System.Runtime.Serialization;
namespace Pharmacy.DataContract.DIS
{
    [DataContract]
   public class DisMedicationPrescriptionHistRequestDataContract : DisPatientRequestDataContract
    {
        [DataMember]
        public DisMedicationProfileQueryDataContract DisMedicationProfileQuery { get; set; }
    }

    public class DisMedicationProfileQueryFilterDataContract : Infrastructure.DataContract.DataContractBase
    {
        /// <summary>
        /// Both bounds are nullable, so either end of the date range may be left unset.
        /// </summary>
        [DataMember]
        public DateTime? QueryDateStart { get; set; }
        [DataMember]
        public DateTime? QueryDateEnd { get; set; }
    }
}
