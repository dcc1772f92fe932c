/*
 * Payloads raised by the compound grid view's view model: closing with a result argument,
 * cancelling with a flag, and a bare notice to refresh button state. The first two expose Argument
 * through IArgumentValue. The last implements only IEventSource, so it has no Argument at all.
 */
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.ViewModelService.Event;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class PrescriptionCompoundGridViewModelEvent
    {
        #region Events publish from PrescriptionCompoundGridView's ViewModel
        // close view event
        public class CloseViewEvent : IArgumentValue<CompoundCloseViewArgument>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public CompoundCloseViewArgument Argument { get; protected set; }

            public CloseViewEvent(IEventSourceIdentifier source, CompoundCloseViewArgument arg)
            {
                EventSourceIdentifier = source;
                this.Argument = arg;
            }
        }

        // cancel view event
        public class CancelEvent : IArgumentValue<bool>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public bool Argument { get; protected set; }

            /// <summary>
            /// Argument is the clearCompound flag. One type serves both kinds of cancel, and the
            /// two are told apart only by this value.
            /// </summary>
            public CancelEvent(IEventSourceIdentifier source, bool clearCompound)
            {
                EventSourceIdentifier = source;
                this.Argument = clearCompound;
            }
        }

        // refresh button state
        public class RefreshButtonStateEvent : IEventSource
        {
            /// <summary>
            /// Carries nothing but the source; subscribers learn only that button state should be
            /// refreshed.
            /// </summary>
            public RefreshButtonStateEvent(IEventSourceIdentifier sourceIdentifier)
            {
                EventSourceIdentifier = sourceIdentifier;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; private set; }
        }        
        #endregion
    }
}
