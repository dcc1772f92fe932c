/*
 * Payloads raised by balance owing transaction items. Two carry a ManageBalanceOwingArgument, one
 * to manage the detail and one to autocomplete it. Two ask to open the prescription or the
 * patient. Each pairs the source with one argument set in the constructor, and all setters are
 * protected.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.Container.Event.Transaction.Argument;
using Pharmacy.Presentation.ViewModelService.Event;
using Microsoft.Practices.Prism;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Event.Transaction;

namespace Pharmacy.Presentation.Container.Event.Transaction
{
    public class BalanceOwingTransactionViewModelEvent
    {
        #region Event publish from BalanceOwingView Item ViewModel

        // manage balance owing detail item event
        public class ManageBalanceOwingDetailEvent : IArgumentValue<ManageBalanceOwingArgument>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public ManageBalanceOwingArgument Argument { get; protected set; }

            /// <summary>
            /// ManageBalanceOwingArgument is a class, so the argument is stored by reference, not
            /// copied. Its settable PatientSummary and BalanceOwingTransaction can still change
            /// after the event is published.
            /// </summary>
            public ManageBalanceOwingDetailEvent(IEventSourceIdentifier source, ManageBalanceOwingArgument argument)
            {
                EventSourceIdentifier = source;
                this.Argument = argument;
            }
        }

        // autocomplete balance owing detail item event
        public class AutoCompleteBalanceOwingDetailEvent : IArgumentValue<ManageBalanceOwingArgument>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public ManageBalanceOwingArgument Argument { get; protected set; }

            /// <summary>
            /// Uses the same argument type as the manage event; the class itself is what
            /// distinguishes autocompletion from management.
            /// </summary>
            public AutoCompleteBalanceOwingDetailEvent(IEventSourceIdentifier source, ManageBalanceOwingArgument argument)
            {
                EventSourceIdentifier = source;
                this.Argument = argument;
            }
        }

        // open prescription event
        public class ShowRxEvent : IArgumentValue<Pharmacy.DataContract.Transaction.BalanceOwingTransactionDataContract>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public Pharmacy.DataContract.Transaction.BalanceOwingTransactionDataContract Argument { get; protected set; }

            /// <summary>
            /// Takes the balance owing transaction contract directly rather than the wrapper, so no
            /// patient summary travels with it.
            /// </summary>
            public ShowRxEvent(IEventSourceIdentifier source, Pharmacy.DataContract.Transaction.BalanceOwingTransactionDataContract argument)
            {
                EventSourceIdentifier = source;
                this.Argument = argument;
            }
        }

        // open patient detail event
        public class ShowPatientEvent : IArgumentValue<PatientSummaryDataContract>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public PatientSummaryDataContract Argument { get; protected set; }

            /// <summary>
            /// Carries only the patient summary; a null summary is accepted without a check.
            /// </summary>
            public ShowPatientEvent(IEventSourceIdentifier source, PatientSummaryDataContract argument)
            {
                EventSourceIdentifier = source;
                this.Argument = argument;
            }
        }
        #endregion
    }
}
