namespace Pharmacy.Presentation.ViewModelService.Event
{
    #region using
    using Infrastructure.WPF.ViewModelService.Event;

    #endregion

    /// <summary>
    /// Defines an service capable of raises an event with a single argument.
    /// </summary>
    public interface IArgumentValue<out TArgument> : IEventSource
    {
        /// <summary>
        /// Gets the argument used by the event.
        /// </summary>
        /// <value>
        /// The argument used by the event.
        /// </value>
        TArgument Argument { get; }
    }
}
