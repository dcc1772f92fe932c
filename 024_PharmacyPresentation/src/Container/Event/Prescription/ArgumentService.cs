
/*
 * Defines event payloads that pair an event source identifier with an argument through the
 * IArgumentValue and IEventSource interfaces. The stakeholders editor has a cancel event, whose
 * argument the class never assigns, so it reads null unless a subclass sets it. It also has a
 * binding update event that carries a prescription service signature. The abstract third-party
 * group identifier event wraps a string in a PairArgument, and subclasses supply the identifier
 * and that string through its protected constructor.
 */
namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class StakeHoldersEditorViewModelEvent
    {
        public class CancelEvent : Pharmacy.Presentation.ViewModelService.Event.IArgumentValue<object>, Pharmacy.Presentation.ViewModelService.Event.IEventSource
        {
            public CancelEvent(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier sourceIdentifier)
            {
                this.EventSourceIdentifier = sourceIdentifier;
            }

            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier
            {
                get;
                protected set;
            }

            public object Argument
            {
                get;
                protected set;
            }
        }

        public class UpdateBindingEvent : Pharmacy.Presentation.ViewModelService.Event.IArgumentValue<DataContract.Prescription.PrescriptionServiceSignatureDataContract>, Pharmacy.Presentation.ViewModelService.Event.IEventSource
        {
            /// <summary>
            /// Stores the signature as given; the setters are protected, so only this class or its
            /// subclasses can replace either value.
            /// </summary>
            public UpdateBindingEvent(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier sourceIdentifier, DataContract.Prescription.PrescriptionServiceSignatureDataContract arg)
            {
                EventSourceIdentifier = sourceIdentifier;
                Argument = arg;
            }

            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier
            {
                get;
                protected set;
            }

            public DataContract.Prescription.PrescriptionServiceSignatureDataContract Argument
            {
                get;
                protected set;
            }
        }
    }


    /// <summary>
    /// The setters here are private, unlike the nested events, so subclasses cannot replace the
    /// identifier or the argument once the base constructor has run.
    /// </summary>
    public abstract class ThirdPartyGroupIdentifierEvent : Pharmacy.Presentation.ViewModelService.Event.IArgumentValue<PairArgument<string, object>>, Pharmacy.Presentation.ViewModelService.Event.IEventSource
    {
        protected ThirdPartyGroupIdentifierEvent(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier sourceIdentifier, string source)
        {
            EventSourceIdentifier = sourceIdentifier;
            // Only the string half of the pair is supplied here; the object half is left to
            // PairArgument's single-argument constructor.
            Argument = new PairArgument<string, object>(source);
        }

        public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier
        {
            get;
            private set;
        }

        public PairArgument<string, object> Argument
        {
            get;
            private set;
        }
    }
}
