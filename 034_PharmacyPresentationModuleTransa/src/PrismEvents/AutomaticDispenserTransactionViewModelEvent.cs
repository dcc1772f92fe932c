using Pharmacy.Presentation.ViewModelService.Event;

namespace Pharmacy.Presentation.Module.Transaction.PrismEvents
{
    /// <summary>
    /// Container for Prism view-model events of the automatic dispenser transaction view.
    /// </summary>
    public class AutomaticDispenserTransactionViewModelEvent
    {
        // Summary:
        //     Event corresponding to case we need to Refresh the DeleteCommandCanExecute of AutomaticDispenserWithdrawalViewModel
        public class RefreshDeleteCommandCanExecuteEvent : IEventSource
        {
            // Summary:
            //     Construct a new instance of RefreshDeleteCommandCanExecuteEvent
            //
            // Parameters:
            //   source:
            //     The source from which the event comes from
            public RefreshDeleteCommandCanExecuteEvent(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier source)
            {
                // The identifier tells subscribers which view raised the event, so they can decide
                // whether to react to it.
                this.EventSourceIdentifier = source;
            }

            // Summary:
            //     Getter on the source from which the event comes from
            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier { get; private set; }
        }
    }
}
