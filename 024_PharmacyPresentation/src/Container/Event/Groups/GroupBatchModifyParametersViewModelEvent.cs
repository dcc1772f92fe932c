/*
 * Defines the events a group batch modify-parameters screen publishes, one nested class per kind
 * of parameter set. Each class pairs the publisher's IEventSourceIdentifier with one argument
 * object and exposes them through IEventSource and IArgumentValue<T>. Constructors only store the
 * two values, with no null checks; setters are protected, so only subclasses can replace them
 * after construction. Nesting under GroupBatchModifyParametersViewModelEvent makes these distinct
 * types from the same-named classes in GroupListViewModelEvent and
 * GroupBatchRefillParametersViewModelEvent, so code typed against one does not accept the other.
 */
using Pharmacy.Presentation.Container.Event.Argument;
using Pharmacy.Presentation.Container.Event.Groups.Argument;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;

namespace Pharmacy.Presentation.Container.Event.Groups
{
    public class GroupBatchModifyParametersViewModelEvent
    {
        /// <summary>
        /// Same shape as GroupListViewModelEvent.PublishCompliancePackNewParameters and the same
        /// argument type, but a separate class, so a handler must name this one to receive the
        /// modify screen's compliance pack parameters.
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
        /// PublishGroupBatchRefillNewParametersArgument is a class, so handlers get the publisher's
        /// own instance and see any later change the publisher makes to it.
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
        /// Carries send-to-dispenser parameters for the batch and accepts whatever argument it is
        /// handed, including null.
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
        /// Typed as the report base class, so it can carry any derived argument, such as the
        /// delivery form or receipt options one; a handler has to test the runtime type to reach
        /// the extra fields and otherwise sees only Cancelled, KeepCurrentSelection, ReportType and
        /// StartDate.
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
        /// Carries notification parameters; the Cancelled flag travels inside the argument, so
        /// handlers need to read it before acting on MessageType or Delay.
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
