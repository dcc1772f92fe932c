/*
 * Serializable appointment-type entry. It adds a Level number and an IsCaption flag to the
 * inherited type, method and group, and both are serialized as data members.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class AppointmentTypeCommunicationMethodBatchTimeSlotDataContract : AppointmentTypeCommunicationMethodDataContract
    {
        [DataMember]
        public int Level { set; get; }

        [DataMember]
        public bool IsCaption { set; get; }
    }
}
