using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class BaseGetWorkOrderRequestDataContract.
    /// </summary>
    [DataContract]
    public abstract class BaseGetWorkOrderRequestDataContract
    {
        /// <summary>
        /// Gets or sets a value indicating whether [load pharmacy link user accounts].
        /// </summary>
        /// <value><c>true</c> if [load pharmacy link user accounts]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool LoadPharmacyLinkUserAccounts { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [load full patients].
        /// </summary>
        /// <value><c>true</c> if [load full patients]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool LoadFullPatients { get; set; }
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
        /// <summary>
        /// Gets or sets a value indicating whether [load rx data entry task items].
        /// </summary>
        /// <value><c>true</c> if [load rx data entry task items]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool LoadRxDataEntryTaskItems { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [load deliveries].
        /// </summary>
        /// <value><c>true</c> if [load deliveries]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool LoadDeliveries { get; set; }
    }
}
