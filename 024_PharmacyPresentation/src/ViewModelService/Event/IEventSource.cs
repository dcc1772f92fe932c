namespace Pharmacy.Presentation.ViewModelService.Event
{
    #region using

    using Infrastructure.WPF.ViewModelService.Event;

    #endregion using

    /// <summary>
    /// Defines the object that can be used as a source of information in a event.
    /// </summary>
    public interface IEventSource
    {
        /// <summary>
        /// Gets the event source identifier.
        /// </summary>
        /// <value>
        /// The event source identifier.
        /// </value>
        IEventSourceIdentifier EventSourceIdentifier { get; }
    }
}
