/*
 * Holds one pre-authorized refill row for a dashboard tile as a serializable data contract. It
 * carries the refill and patient ids, the patient's last and first names as separate strings, the
 * next operation date, recurrence settings, an auto-refill flag and a count.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class PreAuthorizedRefillDashboardTileDataContract
    {
        [DataMember]
        public Guid PreAuthorizedRefillUniqueId { get; set; }

        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public string PatientLastName { get; set; }

        [DataMember]
        public string PatientFirstName { get; set; }

        [DataMember]
        public DateTime NextOperationDate { get; set; }

        [DataMember]
        public PreAuthorizedRefillRecurrenceType RecurrenceType { get; set; }

        [DataMember]
        public bool IsAutoRefill { get; set; }

        /// <summary>
        /// Recurrence is a short stored next to RecurrenceType, and nothing here limits its range.
        /// </summary>
        [DataMember]
        public short Recurrence { get; set; }

        [DataMember]
        public int RxCount { get; set; }
    }
}
