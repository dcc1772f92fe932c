/*
 * Defines the events a group list view model publishes: one patient selected, a group's patients
 * loaded, a group selected, and each kind of new batch parameters forwarded. Every nested class
 * pairs an IEventSourceIdentifier with one argument and exposes them through IEventSource and
 * IArgumentValue<T>; constructors store both unchanged and without null checks. The first three
 * classes use private setters, so their values are fixed once built, while the five
 * parameter-forwarding classes use protected setters that derived types may reassign. Those five
 * repeat the names in GroupBatchModifyParametersViewModelEvent but remain separate types.
 */
using Pharmacy.Presentation.Container.Event.Argument;
using Pharmacy.Presentation.Container.Event.Groups.Argument;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;

namespace Pharmacy.Presentation.Container.Event.Groups
{
    public class GroupListViewModelEvent
    {
        /// <summary>
        /// The payload is only the patient Guid inside a mutable
        /// GroupSinglePatientSelectedEventArgs, so all handlers share that one instance and any of
        /// them could change it.
        /// </summary>
        public class GroupSinglePatientSelectedEvent : ViewModelService.Event.IArgumentValue<GroupSinglePatientSelectedEventArgs>, ViewModelService.Event.IEventSource
        {
            public GroupSinglePatientSelectedEvent(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier source, GroupSinglePatientSelectedEventArgs arg)
            {
                this.EventSourceIdentifier = source;
                this.Argument = arg;
            }

            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public GroupSinglePatientSelectedEventArgs Argument { get; private set; }
        }

        /// <summary>
        /// Delivers the loaded GroupPatientDetails list together with the GroupUniqueIs Guid; the
        /// List is passed by reference, so handlers see the publisher's own list, which may be null
        /// or empty.
        /// </summary>
        public class GroupPatientsLoadedEvent : ViewModelService.Event.IArgumentValue<GroupPatientsLoadedEventArgs>, ViewModelService.Event.IEventSource
        {
            public GroupPatientsLoadedEvent(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier source, GroupPatientsLoadedEventArgs arg)
            {
                this.EventSourceIdentifier = source;
                this.Argument = arg;
            }

            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public GroupPatientsLoadedEventArgs Argument { get; private set; }
        }

        /// <summary>
        /// Delivers the selected group with its dispensing option, compliance pack parameters and
        /// pricing policy in one GroupSelectedEventArgs, so a handler gets all four from a single
        /// message.
        /// </summary>
        public class GroupSelected : ViewModelService.Event.IArgumentValue<GroupSelectedEventArgs>, ViewModelService.Event.IEventSource
        {
            public GroupSelected(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier sourceIdentifier, GroupSelectedEventArgs argument)
            {
                this.EventSourceIdentifier = sourceIdentifier;
                this.Argument = argument;
            }

            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier { get; private set; }

            public GroupSelectedEventArgs Argument { get; private set; }
        }

        /// <summary>
        /// Counterpart of
        /// GroupBatchModifyParametersViewModelEvent.PublishCompliancePackNewParameters with the
        /// same argument type; code typed against that class does not accept this one.
        /// </summary>
        public class PublishCompliancePackNewParameters : ViewModelService.Event.IArgumentValue<PublishCompliancePackNewParametersArgument>, ViewModelService.Event.IEventSource
        {
            public PublishCompliancePackNewParameters(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier source, PublishCompliancePackNewParametersArgument publishCompliancePackNewParametersArgument)
            {
                this.EventSourceIdentifier = source;
                this.Argument = publishCompliancePackNewParametersArgument;
            }

            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public PublishCompliancePackNewParametersArgument Argument { get; protected set; }
        }

        /// <summary>
        /// When the argument's Cancelled is true, the other refill fields still hold whatever the
        /// publisher set, because the argument class does not clear them itself.
        /// </summary>
        public class PublishGroupBatchRefillNewParameters : ViewModelService.Event.IArgumentValue<PublishGroupBatchRefillNewParametersArgument>, ViewModelService.Event.IEventSource
        {
            public PublishGroupBatchRefillNewParameters(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier source, PublishGroupBatchRefillNewParametersArgument publishGroupBatchRefillNewParametersArgument)
            {
                this.EventSourceIdentifier = source;
                this.Argument = publishGroupBatchRefillNewParametersArgument;
            }

            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public PublishGroupBatchRefillNewParametersArgument Argument { get; protected set; }
        }

        /// <summary>
        /// Carries send-to-dispenser parameters and has the same shape as the modify screen's event
        /// of the same name, but it is a separate type.
        /// </summary>
        public class PublishGroupBatchSendToDispenserNewParameters : ViewModelService.Event.IArgumentValue<PublishGroupBatchSendToDispenserNewParametersArgument>, ViewModelService.Event.IEventSource
        {
            public PublishGroupBatchSendToDispenserNewParameters(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier source, PublishGroupBatchSendToDispenserNewParametersArgument publishGroupBatchSendToDispenserNewParametersArgument)
            {
                this.EventSourceIdentifier = source;
                this.Argument = publishGroupBatchSendToDispenserNewParametersArgument;
            }

            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public PublishGroupBatchSendToDispenserNewParametersArgument Argument { get; protected set; }
        }

        /// <summary>
        /// Declared with the report base type, so a derived argument such as the medication
        /// administration record or detailed list one can be passed here; handlers cast or
        /// type-test to read its extra settings.
        /// </summary>
        public class PublishGroupBatchGenerateReportNewParameters : ViewModelService.Event.IArgumentValue<PublishGroupBatchGenerateReportNewParametersArgument>, ViewModelService.Event.IEventSource
        {
            public PublishGroupBatchGenerateReportNewParameters(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier source, PublishGroupBatchGenerateReportNewParametersArgument publishGroupBatchGenerateReportNewParametersArgument)
            {
                this.EventSourceIdentifier = source;
                this.Argument = publishGroupBatchGenerateReportNewParametersArgument;
            }

            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public PublishGroupBatchGenerateReportNewParametersArgument Argument { get; protected set; }
        }

        /// <summary>
        /// Forwards the notification message type, optional Delay and Cancelled flag exactly as set
        /// on the argument object, with no defaults applied here.
        /// </summary>
        public class PublishGroupBatchSendNotificationNewParameters : ViewModelService.Event.IArgumentValue<PublishGroupBatchSendNotificationNewParametersArgument>, ViewModelService.Event.IEventSource
        {
            public PublishGroupBatchSendNotificationNewParameters(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier source, PublishGroupBatchSendNotificationNewParametersArgument publishGroupBatchSendNotificationNewParametersArgument)
            {
                this.EventSourceIdentifier = source;
                this.Argument = publishGroupBatchSendNotificationNewParametersArgument;
            }

            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public PublishGroupBatchSendNotificationNewParametersArgument Argument { get; protected set; }
        }
    }
}
