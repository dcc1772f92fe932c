namespace Pharmacy.DataContract.EventsHistory
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines the <see cref="BuildEventsHistoryUserDataContract" />.
    /// </summary>
    [DataContract]
    public class BuildEventsHistoryUserDataContract
    {
        /// <summary>
        /// Gets or sets the UserUniqueId.
        /// </summary>
        [DataMember]
        public Guid UserUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the UserFirstName.
        /// </summary>
        [DataMember]
        public string UserFirstName { get; set; }

        /// <summary>
        /// Gets or sets the UserLastName.
        /// </summary>
        [DataMember]
        public string UserLastName { get; set; }

        /// <summary>
        /// Gets or sets the ResponsibleUniqueId.
        /// </summary>
        [DataMember]
        public Guid ResponsibleUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the ResponsibleFullName.
        /// </summary>
        [DataMember]
        public string ResponsibleFullName { get; set; }
    }
}
