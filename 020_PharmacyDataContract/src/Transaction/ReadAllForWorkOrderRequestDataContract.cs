using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class ReadAllForWorkOrderRequestDataContract.
    /// </summary>
    [DataContract]
    public class ReadAllForWorkOrderRequestDataContract
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReadAllForWorkOrderRequestDataContract"/> class.
        /// </summary>
        /// <param name="workOrderUniqueId">The work order unique identifier.</param>
        public ReadAllForWorkOrderRequestDataContract(Guid workOrderUniqueId)
        {
            // Only the id is set here. Every Load flag keeps its default of false until the caller
            // sets it.
            WorkOrderUniqueId = workOrderUniqueId;
        }
        /// <summary>
        /// Gets or sets the work order unique identifier.
        /// </summary>
        /// <value>The work order unique identifier.</value>
        [DataMember]
        public Guid WorkOrderUniqueId { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [load current details].
        /// </summary>
        /// <value><c>true</c> if [load current details]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool LoadCurrentDetails { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [load current detail creation user full names].
        /// </summary>
        /// <value><c>true</c> if [load current detail creation user full names]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool LoadCurrentDetailCreationUserFullNames { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [load rx data entry tasks].
        /// </summary>
        /// <value><c>true</c> if [load rx data entry tasks]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool LoadRxDataEntryTasks { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [load work order notes].
        /// </summary>
        /// <value><c>true</c> if [load work order notes]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool LoadWorkOrderNotes { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [load work order patients].
        /// </summary>
        /// <value><c>true</c> if [load work order patients]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool LoadWorkOrderPatients { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [load notification recipients].
        /// </summary>
        /// <value><c>true</c> if [load notification recipients]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool LoadNotificationRecipients { get; set; }
    }
}
