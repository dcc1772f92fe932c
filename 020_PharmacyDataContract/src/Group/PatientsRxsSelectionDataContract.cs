namespace Pharmacy.DataContract.Group
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract;
    using Pharmacy.DataContract.Dispenser;
    using Pharmacy.DataContract.Patient;

    /// <summary>
    /// A Patients selection for adding Rx.
    /// </summary>
    [DataContract]
    public class PatientsRxsSelectionDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// Gets and sets the selection.
        /// </summary>
        [DataMember]
        public List<KeyValuePair<Guid, PrescriptionRenewableDataContract>> Selections { get; set; }

        /// <summary>
        /// Gets or sets the InvalidSelection
        /// </summary>
        [DataMember]       
        public List<KeyValuePair<Guid, PrescriptionRenewableDataContract>> InvalidSelections { get; set; }

        /// <summary>
        /// Gets and sets the group unique id.
        /// </summary>
        [DataMember]
        public Guid GroupUniqueId { get; set; }

        /// <summary>
        /// Gets and sets the status of the parameters modification.
        /// </summary>
        [DataMember]
        public bool ModifyParameters { get; set; }

        /// <summary>
        /// Check if need to keep patients currently in group.
        /// </summary>
        [DataMember]
        public bool KeepCurrentSelection { get; set; }

        /// <summary>
        /// Check if the invalid selection is due to the patient or Rx validity.
        /// </summary>
        [DataMember]
        public bool OnlyPatientInformation { get; set; }

        /// <summary>
        /// Printing parameters to use when group printing.
        /// </summary>
        [DataMember]
        public BatchPrintingParamDataContract BatchPrintingParamDataContract { get; set; }

        /// <summary>
        /// Refill parameters to use when group refill.
        /// </summary>
        [DataMember]
        public GroupBatchRefillParametersDataContract GroupBatchRefillParamDataContract { get; set; }

        /// <summary>
        /// Send to dispenser parameters to use when group send.
        /// </summary>
        [DataMember]
        public SendToDispenserDataContract BatchSendToDispenserParamDataContract { get; set; }

        /// <summary>
        /// Notification parameters to use when group send.
        /// </summary>
        [DataMember]
        public BatchSendNotificationParamDataContract BatchSendNotificationParamDataContract { get; set; }

        /// <summary>
        /// To remember the list of patients who have the SMS notification service
        /// </summary>
        [DataMember]
        public List<PatientDataContract> PatientsWithSms { get; set; }

        /// <summary>
        /// Clone the instance.
        /// </summary>
        /// <returns>A clone.</returns>
        public object Clone()
        {
            // The two selection lists are new lists, but the KeyValuePair entries are copied by
            // value, so each value still refers to the same PrescriptionRenewableDataContract
            // instances. Selections must not be null, because Select throws on a null source. A
            // null InvalidSelections stays null through the ?. operator. The four batch parameter
            // objects and PatientsWithSms are assigned by reference, so changes to them through
            // the clone are seen by the source. This clone never copies the Id and UniqueId
            // inherited from DataContractBase.
            return new PatientsRxsSelectionDataContract
            {
                Selections = this.Selections.Select(i => i).ToList(),
                InvalidSelections = InvalidSelections?.Select(i => i).ToList(),
                ModifyParameters = this.ModifyParameters,
                KeepCurrentSelection = this.KeepCurrentSelection,
                BatchPrintingParamDataContract = this.BatchPrintingParamDataContract,
                GroupBatchRefillParamDataContract = GroupBatchRefillParamDataContract,
                BatchSendToDispenserParamDataContract = BatchSendToDispenserParamDataContract,
                BatchSendNotificationParamDataContract = this.BatchSendNotificationParamDataContract,
                GroupUniqueId = this.GroupUniqueId,
                OnlyPatientInformation = OnlyPatientInformation,
                PatientsWithSms = this.PatientsWithSms,
            };
        }
    }
}
