/*
 * Runs the popup that creates a patient work order. A ShowShellRibbonMenuSmartPopupEvent of type
 * WorkOrderCreate opens it, carrying additional data and a response callback. LoadData then stores
 * the patient and asks the pharmacy link controller for creation information. Its callback fills
 * the embedded editor, adds preselected prescription services and may pick a default responsible
 * account. CreateCommand builds the work order from the editor and sends it, then may start a
 * patient update workflow, answers the stored callback and closes the popup. Closing or cancelling
 * publishes a hide event and clears the patient and callback, so each opening starts from empty
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.ViewModel;

public class WorkOrderCreateViewModel : ContainerViewModel
{
    private PatientDataContract _patient;
    /// <summary>
    /// Set when the popup is shown and answered once, with either the created result or a cancelled
    /// response; InitializeData clears it afterwards.
    /// </summary>
    private Action<SmartPopupResponse<WorkOrderDataContract>> _workOrderResponseCallback;

    /// <summary>
    /// The controllers are built from the injected factories only on first use, not in the
    /// constructor.
    /// </summary>
    private readonly Lazy<IPharmacyLinkController> _pharmacyLinkController;
    private readonly Lazy<IWorkflowClientController> _workflowClientController;

    private WorkOrderEditorControlViewModel _workOrderEditorControlViewModel;

    #region PharmacyLinkController

    private IPharmacyLinkController PharmacyLinkController => _pharmacyLinkController.Value;

    #endregion PharmacyLinkController

    #region WorkflowClientController

    private IWorkflowClientController WorkflowClientController => _workflowClientController.Value;

    #endregion WorkflowClientController

    public WorkOrderCreateViewModel(Func<IPharmacyLinkController> pharmacyLinkController, Func<IWorkflowClientController> workflowClientControllerFactory)
        : base(nameof(WorkOrderCreateViewModel))
    {
        _pharmacyLinkController = new Lazy<IPharmacyLinkController>(pharmacyLinkController);
        _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

        // Assigned through the property so that the setter subscribes to the editor's
        // save-availability event, which keeps CreateCommand's enabled state in step with editor
        // validity.
        WorkOrderEditorControlViewModel = ViewModelFactory.ViewModelContainer.Resolve<WorkOrderEditorControlViewModel>();

        CreateCommand = new DelegateCommand(CreateCommandExecute, CreateCommandCanExecute);
        CancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);

        // Must run after the editor is resolved, because it calls the editor's LoadData with null
        // values.
        InitializeData();

        // The application going inactive is handled like Cancel: any waiting caller gets a
        // cancelled response and the popup closes.
        EventManager.Subscribe<ApplicationInactiveEvent>(e => { CancelCommandExecute(); });

        EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
        {
            // Only show requests of the WorkOrderCreate type that carry additional data and a
            // typed callback are accepted. Hide requests, including the one ClosePopup publishes,
            // are ignored.
            if (e.Show && (e.SmartPopupType == ShellRibbonMenuSmartPopupType.WorkOrderCreate) &&
                e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<WorkOrderCreateAdditionalData, WorkOrderDataContract> response)
            {
                _workOrderResponseCallback = response.ResponseCallback;
                LoadData(response.AdditionalData);
            }
        });
    }

    #region WorkOrderEditorControlViewModel

    public WorkOrderEditorControlViewModel WorkOrderEditorControlViewModel
    {
        get => _workOrderEditorControlViewModel;
        set
        {
            _workOrderEditorControlViewModel = value;
            // Any change in whether the editor can save re-evaluates CreateCommand.
            _workOrderEditorControlViewModel.SaveCommandCanExecuteRefreshEvent += RefreshCreateCommandCanExecute;
            RaisePropertyChanged(() => WorkOrderEditorControlViewModel);
        }
    }
    #endregion WorkOrderEditorControlViewModel

    #region IsLoading

    private bool _isLoading;
    public bool IsLoading
    {
        get => _isLoading;
        set
        {
            _isLoading = value;
            RaisePropertyChanged(() => IsLoading);
            // IsProgressBarVisible is derived from this flag, so it is re-raised here together
            // with CreateCommand's state.
            RaisePropertyChanged(() => IsProgressBarVisible);
            CreateCommand.RaiseCanExecuteChanged();
        }
    }

    #endregion IsLoading

    #region IsSaving

    private bool _isSaving;
    public bool IsSaving
    {
        get => _isSaving;
        set
        {
            _isSaving = value;
            RaisePropertyChanged(() => IsSaving);
            RaisePropertyChanged(() => IsProgressBarVisible);
            CreateCommand.RaiseCanExecuteChanged();
            // Unlike loading, saving also disables Cancel, so the popup cannot be dismissed while
            // a create request is pending.
            CancelCommand.RaiseCanExecuteChanged();
        }
    }

    #endregion IsSaving

    #region IsProgressBarVisible

    /// <summary>
    /// CreateCommandCanExecute checks this, so Create stays disabled while either a load or a save
    /// is running.
    /// </summary>
    public bool IsProgressBarVisible => IsLoading || IsSaving;

    #endregion IsProgressBarVisible

    #region CreateCommand

    public DelegateCommand CreateCommand { get; }

    private void CreateCommandExecute()
    {
        // The patient is null until LoadData accepts data, and again after InitializeData; in that
        // case there is nothing to create for.
        if (_patient == null)
        {
            return;
        }

        IsSaving = true;

        // Source, account type and status are fixed here; AssignValuesToWorkOrder fills in the
        // remaining fields from the editor.
        var workOrder = new WorkOrderDataContract
        {
            Source = WorkOrderSource.PharmacistAddition,
            AccountType = ARAccountType.Patient,
            Status = WorkOrderStatus.New
        };

        WorkOrderEditorControlViewModel.AssignValuesToWorkOrder(workOrder);

        var request = new CreateWorkOrderWithRxDataEntryTaskItemsRequestDataContract
        {
            WorkOrder = workOrder,
        };

        PharmacyLinkController.CreateWorkOrderWithRxDataEntryTaskItems(request, wo =>
        {
            try
            {
                // The order of these steps matters: the callback must run before ClosePopup,
                // because ClosePopup calls InitializeData, which nulls the callback.
                ValidateStartUpdateDirectPatientWorkflow();
                _workOrderResponseCallback?.Invoke(wo);
                EventManager.Publish(new RefreshWorkOrderStatusesEvent());
                ClosePopup();
            }
            finally
            {
                // Runs even if a step above throws, so Create and Cancel are re-enabled. In that
                // case the popup stays open.
                IsSaving = false;
            }
        });
    }

    /// <summary>
    /// Create is allowed only when nothing is loading or saving and the editor reports itself
    /// valid.
    /// </summary>
    private bool CreateCommandCanExecute()
    {
        if (IsProgressBarVisible)
        {
            return false;
        }

        if (!WorkOrderEditorControlViewModel.IsValid())
        {
            return false;
        }

        return true;
    }

    #endregion CreateCommand

    #region CancelCommand

    public DelegateCommand CancelCommand { get; }

    private void CancelCommandExecute()
    {
        // Answers the caller with a cancelled response before closing. The close step clears the
        // callback, so it cannot be answered twice.
        _workOrderResponseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<WorkOrderDataContract>());
        ClosePopup();
    }

    private bool CancelCommandCanExecute()
    {
        // Cancel remains available while loading; it is blocked only during a save.
        return !IsSaving;
    }

    #endregion CancelCommand

    private void LoadData(WorkOrderCreateAdditionalData additionalData)
    {
        // Rejects a null data object or a missing patient, leaving the popup state unchanged and
        // IsLoading untouched.
        if (additionalData is not { Patient: not null })
        {
            return;
        }

        IsLoading = true;

        // Stored before the request is sent, because both the load callback and
        // CreateCommandExecute read it.
        _patient = additionalData.Patient;

        var request = new GetCreateWorkOrderInformationRequestDataContract
        {
            PatientUniqueId = additionalData.Patient.UniqueId,
            PreselectedPrescriptionServiceUniqueIds = additionalData.PreselectedPrescriptionServiceUniqueIds
        };

        PharmacyLinkController.GetCreateWorkOrderInformation(request, workOrderInformation =>
        {
            // The original additionalData reaches the callback through this closure, since the
            // reply itself does not carry it.
            GetCreateWorkOrderInformationCallback(workOrderInformation, additionalData);
        });
    }

    private void GetCreateWorkOrderInformationCallback(CreateWorkOrderInformationDataContract workOrderInformation, WorkOrderCreateAdditionalData additionalData)
    {
        if (workOrderInformation == null)
        {
            return;
        }

        // The editor receives the patient and the candidate user accounts as one pair.
        var data = new Tuple<PatientDataContract, List<PharmacyLinkUserAccountDataContract>>(_patient, workOrderInformation.UserAccounts);

        WorkOrderEditorControlViewModel.LoadData(additionalData.WorkOrderWithDefaultValues, data, additionalData.IsRxDataEntrySectionVisible);

        // Runs after the editor's LoadData, so the responsible account is chosen from the accounts
        // that were just loaded.
        SelectPreAuthorizedRefillDefaultResponsible(workOrderInformation, additionalData);

        // Services returned by the server come first, followed by those passed in by the caller.
        // The two lists are simply concatenated.
        List<PrescriptionServiceDataContract> preselectedPrescriptionServices = new List<PrescriptionServiceDataContract>();

        if (workOrderInformation.PreselectedPrescriptionServices is not null)
        {
            preselectedPrescriptionServices.AddRange(workOrderInformation.PreselectedPrescriptionServices);
        }

        if (additionalData.PreselectedPrescriptionServices is not null)
        {
            preselectedPrescriptionServices.AddRange(additionalData.PreselectedPrescriptionServices);
        }

        if (preselectedPrescriptionServices.Any())
        {
            foreach (var prescriptionService in preselectedPrescriptionServices)
            {
                // Every service is added as a data-entry row, even an invalid one. IsValid records
                // whether the prescription can go on an order, given the prescriptions already on
                // active work orders.
                var workOrderEditorRxDataEntryItemViewModel = new WorkOrderEditorRxDataEntryItemViewModel(prescriptionService, _patient)
                {
                    IsValid = WorkOrderEditorControlViewModel.IsValidPrescriptionForOrder(prescriptionService, workOrderInformation.ActiveWorkOrderPrescriptionUniqueIds)
                };
                WorkOrderEditorControlViewModel.AddRxDataEntryTaskItemAndRefreshWorkPatients(workOrderEditorRxDataEntryItemViewModel);
            }

            // Re-raised only when rows were added, so bindings on the editor pick up the new
            // items.
            RaisePropertyChanged(() => WorkOrderEditorControlViewModel);
        }

        IsLoading = false;
    }

    private void InitializeData()
    {
        // Once cleared, a later Create does nothing and a later Cancel answers no stale caller
        // until the next show event.
        _patient = null;
        _workOrderResponseCallback = null;
        WorkOrderEditorControlViewModel.LoadData(null, null, false);
    }

    private void ClosePopup()
    {
        // Hides the popup using the same event type that opens it. Because Show is false, the
        // constructor's handler ignores it.
        var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
        {
            Show = false,
            SmartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderCreate
        };
        EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
        InitializeData();
    }

    private void RefreshCreateCommandCanExecute(object sender, EventArgs e)
    {
        CreateCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// Called only after the work order has been created. An update request is started only when
    /// the chosen responsible has a patient and the editor reports changed parameters.
    /// </summary>
    private void ValidateStartUpdateDirectPatientWorkflow()
    {
        // If the patient is not selected, do nothing
        var patient = WorkOrderEditorControlViewModel?.SelectedWorkOrderResponsible?.Patient;
        if (patient is null)
        {
            return;
        }

        // get the updated patient data
        var parameters = WorkOrderEditorControlViewModel.GetPatientAdditionalParametersForUpdate(out bool anyUpdatedParameters);

        // send the update patient data request.
        if (anyUpdatedParameters)
        {
            WorkflowClientController.StartUpdateDirectPatient(WorkOrderEditorControlViewModel.SelectedWorkOrderResponsible.Patient.UniqueId, parameters);
        }
    }

    /// <summary>
    /// Applies only to pre-authorized refill defaults that come with a patient. It looks for the
    /// one account whose first and last names both appear in the card's cardholder name.
    /// </summary>
    private void SelectPreAuthorizedRefillDefaultResponsible(CreateWorkOrderInformationDataContract workOrderInformation, WorkOrderCreateAdditionalData additionalData)
    {
        if (additionalData.WorkOrderWithDefaultValues is null
            || additionalData.WorkOrderWithDefaultValues.Source != WorkOrderSource.PreAuthorizedRefill
            || additionalData.Patient is null)
        {
            return;
        }

        // Matching requires auto-charge mode, a card with a non-blank cardholder name, and a
        // loaded account list.
        if (additionalData.WorkOrderWithDefaultValues.PrePayMode == ARPrePayMode.AutoCharge
            && additionalData.WorkOrderWithDefaultValues.PaymentCard is not null
            && !string.IsNullOrWhiteSpace(additionalData.WorkOrderWithDefaultValues.PaymentCard.CardholderName)
            && workOrderInformation.UserAccounts is not null)
        {
            // Each name is matched as a substring, case-insensitively and after RemoveAccents on
            // both sides. Accounts with a blank first or last name are skipped, so a blank name
            // can never match.
            var potentialResponsibleUserAccounts = workOrderInformation.UserAccounts
                .Where(ua => !string.IsNullOrWhiteSpace(ua.LastName)
                    && !string.IsNullOrWhiteSpace(ua.FirstName)
                    && additionalData.WorkOrderWithDefaultValues.PaymentCard.CardholderName.RemoveAccents().Contains(ua.LastName.RemoveAccents(), StringComparison.InvariantCultureIgnoreCase)
                    && additionalData.WorkOrderWithDefaultValues.PaymentCard.CardholderName.RemoveAccents().Contains(ua.FirstName.RemoveAccents(), StringComparison.InvariantCultureIgnoreCase));

            // Zero or several matches leave the responsible as it is; only a unique match is
            // applied.
            if (potentialResponsibleUserAccounts.Count() == 1)
            {
                var matchingUserAccount = potentialResponsibleUserAccounts.First();

                // if another user account refers to the patient and the match account is not linked to the patient -> do nothing
                if (workOrderInformation.UserAccounts.Any(ua => ua.Patient is not null && ua.Patient.UniqueId == additionalData.Patient.UniqueId)
                    && (matchingUserAccount.Patient == null || matchingUserAccount.Patient.UniqueId != additionalData.Patient.UniqueId))
                {
                    return;
                }

                // Selection is made by the account's unique id, not by the account object.
                WorkOrderEditorControlViewModel.SelectWorkOrderResponsible(matchingUserAccount.UniqueId);
            }
        }
    }
}
