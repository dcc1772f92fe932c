/*
 * Popup view model that asks for a reason when deleting an Rx sign-off. It reacts to the
 * DeleteRxSignOff show event by storing the stakeholder type and a response callback. Save hands
 * the reason to that callback, while Cancel, and an inactive application, hand it a cancelled
 * response. Both then publish a hide event and reset the state.
 */
using System;
using System.Linq.Expressions;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class DeleteRxSignOffViewModel : ContainerViewModel
    {
        /// <summary>
        /// Set only by a show event that carries data and a callback. When it is null, Save and
        /// Cancel just close the popup.
        /// </summary>
        private Action<SmartPopupResponse<string>> _responseCallback;
        private string _stakeholderType;
        private string _reason;

        public DeleteRxSignOffViewModel()
            : base(typeof(DeleteRxSignOffViewModel).Name)
        {
            SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);
            
            // This must run after the commands are created, because the Reason setter calls
            // SaveCommand.RaiseCanExecuteChanged.
            InitializeData();

            // Cancels even when no popup is open, and the null-safe callback call keeps that
            // harmless.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Only handle RxSignOffDelete popup type
                if (!e.Show || e.SmartPopupType != ShellRibbonMenuSmartPopupType.DeleteRxSignOff)
                    return;

                // Retrieve data passed along popup type
                if (e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<string, string> evtWDataRCallback)
                {
                    // Only this event subtype fills the fields, so a plain show event keeps the
                    // reset values.
                    StakeholderType = evtWDataRCallback.AdditionalData;
                    _responseCallback = evtWDataRCallback.ResponseCallback;
                }
            });
        }

        public string StakeholderType
        {
            get => _stakeholderType;
            set
            {
                _stakeholderType = value;
                RaisePropertyChanged(() => StakeholderType);
            }
        }

        public string Reason
        {
            get => _reason;
            set
            {
                _reason = value;
                RaisePropertyChanged(() => Reason);
                // Re-evaluates whether Save is enabled each time the reason changes.
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand SaveCommand { get; private set; }

        private void SaveCommandExecute()
        {
            _responseCallback?.Invoke(Reason);
            ClosePopup();
        }

        /// <summary>
        /// A reason that is empty or only whitespace, such as two spaces, keeps Save disabled.
        /// </summary>
        private bool SaveCommandCanExecute() => !string.IsNullOrWhiteSpace(Reason);

        public DelegateCommand CancelCommand { get; private set; }

        private void CancelCommandExecute()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<string>());
            ClosePopup();
        }

        private void ClosePopup()
        {
            var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.DeleteRxSignOff
            };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
            // Resetting after the hide event clears the reason and drops the callback, so the next
            // opening cannot reuse the previous one.
            InitializeData();
        }

        private void InitializeData()
        {
            _responseCallback = null;
            StakeholderType = string.Empty;
            Reason = string.Empty;
        }
    }
}
