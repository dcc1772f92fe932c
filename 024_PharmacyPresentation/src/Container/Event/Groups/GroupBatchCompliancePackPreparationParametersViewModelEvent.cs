using Pharmacy.Presentation.Container.Event.Prescription;

namespace Pharmacy.Presentation.Container.Event.Groups
{
    /// <summary>
    /// Defines events for the GroupBatchCompliancePackPreparationParameters UserControl.
    /// </summary>
    public class GroupBatchCompliancePackPreparationParametersViewModelEvent
    {
        /// <summary>
        /// Class for the event used when all mandatory information changed.
        /// </summary>
        public class PublishMandatoryInformationChanged : Pharmacy.Presentation.ViewModelService.Event.IArgumentValue<bool>, Pharmacy.Presentation.ViewModelService.Event.IEventSource
        {
            /// <summary>
            /// The event source identifier.
            /// </summary>
            /// <value>The event source identifier.</value>
            public Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier EventSourceIdentifier
            {
                get;
                protected set;
            }

            /// <summary>
            /// Gets the argument/value of the event.
            /// </summary>
            /// <value>The argument/value of the event.</value>
            public bool Argument
            {
                get;
                protected set;
            }

            /// <summary>
            /// Argument is true only when all mandatory parameters of the preparation control are
            /// filled. It drives whether the batch can continue.
            /// </summary>
            public PublishMandatoryInformationChanged(Infrastructure.WPF.ViewModelService.Event.IEventSourceIdentifier source, bool isAllMandatoryInfoFilledOut)
            {
                this.EventSourceIdentifier = source;
                this.Argument = isAllMandatoryInfoFilledOut;
            }
        }
    }
}
