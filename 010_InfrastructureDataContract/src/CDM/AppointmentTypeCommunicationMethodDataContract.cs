using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.Common;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;


namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Represents an AppointmentTypeCommunicationMethod data contract.
    /// </summary>
    [DataContract]
    public class AppointmentTypeCommunicationMethodDataContract
    {
        ///<summary>
        /// Fills the information regarding the appointment type
        ///</summary>
        [DataMember]
        public AppointmentTypeDataContract AppointmentType { get; set; }

        ///<summary>
        /// Communication method up to which level this appointment type applies
        ///</summary>
        [DataMember]
        public AppointmentCommunicationMethod AppointmentCommunicationMethod { get; set; }

        ///<summary>
        /// Type of appointment group corresponding to the appointment type
        ///</summary>
        [DataMember]
        public AppointmentTypeGroup AppointmentTypeGroup { get; set; }
    }
}
