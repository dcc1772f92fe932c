/*
 * Payload classes grouped under one outer class. Each pairs the identifier of the publishing
 * source with one argument: a selected professional service, a checked or unchecked service, or
 * the parameter for opening a patient file. Every property has a private setter, so a payload is
 * fixed once constructed. The argument object is held by reference, not copied.
 */
using System.ComponentModel;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.ViewModelService.Event;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Container.Event.PorfessionalService
{
    /// <summary>
    /// Serves only as a container with no members of its own, so the nested types are referenced as
    /// ProfessionalServiceItemViewModelEvent followed by the nested name.
    /// </summary>
    public class ProfessionalServiceItemViewModelEvent
    {
        // Fired when a item professional service is selected
        public class ProfessionalServiceSelectedEvent : IArgumentValue<ProfessionalServiceDataContract>, IEventSource
        {
            #region IArgumentValue<ProfessionalServiceDataContract> Members

            /// <summary>
            /// Stores the service as given; a null argument is accepted without a check and reaches
            /// subscribers as null.
            /// </summary>
            public ProfessionalServiceSelectedEvent(IEventSourceIdentifier sourceIdentifier, ProfessionalServiceDataContract argument)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public ProfessionalServiceDataContract Argument { get; private set; }
            #endregion
        }

        // Fired when a service in service list is checked or unchecked
        public class ProfessionalServiceCheckedEvent : IArgumentValue<ProfessionalServiceDataContract>, IEventSource
        {
            #region IArgumentValue<ProfessionalServiceDataContract> Members

            /// <summary>
            /// Has the same shape as the selected event, but as a separate type it lets checking
            /// and selecting be published and handled independently.
            /// </summary>
            public ProfessionalServiceCheckedEvent(IEventSourceIdentifier sourceIdentifier, ProfessionalServiceDataContract argument)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public ProfessionalServiceDataContract Argument { get; private set; }
            #endregion
        }

        //Fired when need to open patient file
        public class StartConsultationPatientFile : IArgumentValue<ConsultationPatientFileParameter>, IEventSource
        {
            #region IArgumentValue<Pharmacy.Presentation.Workflow.ConsultationPatientFileParameter> Members

            /// <summary>
            /// Wraps the workflow's ConsultationPatientFileParameter unchanged; the transaction
            /// events also define a separate payload with this same argument type.
            /// </summary>
            public StartConsultationPatientFile(IEventSourceIdentifier sourceIdentifier, ConsultationPatientFileParameter argument)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public ConsultationPatientFileParameter Argument { get; private set; }
            #endregion
        }
    }
}
