using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The PreAuthorizedRefills workflow data contract
    /// </summary>
    [DataContract]
    public class WorkflowPreAuthorizedRefillsDataContract 
    {
        /// <summary>
        /// The Patient Unique Id
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// The PreAuthorizedRefill Unique Id
        /// </summary>
        [DataMember]
        public Guid? PreAuthorizedRefillUniqueId { get; set; }

        /// <summary>
        /// The PreAuthorizedRefillAction
        /// </summary>
        [DataMember]
        public PreAuthorizedRefillAction Action { get; set; }

        /// <summary>
        /// The PreAuthorizedRefill new refill
        /// </summary>
        [DataMember]
        public PreAuthorizedRefillNewRefillDataContract[] NewRefills { get; set; }

        /// <summary>
        /// Recurrence string payload : used in workflow for data modification
        /// </summary>
        [DataMember]
        public StringDataContract RecurrenceDescription { get; set; }
    }
}
