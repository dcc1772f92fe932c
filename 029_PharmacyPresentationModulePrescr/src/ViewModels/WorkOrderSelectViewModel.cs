using System;
using System.Collections.Generic;
using System.Reflection;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Prescription.Model;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Popup for choosing an open work order or starting a new one; the caller's callback receives
    /// the chosen order, or a cancelled response.
    /// </summary>
    public class WorkOrderSelectViewModel : ContainerViewModel, IOpenWorkOrderSelectViewModelParent
    {
        private WorkOrderSelectAdditionalData _additionalData;
        private Action<SmartPopupResponse<WorkOrderDataContract>> _responseCallback;
        private readonly Lazy<IOpenWorkOrderSelectViewModel> _openWorkOrderSelectViewModel;
        private bool isNewWorkOrder;

        public IOpenWorkOrderSelectViewModel OpenWorkOrderSelectViewModel => _openWorkOrderSelectViewModel.Value;

        public WorkOrderSelectViewModel()
            : base(typeof(WorkOrderSelectViewModel).Name)
        {
            // The child receives this instance as "parent" so it can report selection changes back
            // through OnSelectedOpenWorkOrderChanged.
            _openWorkOrderSelectViewModel = GetViewModelFactory<IOpenWorkOrderSelectViewModel>(true, new ParameterOverride("parent", this));
            OkCommand = new DelegateCommand(OkCommandExecute, OkCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);
            // Runs after the commands exist because IsNewWorkOrder raises
            // OkCommand.RaiseCanExecuteChanged, which would fail on a null command.
            InitializeData();
            // Going inactive cancels, so a pending callback is always answered and the popup state
            // is reset.
            base.EventManager.Subscribe<ApplicationInactiveEvent>(delegate
            {
                CancelCommandExecute();
            });
            base.EventManager.Subscribe(delegate (ShowShellRibbonMenuSmartPopupEvent e)
            {
                // Only a show event of this popup type that carries data and a callback is
                // handled; a plain show event leaves the list empty.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.WorkOrderSelect && e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<WorkOrderSelectAdditionalData, WorkOrderDataContract> showShellRibbonMenuSmartPopupEventWithDataAndResponseCallback)
                {
                    _additionalData = showShellRibbonMenuSmartPopupEventWithDataAndResponseCallback.AdditionalData;
                    _responseCallback = showShellRibbonMenuSmartPopupEventWithDataAndResponseCallback.ResponseCallback;
                    LoadData(_additionalData?.WorkOrders);
                }
            });
        }

        public DelegateCommand OkCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        private void OkCommandExecute()
        {
            // With IsNewWorkOrder true the selection was cleared, so the callback receives no
            // selected order in that case.
            _responseCallback?.Invoke(OpenWorkOrderSelectViewModel.SelectedOpenWorkOrderDataContract);
            ClosePopup();
        }

        private bool OkCommandCanExecute()
        {
            return IsNewWorkOrder || OpenWorkOrderSelectViewModel.SelectedOpenWorkOrderDataContract != null;
        }

        private void CancelCommandExecute()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<WorkOrderDataContract>());
            ClosePopup();
        }

        private void ClosePopup()
        {
            ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderSelect
            };
            base.EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
            // Resetting after every close drops the callback, so a second OK or cancel invokes
            // nothing.
            InitializeData();
        }

        private void InitializeData()
        {
            _additionalData = null;
            _responseCallback = null;
            IsNewWorkOrder = true;
            OpenWorkOrderSelectViewModel.ClearData();
        }

        public void OnSelectedOpenWorkOrderChanged(WorkOrderDataContract workOrder, bool isNewWorkOrder)
        {
            OkCommand.RaiseCanExecuteChanged();
        }

        public bool IsNewWorkOrder
        {
            get
            {
                return isNewWorkOrder;
            }
            set
            {
                isNewWorkOrder = value;
                if (isNewWorkOrder)
                {
                    // Switching to a new order clears any list selection so the two choices never
                    // coexist.
                    OpenWorkOrderSelectViewModel.ClearSelection();
                }
                else
                {
                    // Switching back to existing orders preselects the only entry when exactly one
                    // is listed.
                    OpenWorkOrderSelectViewModel.SelectFirstIfOnlyOne();
                }

                RaisePropertyChanged(() => IsNewWorkOrder);
                OkCommand.RaiseCanExecuteChanged();
            }
        }

        private void LoadData(List<WorkOrderDataContract> workOrders)
        {
            // A null list is ignored, leaving the cleared child as it is.
            if (workOrders != null)
            {
                OpenWorkOrderSelectViewModel.LoadData(null, workOrders, null, false);
            }
        }
    }
}
