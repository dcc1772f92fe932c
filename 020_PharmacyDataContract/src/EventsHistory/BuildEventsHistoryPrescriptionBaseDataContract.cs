namespace Pharmacy.DataContract.EventsHistory
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines the <see cref="BuildEventsHistoryPrescriptionBaseDataContract" />.
    /// </summary>
    [DataContract]
    public class BuildEventsHistoryPrescriptionBaseDataContract
    {
        /// <summary>
        /// Gets or sets the User.
        /// </summary>
        [DataMember]
        public BuildEventsHistoryUserDataContract User { get; set; }
    }
}
