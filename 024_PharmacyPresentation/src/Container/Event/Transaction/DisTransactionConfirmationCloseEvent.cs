/*
 * Payload sent when the confirmation for a Dis transaction closes. It wraps the chosen button in a
 * small argument class.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Event;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel;

namespace Pharmacy.Presentation.Container.Event.Transaction
{
    public class DisTransactionConfirmationArgument
    {
        public ButtonSelection ButtonSelected { get; set; }
    }

    public class DisTransactionConfirmationCloseEvent : IArgumentValue<DisTransactionConfirmationArgument>, IEventSource
    {
        public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

        public DisTransactionConfirmationArgument Argument { get; protected set; }

        /// <summary>
        /// The argument class is stored by reference, so setting ButtonSelected later changes what
        /// every holder of this payload sees.
        /// </summary>
        public DisTransactionConfirmationCloseEvent(IEventSourceIdentifier source, DisTransactionConfirmationArgument argument)
        {
            EventSourceIdentifier = source;
            this.Argument = argument;
        }
    } 
}
