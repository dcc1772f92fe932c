/*
 * Defines the special considerations editor's events. CancelEvent carries only its source, with
 * its Argument left at null. UpdateBindingEvent carries an ObservableConcurrentCollection of
 * IThirdPartySettingsGridViewItemModel together with the source.
 */
using Pharmacy.Presentation.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class SpecialConsiderationsEditorViewModelEvent
    {
        #region Public Class

        public class CancelEvent : IArgumentValue<object>, IEventSource
        {
            /// <summary>
            /// Argument is not assigned, so it reads null.
            /// </summary>
            public CancelEvent(IEventSourceIdentifier sourceIdentifier)
            {
                EventSourceIdentifier = sourceIdentifier;
            }

            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }

            public object Argument { get; protected set; }

         }

        public class UpdateBindingEvent : IArgumentValue<ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel>>, IEventSource
        {
            public IEventSourceIdentifier EventSourceIdentifier { get; protected set; }
            public ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel> Argument { get; protected set; }

            /// <summary>
            /// The collection reference is stored without a null check. Both properties keep
            /// protected setters, so only this constructor or a subclass assigns them.
            /// </summary>
            public UpdateBindingEvent(IEventSourceIdentifier sourceIdentifier,ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel> arg)
            {
                EventSourceIdentifier = sourceIdentifier;
                Argument = arg;
            }
        }
        #endregion
    }

}
