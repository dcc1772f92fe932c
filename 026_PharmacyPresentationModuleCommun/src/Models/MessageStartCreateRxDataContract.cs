using Pharmacy.DataContract.Search;

namespace Pharmacy.Presentation.Module.Communications.Models
{
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Transaction;
    using Pharmacy.Presentation.Module.Communications.Enum;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The message start create rx data contract.
    /// </summary>
    public class MessageStartCreateRxDataContract
    {
        /// <summary>
        /// Gets or sets the patient unique id.
        /// </summary>
        public Guid? PatientUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the patient name.
        /// </summary>
        public string PatientName { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public MessageAbstract Message { get; set; }

        /// <summary>
        /// Gets a value indicating whether link to patient.
        /// </summary>
        public bool LinkToPatient { get; internal set; }

        /// <summary>
        /// Gets or sets the messages fax content.
        /// </summary>
        public MessagesFaxContent MessagesFaxContent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether include in work order.
        /// </summary>
        public bool IncludeInWorkOrder { get; set; }

        /// <summary>
        /// Gets or sets the work order.
        /// </summary>
        public WorkOrderDataContract WorkOrder { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is deferred.
        /// </summary>
        public bool IsDeferred { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether process now.
        /// </summary>
        public bool ProcessNow { get; set; }

        /// <summary>
        /// Gets or sets the task item.
        /// </summary>
        public TaskItemDataContract TaskItem { get; set; }

        /// <summary>
        /// Gets or sets the link rx items.
        /// </summary>
        public List<RxNumberSearchResultDataContract> LinkRxItems { get; set; }
    }
}
