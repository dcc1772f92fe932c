using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Appointment type class
    /// </summary>
    [DataContract]
    public class AppointmentTypeDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Name
        /// </summary>
        [DataMember]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Type
        /// </summary>
        [DataMember]
        public AppointmentType AppointmentType { get; set; }

        /// <summary>
        /// Flag to determine if it's a main or sub type
        /// </summary>
        [DataMember]
        public bool IsSubType { get; set; }

        /// <summary>
        /// Default Duration
        /// </summary>
        [DataMember]
        public int? DefaultDuration { get; set; }

        /// <summary>
        /// Default Color
        /// </summary>
        [DataMember]
        public string DefaultColor { get; set; }

        /// <summary>
        /// Default Reminder
        /// </summary>
        [DataMember]
        public int? DefaultReminder { get; set; }

        /// <summary>
        /// Active?
        /// </summary>
        [DataMember]
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets allowed communications method for appointments. In case of sub type, parent communication methods.
        /// </summary>
        [DataMember]
        public AllowedAppointmentCommunicationMethods AllowedAppointmentCommunicationMethods { get; set; }
        
        /// <summary>
        /// Get or sets parent name
        /// </summary>
        [DataMember]
        public StringDataContract ParentName { get; set; }

        /// <summary>
        /// Copies the values of this instance into the given instance
        /// </summary>
        /// <param name="copy">Instance receiving the values</param>
        public void Clone(AppointmentTypeDataContract copy)
        {
            // Writes into an existing instance, replacing every member listed here. Name and
            // ParentName are deep-copied so the two objects do not share text. The value members
            // are copied directly.
            copy.Name = this.Name == null? null: (StringDataContract)this.Name.Clone();
            copy.AppointmentType = this.AppointmentType;
            copy.IsSubType = this.IsSubType;
            copy.DefaultDuration = this.DefaultDuration;
            copy.DefaultReminder = this.DefaultReminder;
            copy.DefaultColor = this.DefaultColor;
            copy.Active = this.Active;
            copy.AllowedAppointmentCommunicationMethods = this.AllowedAppointmentCommunicationMethods;
            copy.ParentName = this.ParentName == null? null : (StringDataContract)this.ParentName.Clone();
            // The base overload copies the base members, so the copy is complete only once this
            // line has run.
            base.Clone(copy);
        }

        /// <summary>
        /// Builds a new instance and fills it through the overload above, so both clone paths stay
        /// the same.
        /// </summary>
        public object Clone()
        {
            var result = new AppointmentTypeDataContract();
            this.Clone(result);
            return result;
        }
    }
}
