/*
 * Result of a refill-due query, splitting the matched prescriptions into two serialized lists:
 * those with refills remaining and those with none left.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetPrescriptionDueForRefillNotificationResultDataContract
    {
        [DataMember]
        public List<RefillReminderPrescriptionDataContract> WithRefillsPrescriptions { get; set; }

        [DataMember]
        public List<RefillReminderPrescriptionDataContract> NoRefillsLeftPrescriptions { get; set; }
    }
}
