/*
 * Drives a popup that collects an intervention note and a blocked toggle for a work order. A
 * ShowShellRibbonMenuSmartPopupEvent of the matching type opens it and supplies additional data
 * and a response callback. Save hands Blocked and Note to that callback; Cancel and application
 * inactivity hand it a cancelled response. Both paths publish a hide event and clear every field
 * through InitializeData, so the same instance can serve the next opening.
 */
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using System;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// View model for the add work order intervention popup
    /// </summary>
    public class AddWorkOrderInterventionViewModel : ContainerViewModel
    {
        private AddWorkOrderInterventionAdditionalData _additionalData;
        /// <summary>
        /// Set only when the popup is opened and cleared on every close, so each request gets at
        /// most one response.
        /// </summary>
        private Action<SmartPopupResponse<AddWorkOrderInterventionResponse>> _responseCallback;
        private string _note;
        private bool _blocked;
        private ObservableCollection<WorkOrderNoteViewModel> _workOrderNotes;

        public AddWorkOrderInterventionViewModel()
            : base(typeof(AddWorkOrderInterventionViewModel).Name)
        {
            SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            // Must run after SaveCommand is created, because the Note and Blocked setters call
            // SaveCommand.RaiseCanExecuteChanged.
            InitializeData();

            // Inactivity goes through the normal cancel path, so a pending requester still gets a
            // cancelled response.
            EventManager.Subscribe<ApplicationInactiveEvent>(_ =>
            {
                CancelCommandExecute();
            });

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Hide events, other popup types, and show events without data and a callback of
                // these exact generic types are all ignored.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.AddWorkOrderIntervention &&
                    e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<AddWorkOrderInterventionAdditionalData, AddWorkOrderInterventionResponse> eventWithResponseCallback)
                {
                    _additionalData = eventWithResponseCallback.AdditionalData;
                    _responseCallback = eventWithResponseCallback.ResponseCallback;

                    if (_additionalData != null)
                    {
                        // The toggle starts as the opposite of the incoming state, so Save is
                        // enabled as soon as the popup opens. For example, incoming Blocked true
                        // gives a toggle of false, which differs from the incoming value and
                        // enables Save even with no note.
                        Blocked = !_additionalData.Blocked;
                        WorkOrderNotes = _additionalData.WorkOrderNotes;
                    }
                }
            });
        }

        public string Note
        {
            get { return _note; }
            set
            {
                _note = value;
                RaisePropertyChanged(() => Note);
                // A note change can switch whether Save is allowed.
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public bool Blocked
        {
            get { return _blocked; }
            set
            {
                _blocked = value;
                RaisePropertyChanged(() => Blocked);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public ObservableCollection<WorkOrderNoteViewModel> WorkOrderNotes
        {
            get { return _workOrderNotes; }
            set
            {
                _workOrderNotes = value;
                RaisePropertyChanged(() => WorkOrderNotes);
            }
        }

        public DelegateCommand SaveCommand { get; }

        public DelegateCommand CancelCommand { get; }

        private void SaveCommandExecute()
        {
            // The callback runs before ClosePopup because ClosePopup clears _responseCallback.
            _responseCallback?.Invoke(new AddWorkOrderInterventionResponse
            {
                Blocked = Blocked,
                Note = Note
            });
            ClosePopup();
        }

        private bool SaveCommandCanExecute()
        {
            // Save is allowed when the note has non-whitespace text or the toggle differs from the
            // incoming state. A note of "  " with an unchanged toggle gives false.
            return !string.IsNullOrWhiteSpace(Note) || (_additionalData != null && _additionalData.Blocked != Blocked);
        }

        private void CancelCommandExecute()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<AddWorkOrderInterventionResponse>());
            ClosePopup();
        }

        private void ClosePopup()
        {
            // This event has Show false, so this class's own subscription ignores it.
            var @event = new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.AddWorkOrderIntervention };
            EventManager.Publish(@event);

            InitializeData();
        }

        private void InitializeData()
        {
            _additionalData = null;
            _responseCallback = null;
            Note = null;
            Blocked = false;
            WorkOrderNotes = null;
        }
    }
}
