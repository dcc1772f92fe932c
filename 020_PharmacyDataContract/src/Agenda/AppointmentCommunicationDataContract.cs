/*
 * Holds one communication target of an appointment (recipient category and value) and can be
 * cloned member by member.
 */
namespace Pharmacy.DataContract.Agenda
{
    using System;
    using System.Runtime.Serialization;

    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Enum;

    using Pharmacy.DataContract.Notification.Enum;

    [DataContract]
    public class AppointmentCommunicationDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// Has no DataMember attribute, so the serializer skips it and the value survives only in
        /// memory and through Clone.
        /// </summary>
        public long AppointmentId { get; set; }

        [DataMember]
        public NotificationRecipientType Category { get; set; }

        [DataMember]
        public string TypeValue { get; set; }

        public object Clone()
        {
            // Copies all five properties, including the unserialized AppointmentId; every member
            // is a value or a string, so the copy shares nothing mutable with the source.
            return new AppointmentCommunicationDataContract
                       {
                           Id = this.Id,
                           UniqueId = this.UniqueId,
                           AppointmentId = this.AppointmentId,
                           Category = this.Category,
                           TypeValue = this.TypeValue
                       };
        }
    }
}
