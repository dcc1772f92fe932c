using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    /// <summary>
    /// Holds the event that hands new advanced receipt options to subscribers.
    /// </summary>
    public static class PrintReceiptAdvancedOptionParametersEvent
    {
        /// <summary>
        /// PublishReceiptAdvancedOptionNewParameters
        /// </summary>
        public class PublishReceiptAdvancedOptionNewParameters : IArgumentValue<PublishReceiptAdvancedOptionNewParametersArgument>, IEventSource
        {
            /// <summary>
            ///   Gets or sets the event source identifier.
            /// </summary>
            /// <value>The event source identifier.</value>
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            /// <summary>
            /// Gets or sets the argument.
            /// </summary>
            /// <value>The argument.</value>
            public PublishReceiptAdvancedOptionNewParametersArgument Argument { get; protected set; }

            /// <summary>
            /// PublishReceiptAdvancedOptionNewParameters
            /// </summary>
            /// <param name="source"></param>
            /// <param name="publishReceiptAdvancedOptionNewParametersArgument"></param>
            public PublishReceiptAdvancedOptionNewParameters(IEventSourceIdentifier source, PublishReceiptAdvancedOptionNewParametersArgument publishReceiptAdvancedOptionNewParametersArgument)
            {
                // The sender identifier lets a listener ignore parameters that it published
                // itself.
                this.EventSourceIdentifier = source;
                // The parameters object is shared by reference, so a subscriber that changes it
                // changes what the publisher sees too.
                this.Argument = publishReceiptAdvancedOptionNewParametersArgument;
            }
        }
    }
}
