/*
 * Backs a popup that shows the events history of a referenced item. It opens on a show event of
 * the EventsHistoryViewer popup type and loads the reference carried in that event. Closing, by
 * command or when the application goes inactive, publishes a hide event and resets the inner
 * history view to the viewer's own reference type with an empty id. The inner view model is
 * created lazily, with its header hidden.
 */
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.EventsHistory;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using System;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.EventsHistory.Enum;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.ViewModel
{
    public class EventsHistoryViewerViewModel : ContainerViewModel
    {
        #region Fields

        private readonly Lazy<IEventsHistoryViewModel> _eventsHistoryViewModel;

        #endregion

        #region Properties

        public IEventsHistoryViewModel EventsHistoryViewModel
        {
            get
            {
                // Checking IsValueCreated first means the Value access below creates the instance,
                // so the header is hidden exactly once, on creation.
                if (!_eventsHistoryViewModel.IsValueCreated)
                {
                    _eventsHistoryViewModel.Value.IsHeaderVisible = false;
                }

                return _eventsHistoryViewModel.Value;
            }
        }

        #endregion

        #region Ctors

        public EventsHistoryViewerViewModel() : base($"{nameof(EventsHistoryViewerViewModel)}")
        {
            _eventsHistoryViewModel = this.GetViewModelFactory<IEventsHistoryViewModel>();

            CloseCommand = new DelegateCommand(CloseCommandExecute);
            // The starting state is the same as the state after each close, so every opening
            // begins from a reset view.
            InitializeData();

            // Going inactive runs the same close path, publishing a hide event even if the popup
            // was not open.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CloseCommandExecute());

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.EventsHistoryViewer)
                {
                    // Show events without this typed data are ignored and leave the reset view in
                    // place.
                    if (e is ShowShellRibbonMenuSmartPopupEventWithData<EventsHistoryViewerAdditionalData> data)
                    {
                        LoadData(data.AdditionalData);
                    }
                }
            });
        }

        #endregion

        #region CloseCommand

        public DelegateCommand CloseCommand { get; private set; }
        private void CloseCommandExecute()
        {
            ClosePopup();
        }
        private void ClosePopup()
        {
            var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.EventsHistoryViewer
            };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
            InitializeData();
        }

        #endregion

        #region Methods

        private void InitializeData()
        {
            // Scrolling is dispatched to the UI thread. If ScrollGridToTop is null, nothing
            // happens.
            Dispatcher.LaunchInUiThread(() =>
            {
                EventsHistoryViewModel.ScrollGridToTop?.Invoke();
            });

            EventsHistoryViewModel.SetEventsHistoryData(ReferenceType.EventsHistoryViewer, Guid.Empty);
        }

        private void LoadData(EventsHistoryViewerAdditionalData additionalData)
        {
            // Null data leaves the current, reset, history shown.
            if (additionalData == null)
            {
                return;
            }

            EventsHistoryViewModel.SetEventsHistoryData(additionalData.ReferenceType, additionalData.ReferenceUniqueId);
        }

        #endregion
    }
}
