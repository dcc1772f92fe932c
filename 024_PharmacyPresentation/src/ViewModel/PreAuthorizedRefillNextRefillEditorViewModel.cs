/*
 * Runs the smart popup that edits the next refill of a pre-authorized refill: which prescriptions
 * it includes, and whether the patient's default payment and delivery preferences apply or
 * explicit ones are picked. A ShowShellRibbonMenuSmartPopupEvent carrying additional data and a
 * response callback opens it. The handler locks the responsible workflow and loads the refill, and
 * the overridden load callback seeds the selections from computed next values. Processing writes
 * the edited values into the refill's Next fields, saves through the patient controller, then
 * answers through the callback and closes. Cancelling answers with a cancelled response, and every
 * close resets state through InitializeData so the instance can serve the next popup.
 */
using Infrastructure.DataContract.Helper;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace Pharmacy.Presentation.ViewModel
{
    public class PreAuthorizedRefillNextRefillEditorViewModel : PreAuthorizedRefillNextRefillBaseViewModel
    {
        /// <summary>
        /// Starts as true in InitializeData. While true, ProcessCommandCanExecute does not require
        /// an explicit pre-pay mode or delivery route type.
        /// </summary>
        private bool _usePatientDefaultServicePreferences;

        /// <summary>
        /// Built lazily by PrePayModeList and kept for the life of the instance; its first entry
        /// has a null value meaning nothing is selected.
        /// </summary>
        private ObservableConcurrentCollection<ARPrePayModeViewModel> _prePayModeList;
        private ARPrePayModeViewModel _selectedPrePayMode;

        private decimal? _maxPaymentAmount;

        private ObservableConcurrentCollection<DeliveryRouteTypeViewModel> _deliveryRouteTypeList;
        private DeliveryRouteTypeViewModel _selectedDeliveryRouteType;

        /// <summary>
        /// Chooses between the Save and Proceed titles and is returned to the caller in the
        /// response.
        /// </summary>
        private bool _startRefill;
        private bool _isSaving;

        public PreAuthorizedRefillNextRefillEditorViewModel(Func<IPatientModuleController> patientController,
            Func<Workflow.IWorkflowClientController> workflowClientController) 
            : base(patientController, workflowClientController, typeof(PreAuthorizedRefillNextRefillEditorViewModel).Name)
        {
            RemoveFromIncludedPrescriptionsCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand<PreAuthorizedRefillEditorDetailNextRefillViewModel>(RemoveFromIncludedPrescriptionsCommandExecute);
            AddToAddedPrescriptionsCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand<PreAuthorizedRefillEditorDetailNextRefillViewModel>(AddToAddedPrescriptionsCommandExecute);

            // InitializeData reads PrePayModeList and DeliveryRouteTypeList, so both option lists
            // are built here from the application configuration.
            InitializeData();

            // When the application goes inactive the popup behaves as if cancelled: the caller
            // gets a cancelled response and the popup closes.
            EventManager.Subscribe<ApplicationInactiveEvent>((e) =>
            {
                CancelCommandExecute();
            });

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>((e) =>
            {
                // Only show requests for this popup type are handled; the hide event that
                // ClosePopup publishes has Show false and is ignored here.
                if (e.Show && e.SmartPopupType == Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.PreAuthorizedRefillNextRefillEditor)
                {
                    // The flag is raised while this handler runs so that
                    // UpdateResponsibleLockStatusesEvent does not lock the responsible again in
                    // the middle of it.
                    _smartPopupIsShowing = true;
                    // The as-cast yields null for a plain event without data and a callback; in
                    // that case nothing is locked or loaded.
                    object data = e as ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<PreAuthorizedRefillNextRefillAdditionalData, PreAuthorizedRefillNextRefillResponse>;

                    if (data != null)
                    {
                        _additionalData = ((ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<PreAuthorizedRefillNextRefillAdditionalData, PreAuthorizedRefillNextRefillResponse>)data).AdditionalData;
                        _responseCallback = ((ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<PreAuthorizedRefillNextRefillAdditionalData, PreAuthorizedRefillNextRefillResponse>)data).ResponseCallback;

                        // The first argument is true only when the caller supplied a non-blank
                        // responsible lock warning text.
                        LockResponsible(!string.IsNullOrWhiteSpace(_additionalData?.DisplayedResponsibleLockWarningText), WorkflowClientController.GetWorkOrderResponsibleRelatedWorkflows());

                        // The unique id is null when AdditionalData is null.
                        LoadData(_additionalData?.PreAuthorizedRefillUniqueId);
                    }

                    _smartPopupIsShowing = false;
                }
            });

            EventManager.Subscribe<UpdateResponsibleLockStatusesEvent>((e) =>
            {
                // Lock status updates are ignored while the show handler is running or data is
                // still loading.
                if (!_smartPopupIsShowing && !IsLoading)
                {
                    LockResponsible(true, e.Workflows);
                }
            });
        }

        /// <summary>
        /// Besides the base refresh, each option in both lists re-reads its localized text, because
        /// those instances are built once and kept.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            foreach (ARPrePayModeViewModel prePayMode in PrePayModeList)
            {
                prePayMode.RefreshLocalization();
            }

            foreach (DeliveryRouteTypeViewModel deliveryRouteType in DeliveryRouteTypeList)
            {
                deliveryRouteType.RefreshLocalization();
            }
        }

        /// <summary>
        /// The setter re-evaluates ProcessCommand because its CanExecute skips the selection checks
        /// while this is true.
        /// </summary>
        public bool UsePatientDefaultServicePreferences
        {
            get
            {
                return _usePatientDefaultServicePreferences;
            }
            set
            {
                _usePatientDefaultServicePreferences = value;
                RaisePropertyChanged(() => UsePatientDefaultServicePreferences);
                ProcessCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Empty when there is no patient or the patient has no default auto-refill pre-pay mode.
        /// </summary>
        public string PatientDefaultPrePayMode
        {
            get
            {
                return _patient?.AutoRefillPrePayMode == null
                    ? string.Empty
                    : EnumHelper.GetLocalizedText(_patient.AutoRefillPrePayMode.Value);
            }
        }

        public bool IsPatientDefaultAutoCharge => _patient?.AutoRefillPrePayMode == ARPrePayMode.AutoCharge;

        public decimal? PatientDefaultMaxPaymentAmount => _patient?.AutoRefillMaxPaymentAmount;

        public string PatientDefaultDeliveryRouteType
        {
            get
            {
                return _patient?.AutoRefillDeliveryRouteType == null
                    ? string.Empty
                    : EnumHelper.GetLocalizedText(_patient.AutoRefillDeliveryRouteType.Value);
            }
        }

        public ObservableConcurrentCollection<ARPrePayModeViewModel> PrePayModeList
        {
            get
            {
                if (_prePayModeList == null)
                {
                    // The supported payment types depend on whether the online payments service is
                    // active and on the configured delivery types.
                    List<ARPrePayMode> supportedPrePayModeList = WorkOrderDataHelper.GetSupportedPaymentTypes(ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(Infrastructure.DataContract.Enum.OnDemandService.OnlinePayments),
                        ViewModelFactory.ApplicationContext.GetConfiguration<Infrastructure.DataContract.Enum.DeliveryRouteTypeActivation>(Infrastructure.DataContract.Enum.ConfigurationProperty.DeliveryTypes), null);

                    // The leading null entry is what InitializeData selects, so a fresh popup
                    // blocks Process until a mode is picked or patient defaults are used.
                    List<ARPrePayModeViewModel> prePayModeViewModelList = new List<ARPrePayModeViewModel> { new ARPrePayModeViewModel(null) };
                    prePayModeViewModelList.AddRange(supportedPrePayModeList.Select(pt => new ARPrePayModeViewModel(pt)));

                    _prePayModeList = new ObservableConcurrentCollection<ARPrePayModeViewModel>(prePayModeViewModelList);
                }

                return _prePayModeList;
            }
        }

        public ARPrePayModeViewModel SelectedPrePayMode
        {
            get
            {
                return _selectedPrePayMode;
            }
            set
            {
                _selectedPrePayMode = value;
                RaisePropertyChanged(() => SelectedPrePayMode);
                RaisePropertyChanged(() => IsAutoCharge);
                ProcessCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsAutoCharge => SelectedPrePayMode?.Value == ARPrePayMode.AutoCharge;

        public decimal? MaxPaymentAmount
        {
            get
            {
                return _maxPaymentAmount;
            }
            set
            {
                _maxPaymentAmount = value;
                RaisePropertyChanged(() => MaxPaymentAmount);
            }
        }

        public ObservableConcurrentCollection<DeliveryRouteTypeViewModel> DeliveryRouteTypeList
        {
            get
            {
                if (_deliveryRouteTypeList == null)
                {
                    List<DeliveryRouteType> supportedDeliveryRouteTypeList = WorkOrderDataHelper.GetSupportedDeliveryTypes(
                        ViewModelFactory.ApplicationContext.GetConfiguration<Infrastructure.DataContract.Enum.DeliveryRouteTypeActivation>(Infrastructure.DataContract.Enum.ConfigurationProperty.DeliveryTypes));
                    // Drive-thru is never offered here; List.Remove does nothing when it is not in
                    // the supported list.
                    supportedDeliveryRouteTypeList.Remove(DeliveryRouteType.DriveThru);

                    List<DeliveryRouteTypeViewModel> deliveryRouteTypeViewModelList = new List<DeliveryRouteTypeViewModel> { new DeliveryRouteTypeViewModel(null) };
                    deliveryRouteTypeViewModelList.AddRange(supportedDeliveryRouteTypeList.Select(drt => new DeliveryRouteTypeViewModel(drt)));

                    _deliveryRouteTypeList = new ObservableConcurrentCollection<DeliveryRouteTypeViewModel>(deliveryRouteTypeViewModelList);
                }

                return _deliveryRouteTypeList;
            }
        }

        public DeliveryRouteTypeViewModel SelectedDeliveryRouteType
        {
            get
            {
                return _selectedDeliveryRouteType;
            }
            set
            {
                _selectedDeliveryRouteType = value;
                RaisePropertyChanged(() => SelectedDeliveryRouteType);
                // Delivery route type is one of the selections that ProcessCommandCanExecute
                // checks.
                ProcessCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Notifications fire only on a real change. ProcessCommandTitle is raised too because it
        /// is derived from this value.
        /// </summary>
        public bool StartRefill
        {
            get
            {
                return _startRefill;
            }
            set
            {
                if (_startRefill != value)
                {
                    _startRefill = value;
                    RaisePropertyChanged(() => StartRefill);
                    RaisePropertyChanged(() => ProcessCommandTitle);
                }
            }
        }

        /// <summary>
        /// While this is true, ProcessCommandCanExecute returns false.
        /// </summary>
        public override bool IsProgressBarVisible => IsLoading || IsSaving;

        public bool IsSaving
        {
            get
            {
                return _isSaving;
            }
            set
            {
                _isSaving = value;
                // A change in saving state affects the progress bar and both commands'
                // availability, so every bound property is refreshed.
                RaiseAllProperties();
            }
        }

        public string ProcessCommandTitle => !StartRefill
            ? Resources.PreAuthorizedRefillEditorViewModel.ProcessCommandTitleSave 
            : Resources.PreAuthorizedRefillEditorViewModel.ProcessCommandTitleProceed;

        protected override void ProcessCommandExecute()
        {
            if (_preAuthorizedRefill == null)
            {
                return;
            }

            // En el guardado o inicio del refill, desbloquear el nivel en que se trabaja siempre
            if (_workflowDataContext != null)
            {
                SaveResponsible();
            }

            // Disables both Process and Cancel until the update callback resets it in its finally
            // block.
            IsSaving = true;

            // Only included prescriptions are written back; the refill's detail list is replaced,
            // so excluded items drop out.
            _preAuthorizedRefill.PreAuthorizedRefillDetails = IncludedPrescriptions
                .Select(i => i.ToPreAuthorizedRefillDetail())
                .ToList();
            _preAuthorizedRefill.NextComment = NextComment;
            _preAuthorizedRefill.NextContacted = NextContacted;
            // Each Next field gets the edited value only when it differs from the current one,
            // otherwise null. For example, with current PrePayMode AutoCharge and AutoCharge still
            // selected, NextPrePayMode is null; picking another mode stores that mode.
            _preAuthorizedRefill.NextUsePatientDefaultServicePreferences = _preAuthorizedRefill.UsePatientDefaultServicePreferences != UsePatientDefaultServicePreferences
                ? UsePatientDefaultServicePreferences
                : (bool?)null;
            _preAuthorizedRefill.NextPrePayMode = _preAuthorizedRefill.PrePayMode != SelectedPrePayMode?.Value
                ? SelectedPrePayMode?.Value
                : null;
            _preAuthorizedRefill.NextMaxPaymentAmount = _preAuthorizedRefill.MaxPaymentAmount != MaxPaymentAmount
                ? MaxPaymentAmount
                : null;
            _preAuthorizedRefill.NextDeliveryRouteType = _preAuthorizedRefill.DeliveryRouteType != SelectedDeliveryRouteType?.Value
                ? SelectedDeliveryRouteType?.Value
                : null;

            // The callback receives the refill as returned by the update.
            PatientController.UpdatePreAuthorizedRefillNextRefill(_preAuthorizedRefill, (preAuthorizedRefill) =>
            {
                try
                {
                    // Retornamos en el SmartPopup el AR y la nueva selección de la fecha de inicio.
                    if (_responseCallback != null)
                    {
                        // A start date on today's date is sent as null and any other date is kept.
                        // For example, today at 15:00 gives null, while tomorrow gives that date,
                        // converted to UTC for the new refills.
                        DateTime? refillDate = StartRefillDate.Date != DateTime.Today ? StartRefillDate : (DateTime?)null;

                        PreAuthorizedRefillNextRefillResponse resultData = new PreAuthorizedRefillNextRefillResponse()
                        {
                            StartRefill = StartRefill,
                            StartRefillDate = refillDate,
                            PreAuthorizedRefill = preAuthorizedRefill,
                            NewRefills = IncludedPrescriptions.Where(p => p.NextIncluded)
                                .Select(p => p.ToNewRefill(refillDate?.ToUniversalTime())).ToList()
                        };

                        _responseCallback(resultData);
                    }

                    // Passing false skips UnlockResponsible in ClosePopup.
                    ClosePopup(false);
                }
                finally
                {
                    // The finally block clears the saving state even if the callback or the close
                    // throws, so the commands are enabled again.
                    IsSaving = false;
                }
            });
        }

        /// <summary>
        /// Checks in order: no load or save in progress, explicit selections present when patient
        /// defaults are off, then at least one included prescription.
        /// </summary>
        protected override bool ProcessCommandCanExecute()
        {
            if (IsProgressBarVisible)
            {
                return false;
            }

            // Si hay que establecer la configuración del AR, tienen que estarlo
            if (!UsePatientDefaultServicePreferences)
            {
                if (SelectedDeliveryRouteType?.Value == null)
                {
                    return false;
                }

                if (SelectedPrePayMode?.Value == null)
                {
                    return false;
                }
            }

            // Si no hay productos para incluir no se puede procesar
            if (!IncludedPrescriptions.Any())
            {
                return false;
            }

            return true;
        }

        protected override void CancelCommandExecute()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<PreAuthorizedRefillNextRefillResponse>());

            // The responsible is unlocked on cancel only when a workflow data context exists.
            ClosePopup(_workflowDataContext != null);
        }

        /// <summary>
        /// Cancel is unavailable while a save is in progress, which keeps the popup from closing
        /// mid-update.
        /// </summary>
        protected override bool CancelCommandCanExecute()
        {
            return !IsSaving;
        }

        public Microsoft.Practices.Prism.Commands.DelegateCommand<PreAuthorizedRefillEditorDetailNextRefillViewModel> RemoveFromIncludedPrescriptionsCommand { get; }

        private void RemoveFromIncludedPrescriptionsCommandExecute(PreAuthorizedRefillEditorDetailNextRefillViewModel preAuthorizedRefillEditorDetail)
        {
            if (preAuthorizedRefillEditorDetail == null)
            {
                return;
            }

            // Membership is matched by prescription identifier; an item that is not included is
            // ignored.
            if (!IncludedPrescriptions.Any(i => i.PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier == preAuthorizedRefillEditorDetail.PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier))
            {
                return;
            }

            IncludedPrescriptions.Remove(preAuthorizedRefillEditorDetail);
            ExcludedPrescriptions.Add(preAuthorizedRefillEditorDetail);

            RaiseAllProperties();
        }

        public Microsoft.Practices.Prism.Commands.DelegateCommand<PreAuthorizedRefillEditorDetailNextRefillViewModel> AddToAddedPrescriptionsCommand { get; }

        private void AddToAddedPrescriptionsCommandExecute(PreAuthorizedRefillEditorDetailNextRefillViewModel preAuthorizedRefillEditorDetail)
        {
            if (preAuthorizedRefillEditorDetail == null)
            {
                return;
            }

            // The identifier check keeps the same prescription from being included twice.
            if (IncludedPrescriptions.Any(i => i.PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier == preAuthorizedRefillEditorDetail.PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier))
            {
                return;
            }

            IncludedPrescriptions.Add(preAuthorizedRefillEditorDetail);
            ExcludedPrescriptions.Remove(preAuthorizedRefillEditorDetail);

            // A newly added item is flagged both included and added. Its quantity defaults to the
            // issued quantity, or to the prescribed quantity when none was issued.
            preAuthorizedRefillEditorDetail.NextIncluded = true;
            preAuthorizedRefillEditorDetail.NextAdded = true;
            preAuthorizedRefillEditorDetail.NextQuantity = preAuthorizedRefillEditorDetail.PrescriptionService.PrescriptionServiceSpecific.QtyIssued ?? preAuthorizedRefillEditorDetail.PrescriptionService.PrescriptionSpecific.QtyPrescribed;

            RaiseAllProperties();
        }

        /// <summary>
        /// Closing cancels any pending refill info request, unlocks the responsible unless told not
        /// to, publishes the hide event and resets the editor.
        /// </summary>
        private void ClosePopup(bool unlockResponsible = true)
        {
            PatientController.CancelGetPreAuthorizedRefillInfoAsync();

            if (unlockResponsible)
            {
                UnlockResponsible();
            }

            ShowShellRibbonMenuSmartPopupEvent data = new ShowShellRibbonMenuSmartPopupEvent()
            {
                Show = false,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.PreAuthorizedRefillNextRefillEditor
            };

            EventManager.Publish(data);

            // Inicializamos los datos
            InitializeData();
        }

        /// <summary>
        /// Fields are set directly, without change notifications, before the base reset runs.
        /// </summary>
        protected override void InitializeData()
        {
            _usePatientDefaultServicePreferences = true;

            // FirstOrDefault picks the leading null entry of the list.
            _selectedPrePayMode = PrePayModeList.FirstOrDefault();

            _maxPaymentAmount = null;

            _selectedDeliveryRouteType = DeliveryRouteTypeList.FirstOrDefault();

            _startRefill = false;

            base.InitializeData();
        }

        protected override void RaiseAllProperties()
        {
            base.RaiseAllProperties();

            RaisePropertyChanged(() => IsSaving);
            RaisePropertyChanged(() => StartRefill);
            RaisePropertyChanged(() => ProcessCommandTitle);

            RaisePropertyChanged(() => UsePatientDefaultServicePreferences);
            RaisePropertyChanged(() => PatientDefaultPrePayMode);
            RaisePropertyChanged(() => IsPatientDefaultAutoCharge);
            RaisePropertyChanged(() => PatientDefaultMaxPaymentAmount);
            RaisePropertyChanged(() => PatientDefaultDeliveryRouteType);
            RaisePropertyChanged(() => SelectedPrePayMode);
            RaisePropertyChanged(() => IsAutoCharge);
            RaisePropertyChanged(() => MaxPaymentAmount);
            RaisePropertyChanged(() => SelectedDeliveryRouteType);
        }

        /// <summary>
        /// Seeds the editor after the base load callback has run. A computed value of null matches
        /// the leading null entry, and a value missing from the list, such as a removed drive-thru,
        /// also leaves the selection null.
        /// </summary>
        protected override void GetPreAuthorizedRefillInfoNextRefillCallback()
        {
            base.GetPreAuthorizedRefillInfoNextRefillCallback();

            // The selections are assigned to the backing fields, so setters and their
            // notifications are bypassed here.
            _usePatientDefaultServicePreferences = _preAuthorizedRefill.ComputedNextUsePatientDefaultServicePreferences();
            _selectedPrePayMode = PrePayModeList.FirstOrDefault(ppm => ppm.Value == _preAuthorizedRefill.ComputedNextPrePayMode(_patient,
                ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(Infrastructure.DataContract.Enum.OnDemandService.OnlinePayments),
                ViewModelFactory.ApplicationContext.GetConfiguration<Infrastructure.DataContract.Enum.DeliveryRouteTypeActivation>(Infrastructure.DataContract.Enum.ConfigurationProperty.DeliveryTypes)));
            _maxPaymentAmount = _preAuthorizedRefill.ComputedNextMaxPaymentAmount(_patient);
            _selectedDeliveryRouteType = DeliveryRouteTypeList.FirstOrDefault(drt => drt.Value == _preAuthorizedRefill.ComputedNextDeliveryRouteType(_patient,
                ViewModelFactory.ApplicationContext.GetConfiguration<Infrastructure.DataContract.Enum.DeliveryRouteTypeActivation>(Infrastructure.DataContract.Enum.ConfigurationProperty.DeliveryTypes)));
        }
    }

    /// <summary>
    /// Wraps one refill detail data contract for display in a list.
    /// </summary>
    public class PreAuthorizedRefillListItemDetailViewModel : ContainerViewModel
    {
        public PreAuthorizedRefillDetailDataContract PreAuthorizedRefillDetail { get; }

        public PreAuthorizedRefillListItemDetailViewModel(PreAuthorizedRefillDetailDataContract preAuthorizedRefillDetail) 
            : base(typeof(PreAuthorizedRefillListItemDetailViewModel).Name)
        {
            PreAuthorizedRefillDetail = preAuthorizedRefillDetail;
        }

        /// <summary>
        /// The Rx number is shown through RxNumber's eight-digit string form.
        /// </summary>
        public string RxNumber => new RxNumber(PreAuthorizedRefillDetail.RxNumber).To8DigitsString();

        /// <summary>
        /// Product name, strength and form are joined with single spaces; an empty part leaves a
        /// doubled or trailing space.
        /// </summary>
        public string Description => $"{PreAuthorizedRefillDetail.ProductName} {PreAuthorizedRefillDetail.MedicationStrength} {PreAuthorizedRefillDetail.MedicationForm}";
    }
}
