/*
 * Drives the popup that asks whether to start the next pre-authorized refill. It acts on a show
 * event that carries the refill id and a response callback: it locks the responsible, loads the
 * refill, and exposes patient, pre-pay and delivery details computed from the loaded refill and
 * patient. Process answers the caller with one new refill per included prescription. Cancel
 * answers with a cancelled response. Don't Refill resets the refill through the controller and
 * does not answer. Every path ends in ClosePopup, which cancels pending loading, may unlock,
 * publishes a hide event and resets state through InitializeData.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// ViewModel for confirmation to overwrite next refill.
    /// </summary>
    public class PreAuthorizedRefillNextRefillConfirmationViewModel : PreAuthorizedRefillNextRefillBaseViewModel
    {
        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="patientController">The patient module controller.</param>
        /// <param name="workflowClientController">The workflow client controller.</param>
        public PreAuthorizedRefillNextRefillConfirmationViewModel(Func<IPatientModuleController> patientController, Func<IWorkflowClientController> workflowClientController) : base(patientController, workflowClientController, typeof(PreAuthorizedRefillNextRefillConfirmationViewModel).Name)
        {
            // A CanExecute delegate is checked again only when RaiseCanExecuteChanged is raised.
            // RaiseAllProperties refreshes DontRefillCommand. UpdatePreAuthorizedRefillNextCommand
            // is always enabled.
            UpdatePreAuthorizedRefillNextCommand = new DelegateCommand(UpdatePreAuthorizedRefillNextCommandExecute, UpdatePreAuthorizedRefillNextCommandCanExecute);
            DontRefillCommand = new DelegateCommand(DontRefillCommandExecute, DontRefillCommandCanExecute);

            // ClosePopup also calls InitializeData, so a new instance and a closed popup start
            // from the same state.
            InitializeData();

            // Application inactive
            EventManager.Subscribe<ApplicationInactiveEvent>((e) =>
            {
                // When the application goes inactive, this takes the cancel path: a waiting caller
                // gets a cancelled response, and the popup closes with the responsible unlocked.
                CancelCommandExecute();
            });

            // Show event
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>((e) =>
            {
                // All smart popups share this event, so only a show request for this popup type is
                // handled. The hide event that ClosePopup publishes has Show set to false, so it
                // is ignored here.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PreAuthorizedRefillNextRefillConfirmation)
                {
                    // The flag stays set while locking and loading, so the lock-status handler
                    // below does not call LockResponsible while this popup applies its own data.
                    _smartPopupIsShowing = true;

                    // Only the subtype that carries data supplies the refill id and the callback.
                    // A plain show event loads nothing and leaves the stored callback unchanged.
                    var eventWithData = e as ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<PreAuthorizedRefillNextRefillAdditionalData, PreAuthorizedRefillNextRefillResponse>;
                    if (eventWithData != null)
                    {
                        // The data and callback are kept so that Process, Cancel and the editor
                        // popup can later answer the same caller.
                        _additionalData = eventWithData.AdditionalData;
                        _responseCallback = eventWithData.ResponseCallback;

                        // Lock responsible
                        LockResponsible(false, null);

                        // Load data
                        LoadData(_additionalData?.PreAuthorizedRefillUniqueId);
                    }

                    _smartPopupIsShowing = false;
                }
            });

            // Update responsible lock statuses
            EventManager.Subscribe<UpdateResponsibleLockStatusesEvent>((e) =>
            {
                // Do not lock when applying general server data
                if (!_smartPopupIsShowing && !IsLoading)
                {
                    // Lock statuses pushed later pass true and the workflows. The show handler
                    // passes false and null.
                    LockResponsible(true, e.Workflows);
                }
            });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the patient information header (name and preferred telephone number).
        /// </summary>
        public string PatientInfoHeader
        {
            get
            {
                // The header is the name alone when there is no default phone entry, otherwise
                // "name - formatted phone".
                string info = _patient.FullName();
                ContactInfoEntryDataContract dataContractPhone = _patient.DefaultPhoneEntry();
                if (dataContractPhone != null)
                {
                    // TypeValue holds the number that is formatted together with its extension.
                    string phoneNumber = PhoneNumberFormatter.GetFormattedPhoneNumberWithExtension(dataContractPhone.TypeValue, dataContractPhone.PhoneExtension);
                    info = string.Format("{0} - {1}", info, phoneNumber);
                }
                return info;
            }
        }

        /// <summary>
        /// Gets the localized pre-authorized refill source.
        /// </summary>
        public string PreAuthorizedRefillSource
        {
            get
            {
                // Before a refill is loaded, the source is shown as empty text.
                if (_preAuthorizedRefill == null)
                {
                    return string.Empty;
                }
                return _preAuthorizedRefill.Source.GetLocalizedText();
            }
        }

        /// <summary>
        /// Gets the localized pre-pay mode.
        /// </summary>
        public string PrePayMode
        {
            get
            {
                // The mode is recomputed on every read. It uses the refill, the patient, whether
                // the online payments service is active and the configured delivery types. A null
                // result shows as empty text.
                var prePayMode = _preAuthorizedRefill.ComputedNextPrePayMode(_patient, ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.OnlinePayments), ViewModelFactory.ApplicationContext.GetConfiguration<DeliveryRouteTypeActivation>(ConfigurationProperty.DeliveryTypes));
                if (prePayMode == null)
                {
                    return string.Empty;
                }
                return prePayMode.Value.GetLocalizedText();
            }
        }

        /// <summary>
        /// Gets a flag indicating if it is allowed to auto charge the pre-paid amount.
        /// </summary>
        public bool IsAutoCharge
        {
            get
            {
                var prePayMode = _preAuthorizedRefill.ComputedNextPrePayMode(_patient, ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.OnlinePayments), ViewModelFactory.ApplicationContext.GetConfiguration<DeliveryRouteTypeActivation>(ConfigurationProperty.DeliveryTypes));
                // Only an AutoCharge result gives true. A null mode compares unequal, so it gives
                // false.
                return prePayMode == Pharmacy.DataContract.AR.Enum.ARPrePayMode.AutoCharge;
            }
        }

        /// <summary>
        /// Gets the pre-pay max payment amount.
        /// </summary>
        public decimal? MaxPaymentAmount
        {
            get
            {
                // The amount is computed from the refill and the patient on every read, with no
                // caching.
                return _preAuthorizedRefill.ComputedNextMaxPaymentAmount(_patient);
            }
        }

        /// <summary>
        /// Gets the delivery route type.
        /// </summary>
        public string DeliveryRouteType
        {
            get
            {
                // The same delivery-type configuration as the pre-pay mode is used, so both
                // reflect the same settings.
                var deliveryRouteTypeValue = _preAuthorizedRefill.ComputedNextDeliveryRouteType(_patient, ViewModelFactory.ApplicationContext.GetConfiguration<DeliveryRouteTypeActivation>(ConfigurationProperty.DeliveryTypes));
                if (deliveryRouteTypeValue == null)
                {
                    return string.Empty;
                }
                return deliveryRouteTypeValue.Value.GetLocalizedText();
            }
        }

        /// <summary>
        /// Gets the prescriptions title.
        /// </summary>
        public string PrescriptionsTitle
        {
            get
            {
                // The resource format receives the number of prescriptions in
                // IncludedPrescriptions.
                return string.Format(Resources.PreAuthorizedRefillNextRefillConfirmationViewModel.PrescriptionsTitle, IncludedPrescriptions.Count);
            }
        }

        #endregion

        #region ProcessCommand

        /// <summary>
        /// Processes the command.
        /// </summary>
        protected override void ProcessCommandExecute()
        {
            // Unlock responsible
            SaveResponsible();

            // Set result
            if (_responseCallback != null)
            {
                // Refill date
                var refillDate = StartRefillDate.Date == DateTime.Today
                    ? (DateTime?)null
                    : StartRefillDate;

                // Create and set response data
                var response = new PreAuthorizedRefillNextRefillResponse()
                {
                    StartRefill = true,
                    StartRefillDate = refillDate,
                    PreAuthorizedRefill = _preAuthorizedRefill,
                    NewRefills = IncludedPrescriptions
                        .Select((p) => p.ToNewRefill(refillDate?.ToUniversalTime()))
                        .ToList()
                };
                // The callback runs before ClosePopup, because InitializeData then clears the
                // stored state. A start date that falls on today is sent as null. For example,
                // today at 15:00 becomes null, while tomorrow is kept and each new refill receives
                // it in UTC. SaveResponsible has already run, so ClosePopup(false) skips
                // UnlockResponsible.
                _responseCallback(response);
            }

            // Close popup
            ClosePopup(false);
        }

        /// <summary>
        /// Determines if process command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed.</returns>
        protected override bool ProcessCommandCanExecute()
        {
            // Processing is blocked while the progress bar is visible, so a response is never
            // built from data that is still loading.
            return !IsProgressBarVisible;
        }

        #endregion

        #region CancelCommand

        /// <summary>
        /// Cancels the command.
        /// </summary>
        protected override void CancelCommandExecute()
        {
            // The callback is optional. Without one, cancelling only closes the popup.
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<PreAuthorizedRefillNextRefillResponse>());

            // Close popup
            ClosePopup(true);
        }

        /// <summary>
        /// Determines if cancel command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed.</returns>
        protected override bool CancelCommandCanExecute()
        {
            // Cancel is always available, even while loading, so the popup can always be
            // dismissed.
            return true;
        }

        #endregion

        #region UpdatePreAuthorizedRefillNextCommand

        /// <summary>
        /// Gets the command allowing to update pre-authorized refill next states.
        /// </summary>
        public DelegateCommand UpdatePreAuthorizedRefillNextCommand { get; }

        /// <summary>
        /// Updates pre-authorized refill next states.
        /// </summary>
        private void UpdatePreAuthorizedRefillNextCommandExecute()
        {
            // Opens the editor for the same refill and patient. The current lock warning text is
            // passed on so the editor shows the same warning.
            PreAuthorizedRefillsHelper.ShowNextPreAuthorizedRefillEditorPopup(
                EventManager,
                (response) =>
                {
                    // A null or cancelled editor response leaves this popup open and unchanged.
                    if (response != null && !response.IsCancelled)
                    {
                        if (response.Value.StartRefill)
                        {
                            // When the editor starts the refill, its response goes straight to
                            // this popup's caller, so the caller receives a single answer.
                            _responseCallback(response);

                            // Close popup
                            ClosePopup(true);
                        }
                        else
                        {
                            // Reload data
                            LoadData(response.Value.PreAuthorizedRefill.UniqueId);
                        }
                    }
                },
                new PreAuthorizedRefillNextRefillAdditionalData()
                {
                    PreAuthorizedRefillUniqueId = _preAuthorizedRefill.UniqueId,
                    PatientUniqueId = _patient.UniqueId,
                    DisplayedResponsibleLockWarningText = ResponsibleLockWarningText
                });
        }

        /// <summary>
        /// Determines if pre-authorized next refill update command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed.</returns>
        private bool UpdatePreAuthorizedRefillNextCommandCanExecute()
        {
            // Always enabled, unlike Process and Don't Refill, which wait for the progress bar to
            // hide.
            return true;
        }

        #endregion

        #region DontRefillCommandCommand

        /// <summary>
        /// Gets the command allowing to reset pre-authorized refill next states.
        /// </summary>
        public DelegateCommand DontRefillCommand { get; }

        /// <summary>
        /// Reset pre-authorized refill next states.
        /// </summary>
        private void DontRefillCommandExecute()
        {
            // The reset goes through the controller. No response is sent to the callback on this
            // path, and the popup closes with the responsible unlocked.
            PatientController.PreAuthorizedRefillResetForNextOperation(_preAuthorizedRefill.UniqueId);

            ClosePopup(true);
        }

        /// <summary>
        /// Determines if pre-authorized next refill reset command can be executed.
        /// </summary>
        /// <returns>True if the command can be executed.</returns>
        private bool DontRefillCommandCanExecute()
        {
            // Like Process, this is disabled while the progress bar is visible.
            return !IsProgressBarVisible;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Closes the popup.
        /// </summary>
        /// <param name="unlockResponsible">Raised to unlock the responsible if required.</param>
        private void ClosePopup(bool unlockResponsible = true)
        {
            // Cancel pending tasks
            PatientController.CancelGetPreAuthorizedRefillInfoAsync();

            // Only the Process path passes false, because SaveResponsible already ran there. Every
            // other path unlocks here.
            if (unlockResponsible)
            {
                // Unlock responsible
                UnlockResponsible();
            }

            // Close popup
            ShowShellRibbonMenuSmartPopupEvent e = new ShowShellRibbonMenuSmartPopupEvent()
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PreAuthorizedRefillNextRefillConfirmation
            };
            // This hide event uses the same popup type as the show request, so only this popup
            // closes. The show handler ignores it.
            EventManager.Publish(e);

            // Reset all variables here
            InitializeData();
        }

        /// <summary>
        /// Filters included prescriptions to those included in the next refill.
        /// </summary>
        /// <param name="included">The prescriptions to filter.</param>
        /// <returns>The prescriptions included in the next refill.</returns>
        protected override List<PreAuthorizedRefillInfoItemDataContract> FilterIncludedPrescriptions(List<PreAuthorizedRefillInfoItemDataContract> included)
        {
            // A null list gives null and an empty list gives an empty list. Otherwise only items
            // flagged NextIncluded are kept.
            if (included != null)
            {
                return included
                    .Where((i) => i.NextIncluded)
                    .ToList();
            }
            return null;
        }

        /// <summary>
        /// Raises all properties.
        /// </summary>
        protected override void RaiseAllProperties()
        {
            // The base properties are raised first, then the values this popup derives from the
            // refill and the patient.
            base.RaiseAllProperties();

            RaisePropertyChanged(() => PatientInfoHeader);
            RaisePropertyChanged(() => PreAuthorizedRefillSource);
            RaisePropertyChanged(() => PrePayMode);
            RaisePropertyChanged(() => IsAutoCharge);
            RaisePropertyChanged(() => MaxPaymentAmount);
            RaisePropertyChanged(() => DeliveryRouteType);
            RaisePropertyChanged(() => PrescriptionsTitle);

            // DontRefillCommand depends on IsProgressBarVisible, so its enabled state is refreshed
            // together with the properties.
            DontRefillCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
