/*
 * Payload that starts the batch transaction workflow with a list of scheduled transaction search
 * results. The list is held by reference, so changes made to it after construction are seen by
 * handlers.
 */
using System.Collections.Generic;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.Presentation.Container.Event.Transaction
{
    public class StartBatchTransactionWorkflowEvent : IArgumentValue<List<ScheduledTransactionSearchResultDataContract>>, IEventSource
    {
        public StartBatchTransactionWorkflowEvent(IEventSourceIdentifier source, List<ScheduledTransactionSearchResultDataContract> arg)
        {
            this.EventSourceIdentifier = source;
            this.Argument = arg;
        }

        public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

        public List<ScheduledTransactionSearchResultDataContract> Argument { get; private set; }

        /// <summary>
        /// Can be set after construction and is false unless assigned.
        /// </summary>
        public bool IsPrintByGroup { get; set; }
    }
}
