namespace Pharmacy.DataContract.EventsHistory
{
    using System.Runtime.Serialization;
    using Pharmacy.DataContract.Patient;

    /// <summary>
    /// The BuildEventsHistoryCarePlanNoteDataContract data contract.
    /// </summary>
    [DataContract]
    public class BuildEventsHistoryCarePlanNoteDataContract
    {
        /// <summary>
        /// Gets or sets the Before.
        /// </summary>
        [DataMember]
        public CarePlanNoteDataContract Before { get; set; }

        /// <summary>
        /// Gets or sets the After.
        /// </summary>
        [DataMember]
        public CarePlanNoteDataContract After { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsExtract.
        /// </summary>
        [DataMember]
        public bool IsExtract { get; set; }
    }
}
