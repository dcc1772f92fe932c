/*
 * Serializable registration message pairing a client Guid with the responsible pharmacist's Guid.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Common
{
    [DataContract]
    public class NotificationServiceRegisterDataContract
    {
        [DataMember]
        public Guid ClientUniqueId { get; set; }

        [DataMember]
        public Guid ResponsiblePharmacist { get; set; }
    }
}
