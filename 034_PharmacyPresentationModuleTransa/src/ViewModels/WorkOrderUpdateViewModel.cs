/*
 * Runs the popup that edits an existing work order on top of the shared work order editor base. A
 * shell popup event supplies request data and a response callback. These drive a load through the
 * transaction controller, and the result fills the editor, adds pharmacist addition details and
 * adds any preselected prescriptions. Saving writes the edited values back into the loaded work
 * order, sends an update request, reports the result through the callback and then closes.
 * Cancelling reports a cancelled response and closes. Every close cancels pending load requests,
 * hides the popup and clears all stored state.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Pharmacy.DataContract;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class WorkOrderUpdateViewModel : WorkOrderEditorControlViewModel
    {
        /// <summary>
        /// Holds the request data for the current opening and is null whenever the popup is closed.
        /// </summary>
        private WorkOrderUpdateAdditionalData _additionalData;
        /// <summary>
        /// Receives exactly one response per opening, either the save result or a cancelled
        /// response, and InitializeData clears it afterwards.
        /// </summary>
        private Action<SmartPopupResponse<UpdateWorkOrderDetailsResultDataContract>> _responseCallback;
        /// <summary>
        /// Set by the load callback, and it stays null until that callback runs with a work order.
        /// </summary>
        private WorkOrderDataContract _workOrder;
        private readonly Lazy<ITransactionController> _transactionController;
        private bool _isLoading;
        private bool _isSaving;

        protected ITransactionController TransactionController { get { return _transactionController.Value; } }

        public WorkOrderUpdateViewModel(Func<ITransactionController> transactionControllerFactory, Func<IPharmacyLinkController> pharmacyLinkController)
            : base(pharmacyLinkController)
        {
            _transactionController = new Lazy<ITransactionController>(transactionControllerFactory);

            SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);

            InitializeData();

            EventManager.Subscribe<ApplicationInactiveEvent>(e =>
            {
                CancelCommandExecute();
            });

            // The hide event published by ClosePopup also returns here and is skipped by the Show
            // check.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.WorkOrderUpdate)
                {
                    // Only this payload type carries both the request data and the callback, so
                    // events of this popup type with any other payload are ignored.
                    if (e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<WorkOrderUpdateAdditionalData, UpdateWorkOrderDetailsResultDataContract> updateWoPopupArgs)
                    {
                        _additionalData = updateWoPopupArgs.AdditionalData;
                        _responseCallback = updateWoPopupArgs.ResponseCallback;
                        InternalLoadData();
                    }
                }
            });
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            // IsProgressBarVisible has no backing field, so every flag it reads must raise its
            // change notification here and in IsSaving.
            set { _isLoading = value; RaisePropertyChanged(() => IsLoading); RaisePropertyChanged(() => IsProgressBarVisible); SaveCommand.RaiseCanExecuteChanged(); }
        }

        public bool IsSaving
        {
            get { return _isSaving; }
            // Unlike IsLoading, this setter also re-evaluates Cancel, because
            // CancelCommandCanExecute depends on IsSaving alone.
            set { _isSaving = value; RaisePropertyChanged(() => IsSaving); RaisePropertyChanged(() => IsProgressBarVisible); SaveCommand.RaiseCanExecuteChanged(); CancelCommand.RaiseCanExecuteChanged(); }
        }

        public bool IsProgressBarVisible
        {
            get { return IsLoading || IsSaving; }
        }

        public DelegateCommand SaveCommand { get; private set; }

        private void SaveCommandExecute()
        {
            // With no loaded work order there is nothing to update, so Save just closes without
            // sending a request or invoking the callback.
            if (_workOrder == null)
            {
                ClosePopup();
                return;
            }

            // Setting IsSaving first disables both Save and Cancel for the whole round trip to the
            // controller.
            IsSaving = true;

            ValidateStartUpdateDirectPatientWorkflow();

            AssignValuesToWorkOrder(_workOrder);

            TransactionController.UpdateWorkOrderDetails(new UpdateWorkOrderDetailsRequestDataContract(_workOrder, true, false), UpdateWorkOrderDetailsCallback);
        }

        private bool SaveCommandCanExecute()
        {
            // Save is blocked while loading or saving, and also whenever the editor's IsValid
            // check fails.
            return !IsProgressBarVisible && IsValid();
        }

        private void UpdateWorkOrderDetailsCallback(UpdateWorkOrderDetailsResultDataContract result)
        {
            try
            {
                // The callback must be invoked before ClosePopup, because ClosePopup calls
                // InitializeData, which sets _responseCallback to null.
                _responseCallback?.Invoke(result);

                EventManager.Publish(new RefreshWorkOrderStatusesEvent());

                // The finally block resets IsSaving even if the callback, the refresh event or the
                // close throws, which re-enables the commands.
                ClosePopup();
            }
            finally
            {
                IsSaving = false;
            }
        }

        public DelegateCommand CancelCommand { get; }

        private void CancelCommandExecute()
        {
            // Gives the caller an explicit cancelled response so that it hears back from every
            // opening, including one ended by application inactivity.
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<UpdateWorkOrderDetailsResultDataContract>());

            ClosePopup();
        }

        private bool CancelCommandCanExecute()
        {
            return !IsSaving;
        }

        private void ClosePopup()
        {
            // Pending load requests are cancelled on every close, both after a save and after a
            // cancel.
            TransactionController.CancelGetUpdateWorkOrderInformation();

            ShowShellRibbonMenuSmartPopupEvent popupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderUpdate
            };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(popupEvent);

            InitializeData();
        }

        private void InitializeData()
        {
            _additionalData = null;
            _responseCallback = null;

            _workOrder = null;

            // Resets the base editor to no work order and no patient data, which is the state the
            // popup reopens from.
            LoadData(null, null, false);
        }

        private void InternalLoadData()
        {
            // Without request data there is no work order id to ask for, so nothing is loaded.
            if (_additionalData == null) return;

            IsLoading = true;

            GetUpdateWorkOrderInformationRequestDataContract request = new GetUpdateWorkOrderInformationRequestDataContract()
            {
                WorkOrderUniqueId = _additionalData.WorkOrderUniqueId
            };

            // The patient id is optional, and the request is sent with only the work order id when
            // no patient was supplied.
            if (_additionalData.Patient != null)
            {
                request.PatientUniqueId = _additionalData.Patient.UniqueId;
            }

            TransactionController.GetUpdateWorkOrderInformation(request, GetUpdateWorkOrderInformationCallback);
        }

        private void GetUpdateWorkOrderInformationCallback(UpdateWorkOrderInformationDataContract updateWorkOrderInformation)
        {
            _workOrder = updateWorkOrderInformation?.WorkOrder;

            // A null result or a result without a work order counts as not linked to the patient
            // portal.
            bool isLinkedToPatientPortal = _workOrder != null && _workOrder.IsLinkedToPatientPortal();

            // For a work order linked to the patient portal, null is passed in place of the full
            // patient and only the user accounts go to the editor; otherwise both are passed.
            LoadData(_workOrder, new Tuple<PatientDataContract, List<PharmacyLinkUserAccountDataContract>>(!isLinkedToPatientPortal ? _workOrder?.FullPatient : null, updateWorkOrderInformation?.UserAccounts), true);

            if (updateWorkOrderInformation?.PharmacistAdditionDetails != null)
            {
                // Each pharmacist addition detail becomes its own editor item.
                foreach (ARDetailDataContract detail in updateWorkOrderInformation.PharmacistAdditionDetails)
                {
                    WorkOrderEditorItemBaseViewModel workOrderItem = new WorkOrderEditorARDetailItemViewModel(detail);

                    AddRxDataEntryTaskItemAndRefreshWorkPatients(workOrderItem);
                }
            }

            if (_additionalData.PreselectedPrescriptions != null)
            {
                foreach (PrescriptionServiceDataContract preselectedPrescription in _additionalData.PreselectedPrescriptions)
                {
                    if (preselectedPrescription.PrescriptionSpecific != null)
                    {
                        // Skips a prescription whose identifier already matches an existing item,
                        // so a prescription that is both on the order and preselected is added
                        // only once.
                        if (!RxDataEntryTaskItems.Where(ti => ti.PrescriptionIdentifier != null).Any(ti => ti.PrescriptionIdentifier.Value == preselectedPrescription.PrescriptionSpecific.PrescriptionIdentifier))
                        {
                            WorkOrderEditorItemBaseViewModel workOrderItem = new WorkOrderEditorRxDataEntryItemViewModel(preselectedPrescription, _additionalData.Patient)
                            {
                                IsValid = IsValidPrescriptionForOrder(preselectedPrescription, updateWorkOrderInformation?.ActiveWorkOrderPrescriptionUniqueIds)
                            };

                            AddRxDataEntryTaskItemAndRefreshWorkPatients(workOrderItem);
                        }
                    }
                }

                // Raised once after the loop, so the editor re-reads the invalid-item state after
                // the new items have been added.
                RaisePropertyChanged(() => AnyInvalidRxDataEntryTaskItems);
            }

            // Reached only when the steps above do not throw, and this is the only place the load
            // path clears IsLoading.
            IsLoading = false;
        }

        private void ValidateStartUpdateDirectPatientWorkflow()
        {
            // Acts only when the selected responsible is a patient and the opener supplied a
            // parent view model.
            if (SelectedWorkOrderResponsible?.Patient != null)
            {
                if (_additionalData?.ParentViewModel != null)
                {
                    PatientAdditionalParametersDataContract patientAdditionalParameters = GetPatientAdditionalParametersForUpdate(out bool isRelevantUpdateDetails);

                    // The parent is only asked to start the patient workflow when the out flag
                    // says the update details are relevant.
                    if (isRelevantUpdateDetails)
                    {
                        StartConsultationPatientFileDataContract consultationPatient = new StartConsultationPatientFileDataContract()
                        {
                            PatientUniqueId = SelectedWorkOrderResponsible.Patient.UniqueId,
                            PatientAdditionalParameters = patientAdditionalParameters
                        };

                        _additionalData.ParentViewModel.UnlockResponsibleAndStartPatientWfIfNeeded(consultationPatient);
                    }
                }
            }
        }

        /// <summary>
        /// Lets base-class changes re-evaluate Save; Cancel is not refreshed here because it
        /// depends only on IsSaving.
        /// </summary>
        protected override void RaiseCanExecuteChanged()
        {
            SaveCommand.RaiseCanExecuteChanged();
        }
    }
}
