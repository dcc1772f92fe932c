/*
 * Runs the popup that moves selected AR details of a patient to another of that patient's open
 * work orders. The popup opens when a ribbon show event of the MoveToAnotherWorkOrder type arrives
 * carrying data and a response callback. It then fetches the patient's open work orders, excluding
 * the current one, into the child selection view model. Save sends a move request and, when the
 * controller answers, passes the result to the opener. Cancel, or the application becoming
 * inactive, sends a cancelled response instead. Both paths close the popup through ClosePopup,
 * which publishes the hide event and resets all per-popup state for the next opening.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class MoveToAnotherWorkOrderViewModel : ContainerViewModel, IOpenWorkOrderSelectViewModelParent
    {
        #region Fields

        /// <summary>
        /// Set by the show event and cleared by InitializeData, so it is null whenever no popup is
        /// open.
        /// </summary>
        private MoveToAnotherWorkOrderAdditionalData _additionalData;
        /// <summary>
        /// Cleared on close so a later close or cancel can never answer an earlier opener.
        /// </summary>
        private Action<SmartPopupResponse<EmptyDataContract>> _responseCallback;
        private readonly Lazy<ITransactionController> _transactionController;

        /// <summary>
        /// Created through the view-model factory with this instance injected as its "parent", so
        /// the selection view model can call OnSelectedOpenWorkOrderChanged back.
        /// </summary>
        private readonly Lazy<IOpenWorkOrderSelectViewModel> _openWorkOrderSelectViewModel;
        #endregion
        #region Properties

        protected ITransactionController TransactionController
        {
            get
            {
                return _transactionController.Value;
            }
        }

        public IOpenWorkOrderSelectViewModel OpenWorkOrderSelectViewModel
        {
            get
            {
                return _openWorkOrderSelectViewModel.Value;
            }
        }
        #endregion

        #region Construction
        public MoveToAnotherWorkOrderViewModel(Func<ITransactionController> transactionControllerFactory)
            : base(typeof (MoveToAnotherWorkOrderViewModel).Name)
        {
            _transactionController = new Lazy<ITransactionController>(transactionControllerFactory); 
            _openWorkOrderSelectViewModel = GetViewModelFactory<IOpenWorkOrderSelectViewModel>(true, new ParameterOverride("parent", this));

            SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);
            // InitializeData calls ClearData on the child, which forces the lazy child to be
            // created here; it must come after the commands and the lazy fields are assigned.
            InitializeData();

            // Going inactive behaves like Cancel; with no popup open the callback is null, so only
            // the close and reset run.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
                                                                           {
                                                                               if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.MoveToAnotherWorkOrder)
                                                                               {
                                                                                   // Only the typed event carries the data and
                                                                                   // callback; a plain show event of this type is
                                                                                   // ignored and nothing loads.
                                                                                   var evt = e as ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback
                                                                                                           <MoveToAnotherWorkOrderAdditionalData, EmptyDataContract>;
                                                                                   if (evt != null)
                                                                                   {
                                                                                       _additionalData = evt.AdditionalData;
                                                                                       _responseCallback = evt.ResponseCallback;
                                                                                       // Missing data passes nulls into LoadData, whose
                                                                                       // guard then returns without fetching.
                                                                                       LoadData(_additionalData?.Patient, _additionalData?.CurrentWorkOrder, _additionalData?.ARDetailUniqueIds);
                                                                                   }
                                                                               }
                                                                           });
        }

        #endregion
        #region Busy

        private bool _isLoading;

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                _isLoading = value;
                // Loading also changes progress-bar visibility and whether Save is allowed.
                RaisePropertyChanged(() => IsLoading);
                RaisePropertyChanged(() => IsProgressBarVisible);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isSaving;
        public bool IsSaving
        {
            get
            {
                return _isSaving;
            }
            set
            {
                _isSaving = value;
                RaisePropertyChanged(() => IsSaving);
                RaisePropertyChanged(() => IsProgressBarVisible);
                SaveCommand.RaiseCanExecuteChanged();
                // Cancel is disabled while saving so the opener cannot get a cancelled response
                // for a move that is already under way.
                CancelCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsProgressBarVisible => IsLoading || IsSaving;
        #endregion
        #region Commands

        public DelegateCommand SaveCommand { get; private set; }

        private void SaveCommandExecute()
        {
            // Set before the request so Save and Cancel stay disabled until MoveARDetailsCallback
            // clears the flag.
            IsSaving = true;
            var request = new MoveARDetailsToExistingWorkOrderRequestDataContract()
            {
                ARDetailUniqueIds = _additionalData?.ARDetailUniqueIds,
                DestinationWorkOrderUniqueId = OpenWorkOrderSelectViewModel.SelectedOpenWorkOrderDataContract.UniqueId
            };
            TransactionController.MoveARDetailsToExistingWorkOrder(request, MoveARDetailsCallback);
        }

        private bool SaveCommandCanExecute()
        {
            if (IsProgressBarVisible)
                return false;

            return OpenWorkOrderSelectViewModel.SelectedOpenWorkOrderDataContract != null;
        }

        public DelegateCommand CancelCommand { get; private set; }

        private void CancelCommandExecute()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<EmptyDataContract>());
            ClosePopup();
        }

        private bool CancelCommandCanExecute()
        {
            return !IsSaving;
        }

        private void ClosePopup()
        {
            // Stops any outstanding open-work-order fetch before the state below is reset.
            TransactionController.CancelGetOpenWorkOrders();

            var evt = new ShowShellRibbonMenuSmartPopupEvent()
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.MoveToAnotherWorkOrder,
            };
            EventManager.Publish(evt);
            // Reset after the hide event so the next opening starts with no data, no callback and
            // an empty selection list.
            InitializeData();
        }

        private void InitializeData()
        {
            _additionalData = null;
            _responseCallback = null;
            OpenWorkOrderSelectViewModel.ClearData();
        }

        public void OnSelectedOpenWorkOrderChanged(WorkOrderDataContract workOrder, bool isNewWorkOrder)
        {
            // A selection change can turn Save on or off.
            SaveCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Data
        private void LoadData(PatientDataContract patient, WorkOrderDataContract currentWorkOrder, List<Guid> arDetailUniqueIds)
        {
            // Any missing input leaves the popup empty and IsLoading false.
            if (patient == null || currentWorkOrder == null || arDetailUniqueIds == null)
                return;

            IsLoading = true;

            var request = new GetOpenWorkOrdersRequestDataContract()
            {
                UserAccountGuids = patient.PharmacyLinkProfiles.GetUserAccountGuids(true),
                PatientUniqueId = patient.UniqueId
            };
            // The lambda captures patient and current work order so the callback can filter the
            // result and pass them to the child.
            TransactionController.GetOpenWorkOrders(request, workOrders => GetOpenWorkOrdersCallback(workOrders, patient, currentWorkOrder));
        }

        private void GetOpenWorkOrdersCallback(List<WorkOrderDataContract> workOrders, PatientDataContract patient,  WorkOrderDataContract currentWorkOrder)
        {
            try
            {
                // The current work order is removed by UniqueId, so the user can only choose a
                // different one; a null list leaves the child cleared.
                if (workOrders != null)
                    OpenWorkOrderSelectViewModel.LoadData(patient, workOrders.Where(wo => wo.UniqueId != currentWorkOrder.UniqueId), currentWorkOrder, true);

            }
            finally
            {
                // Cleared in finally so a failure while filling the child still re-enables Save.
                IsLoading = false;
            }
        }

        private void MoveARDetailsCallback(EmptyDataContract emptyDataContract)
        {
            try
            {
                // The opener receives the controller's result before the popup closes and resets
                // the callback.
                _responseCallback?.Invoke(emptyDataContract);
                ClosePopup();
            }
            finally
            {
                // In finally so a failure in the opener's callback or in closing does not leave
                // Save and Cancel disabled.
                IsSaving = false;
            }
        }
        #endregion
    }
}
