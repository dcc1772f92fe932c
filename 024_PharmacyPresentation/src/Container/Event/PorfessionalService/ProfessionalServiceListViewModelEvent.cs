using System.Windows;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.PorfessionalService
{
    /// <summary>
    /// Events result of view actions.
    /// </summary>
    public static class ProfessionalServiceListViewModelEvent
    {
        /// <summary>
        /// Edit Professional Service
        /// </summary>
        public class EditProfessionalServiceEvent : IArgumentValue<ProfessionalServiceDataContract>, IEventSource
        {
            /// <summary>
            ///     Constructor
            /// </summary>
            public EditProfessionalServiceEvent(IEventSourceIdentifier eventSourceIdentifier, ProfessionalServiceDataContract professionalServiceDataContract)
            {
                // Argument and source are fixed at construction, since the setters are private.
                Argument = professionalServiceDataContract;
                EventSourceIdentifier = eventSourceIdentifier;
            }

            /// <summary>
            ///     Professional service to edit
            /// </summary>
            public ProfessionalServiceDataContract Argument { get; private set; }

            /// <summary>
            ///     Event source, usually Window or ViewModel.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }
        }

        /// <summary>
        /// Display Professional Services
        /// </summary>
        public class DisplayProfessionalServiceEvent : IArgumentValue<DisplayProfessionalServiceDataContract>, IEventSource
        {
            /// <summary>
            ///     Constructor
            /// </summary>
            public DisplayProfessionalServiceEvent(IEventSourceIdentifier eventSourceIdentifier, DisplayProfessionalServiceDataContract displayProfessionalServiceDataContract)
            {
                // Argument and source are fixed at construction, since the setters are private.
                Argument = displayProfessionalServiceDataContract;
                EventSourceIdentifier = eventSourceIdentifier;
            }

            /// <summary>
            ///     Display professional service
            /// </summary>
            public DisplayProfessionalServiceDataContract Argument { get; private set; }

            /// <summary>
            ///     Event source, usually Window or ViewModel.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }
        }

        /// <summary>
        /// Carries the professional service reported as checked, with the identifier of the source
        /// that raised it.
        /// </summary>
        public class ProfessionalServiceCheckedEvent : IArgumentValue<ProfessionalServiceDataContract>, IEventSource
        {
            /// <summary>
            ///     Constructor
            /// </summary>
            public ProfessionalServiceCheckedEvent(IEventSourceIdentifier sourceIdentifier, ProfessionalServiceDataContract argument)
            {
                // Both values are set only here, and the private setters keep them fixed
                // afterwards.
                EventSourceIdentifier = sourceIdentifier;
                Argument = argument;
            }

            /// <summary>
            ///     This event source identifier.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            /// <summary>
            ///     Checked professional service.
            /// </summary>
            public ProfessionalServiceDataContract Argument { get; private set; }
        }

        /// <summary>
        /// Asks views to refresh, carrying an integer argument and the identifier of the source
        /// that raised it.
        /// </summary>
        public class ProfessionalServiceRefreshViewEvent : IArgumentValue<int>, IEventSource
        {
            /// <summary>
            ///     Constructor
            /// </summary>
            public ProfessionalServiceRefreshViewEvent(IEventSourceIdentifier sourceIdentifier, int argument)
            {
                // Both values are set only here, and the private setters keep them fixed
                // afterwards.
                EventSourceIdentifier = sourceIdentifier;
                Argument = argument;
            }

            /// <summary>
            ///     This event source identifier.
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            /// <summary>
            /// Integer payload passed unchanged from the constructor.
            /// </summary>
            public int Argument { get; private set; }
        }
    }
}
