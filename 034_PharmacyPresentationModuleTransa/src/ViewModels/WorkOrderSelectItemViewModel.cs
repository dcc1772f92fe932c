using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    /// <summary>
    /// Popup that picks the task item of a work order a new document goes to: one of the work
    /// order's data-entry tasks, or the new task item itself (whose unique id is empty).
    /// </summary>
    public class WorkOrderSelectItemViewModel : ContainerViewModel
    {
        #region Fields

        private readonly Lazy<ITransactionController> _transactionController;
        private WorkOrderSelectItemAdditionalData _additionalData;
        private Action<SmartPopupResponse<TaskItemDataContract>> _responseCallback;
        private TaskItemDataContract _selectedTaskItem;
        private bool _isLoading;

        #endregion

        #region Construction

        public WorkOrderSelectItemViewModel(Func<ITransactionController> transactionControllerFactory)
            : base(typeof(WorkOrderSelectItemViewModel).Name)
        {
            _transactionController = new Lazy<ITransactionController>(transactionControllerFactory);
            TaskItems = new ObservableCollection<TaskItemDataContract>();
            SelectItemCommand = new DelegateCommand(SelectItemCommandExecute, () => SelectedTaskItem != null && !IsLoading);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.WorkOrderSelectItem)
                {
                    var evt = e as ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<WorkOrderSelectItemAdditionalData, TaskItemDataContract>;
                    if (evt != null)
                    {
                        _additionalData = evt.AdditionalData;
                        _responseCallback = evt.ResponseCallback;
                        LoadData();
                    }
                }
            });
        }

        #endregion

        #region Properties

        private ITransactionController TransactionController
        {
            get { return _transactionController.Value; }
        }

        public ObservableCollection<TaskItemDataContract> TaskItems { get; private set; }

        public TaskItemDataContract SelectedTaskItem
        {
            get { return _selectedTaskItem; }
            set
            {
                _selectedTaskItem = value;
                RaisePropertyChanged(() => SelectedTaskItem);
                RaisePropertyChanged(() => IsOneTaskItemRequiredWarningVisible);
                SelectItemCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            private set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
                SelectItemCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// A task item must be chosen before the popup can answer (OneTaskItemRequiredWarning).
        /// </summary>
        public bool IsOneTaskItemRequiredWarningVisible
        {
            get { return !IsLoading && SelectedTaskItem == null; }
        }

        #endregion

        #region Commands

        public DelegateCommand SelectItemCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        private void SelectItemCommandExecute()
        {
            _responseCallback?.Invoke(SelectedTaskItem);
            ClosePopup();
        }

        private void CancelCommandExecute()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<TaskItemDataContract>());
            ClosePopup();
        }

        #endregion

        #region Methods

        private void LoadData()
        {
            TaskItems.Clear();
            SelectedTaskItem = null;
            if (_additionalData?.WorkOrder == null)
            {
                return;
            }

            IsLoading = true;
            TransactionController.GetRxDataEntryTasksByWorkOrder(_additionalData.WorkOrder.UniqueId, LoadDataCallback);
        }

        private void LoadDataCallback(List<TaskItemDataContract> taskItems)
        {
            TaskItems.Clear();
            if (taskItems != null)
            {
                taskItems.ForEach(TaskItems.Add);
            }
            if (_additionalData?.NewTaskItem != null)
            {
                TaskItems.Add(_additionalData.NewTaskItem);
            }
            IsLoading = false;
            RaisePropertyChanged(() => IsOneTaskItemRequiredWarningVisible);
        }

        private void ClosePopup()
        {
            TransactionController.CancelGetRxDataEntryTasksByWorkOrder();
            _additionalData = null;
            _responseCallback = null;
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderSelectItem
            });
        }

        #endregion
    }
}
