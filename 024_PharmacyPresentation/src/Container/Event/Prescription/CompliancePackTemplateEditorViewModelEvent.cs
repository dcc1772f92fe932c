/*
 * Event payload reporting how the compliance pack template editor's modal closed. It wraps the
 * button pressed, whether the template is new and the edited data contract into the
 * namespace-level ModalResult type, so handlers read all three from Argument.
 */
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.ViewModelService.Event;
using Microsoft.Practices.Prism;
using Pharmacy.DataContract;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.CompliancePack;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class CompliancePackTemplateEditorViewModelEvent
    {
        /// <summary>
        /// TDataContract is limited to types deriving from DataContractBase.
        /// </summary>
        public class ModalResult<TDataContract> : IArgumentValue<Presentation.Container.Event.ModalResult<TDataContract>>, IEventSource where TDataContract : Infrastructure.DataContract.DataContractBase
        {
            public enum Button
            {
                Cancel,
                Save
            }

            /// <summary>
            /// The result parameter is typed as the Button of the namespace-level ModalResult. A
            /// new wrapper is built on every call, and its setter is private, so two payloads never
            /// share one wrapper.
            /// </summary>
            public ModalResult(IEventSourceIdentifier sourceIdentifier, Presentation.Container.Event.ModalResult<TDataContract>.Button result, bool isNewOne, TDataContract argument)
            {
                EventSourceIdentifier = sourceIdentifier;
                Argument = new Presentation.Container.Event.ModalResult<TDataContract>(result, isNewOne, argument);
            }

            public IEventSourceIdentifier EventSourceIdentifier
            {
                get;
                private set;
            }

            public Presentation.Container.Event.ModalResult<TDataContract> Argument
            {
                get;
                private set;
            }
        }
    }
}
