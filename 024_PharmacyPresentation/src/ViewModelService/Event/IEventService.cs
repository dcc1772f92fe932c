namespace Pharmacy.Presentation.ViewModelService.Event
{
    #region using
    using Infrastructure.WPF.ViewModelService;
    using Infrastructure.WPF.ViewModelService.Event;
    using Pharmacy.Presentation.Container.Interface;
    using System;
    #endregion

    /// <summary>
    /// Defines the an an interface capable of managing an a publish and subscribe protocol in order to enable a communication between objects.
    /// </summary>
    public interface IEventService
    {
        /// <summary>
        /// Registers a block of code that will be executed when an event meeting the criteria (transmitter and type) is raised.
        /// </summary>
        /// <typeparam name="TTransmitter">The type of the transmitter.</typeparam>
        /// <typeparam name="TClass">The type of the event.</typeparam>
        /// <param name="transmitter">The transmitter from which the event is emitted.</param>
        /// <param name="recipient">The recipient in which the block of code will be executed.</param>
        /// <param name="methodToCall">The method to call.</param>
        void Subscribe<TTransmitter, TClass>(TTransmitter transmitter, IViewModel recipient, Action<TClass> methodToCall)
            where TTransmitter : IEventSourceIdentifier
            where TClass : class, IEventSource;

        /// <summary>
        /// Un registers a block of code that will be executed when an event meeting the criteria (transmitter, type, recipient and method) is raised.
        /// </summary>
        /// <typeparam name="TTransmitter">The type of the transmitter.</typeparam>
        /// <typeparam name="TClass">The type of the event.</typeparam>
        /// <param name="transmitter">The transmitter from which the event is emitted.</param>
        /// <param name="recipient">The recipient in which the block of code will be executed.</param>
        /// <param name="methodToCall">The method to call.</param>
        void Unsubscribe<TTransmitter, TClass>(TTransmitter transmitter, IViewModel recipient, Action<TClass> methodToCall) where TTransmitter : IEventSourceIdentifier where TClass : class, IEventSource;

        /// <summary>
        /// Un registers a block of code that will be executed when an event meeting the criteria (type, recipient and method) is raised.
        /// </summary>
        /// <typeparam name="TRecipient">The type of the recipient.</typeparam>
        /// <typeparam name="TClass">The type of the event.</typeparam>
        /// <param name="recipient">The recipient in which the block of code will be executed.</param>
        /// <param name="methodToCall">The method to call.</param>
        void Unsubscribe<TRecipient, TClass>(TRecipient recipient, Action<TClass> methodToCall) where TRecipient : IViewModel;

        /// <summary>
        /// Un registers all the blocks of code that will be executed when an event meeting the criteria (type, recipient) is raised.
        /// This method is usually used when you want to makes sure that all the blocks of code elligible via events will stop being elligible.
        /// </summary>
        /// <typeparam name="TRecipient">The type of the recipient.</typeparam>
        /// <param name="recipient">The recipient in which the blocks of code will be executed.</param>
        void Unsubscribe<TRecipient>(TRecipient recipient) where TRecipient : IViewModel;

        /// <summary>
        /// Un registers all the blocks of code that will be executed when an event meeting the criteria (type, recipient) is raised.
        /// This method is usually used when you want to makes sure that all the blocks of code elligible via events will stop being elligible.
        /// </summary>
        /// <typeparam name="TRecipient">The type of the recipient.</typeparam>
        /// <param name="recipients">The recipients to remove from the list of registered blocks of code in which the events will be raised.</param>
        void Unsubscribe<TRecipient>(TRecipient[] recipients) where TRecipient : IViewModel;

        /// <summary>
        /// Raises an event that will be sent to recipient that are registered (see the IsSubscribed method)
        /// The event is only sent to the irst recipient. If more than one recipeints are registered then subsequent notification of the event will be raised via 
        /// a dispatcher operation.
        /// </summary>
        /// <typeparam name="TTransmitter">The type of the transmitter.</typeparam>
        /// <typeparam name="TClass">The type of the event.</typeparam>
        /// <param name="transmitter">The transmitter.</param>
        /// <param name="eventToSend">The event to send.</param>
        void Raise<TTransmitter, TClass>(TTransmitter transmitter, TClass eventToSend) where TTransmitter : IContainerViewModel where TClass : class, IEventSource;

        /// <summary>
        /// Raising the UIStatusChange Event
        /// </summary>
        void SaveStatus();
    }
}
