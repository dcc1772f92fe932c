namespace Pharmacy.Presentation.Module.ProfessionalService.Event
{
    using Infrastructure.WPF.ViewModelService.Event;
    using Pharmacy.Presentation.ViewModelService.Event;

    /// <summary>
    /// Container for the event types raised by the professional service buttons.
    /// </summary>
    public class ProfessionalServiceButtonsEvent
    {
        /// <summary>
        /// Carries a new local IsOpen value, tagged with its source. The source lets handlers
        /// ignore events they raised themselves.
        /// </summary>
        public class ModifyLocalIsOpenEvent : IArgumentValue<bool>, IEventSource
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ModifyLocalIsOpenEvent"/> class.
            /// </summary>
            /// <param name="source">Represent the event source identifier</param>
            /// <param name="arg">Represent the event argument</param>
            public ModifyLocalIsOpenEvent(IEventSourceIdentifier source, bool arg)
            {
                this.EventSourceIdentifier = source;
                this.Argument = arg;
            }

            /// <summary>
            /// Gets the source identifier 
            /// </summary>
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            /// <summary>
            ///  Gets the IsOpen value.
            /// </summary>
            public bool Argument { get; private set; }
        }
    }
}
