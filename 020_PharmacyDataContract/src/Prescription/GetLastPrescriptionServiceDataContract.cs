/*
 * Carries a prescription service along with flags that tell whether it has history, a prescription
 * note, a dispense note, an alert note and a HOA calendar, and copies itself through ICloneable.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetLastPrescriptionServiceDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// le dernier service prescrit
        /// </summary>
        [DataMember]
        public PrescriptionServiceDataContract Service { get; set; }

        /// <summary>
        /// indique s'il y a un historique pour le dernier service prescrit
        /// </summary>
        [DataMember]
        public bool HaveHistory { get; set; }

        [DataMember]
        public bool HasPrescriptionNote { get; set; }

        [DataMember]
        public bool HasDispenseNote { get; set; }

        [DataMember]
        public bool HasAlertNote { get; set; }

        [DataMember]
        public bool HasHoaCalendar { get; set; }

        /// <summary>
        /// Builds a new instance holding the same six member values. Service is assigned as it
        /// stands rather than passed through a Clone of its own, so this method does not duplicate
        /// the service.
        /// </summary>
        public object Clone()
        {
            return new GetLastPrescriptionServiceDataContract
            {
                Service = Service,
                HaveHistory = HaveHistory,
                HasPrescriptionNote = HasPrescriptionNote,
                HasDispenseNote = HasDispenseNote,
                HasAlertNote = HasAlertNote,
                HasHoaCalendar = HasHoaCalendar
            };
        }
    }
}
