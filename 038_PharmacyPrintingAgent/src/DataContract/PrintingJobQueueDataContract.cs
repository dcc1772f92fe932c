using System;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.PrintingAgent.DataContract
{
    /// <summary>
    /// A base class for printing job queue data contract.
    /// </summary>
    public class PrintingJobQueueDataContract
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrintingJobQueueDataContract" /> class.
        /// </summary>
        /// <param name="printingQueueDataContract">The printing queue data contract.</param>
        /// <param name="messageQueueUniqueId">The message queue unique identifier number.</param>
        public PrintingJobQueueDataContract(PrintingQueueDataContract printingQueueDataContract, Guid messageQueueUniqueId)
        {
            // Links a printing queue entry to the message queue item it came from, so the job can
            // be matched to that message later.
            PrintingQueueDataContract = printingQueueDataContract;
            MessageQueueUniqueId = messageQueueUniqueId;
        }

        /// <summary>
        /// Gets or sets the printing queue data contract.
        /// </summary>
        /// <value>
        /// The printing queue data contract.
        /// </value>
        public PrintingQueueDataContract PrintingQueueDataContract { get; set; }

        /// <summary>
        /// Gets or sets the message queue unique identifier number
        /// </summary>
        /// <value>
        /// The message queue unique identifier number.
        /// </value>
        public Guid MessageQueueUniqueId { get; set; }
    }
}
