/*
 * Drives a popup that refunds one work order. A show-popup event of the refund type loads the work
 * order, and its refundable AR details are fetched asynchronously and summed into tax and total
 * amounts. Refund sends a request tagged with a fresh refund session id and starts a 30-second
 * timer. A RefundSessionEvent carrying that id, or the timer if it elapses first, ends processing
 * and opens a result popup; both are handled on the UI thread through the dispatcher. Closing the
 * result popup publishes a work-order status refresh and closes the refund popup, which clears all
 * state and cancels any pending detail fetch; application inactivity closes it as well.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows.Threading;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using RefundWorkOrderViewModelResources = Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.RefundWorkOrderViewModel;
using Timer = System.Timers.Timer;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class RefundWorkOrderViewModel : ContainerViewModel
    {
        /// <summary>
        /// Bounds how long a refund waits for its session notification.
        /// </summary>
        private readonly Timer _processingTimer;
        /// <summary>
        /// The controller is created on first use of TransactionController, not during
        /// construction.
        /// </summary>
        private readonly Lazy<ITransactionController> _transactionController;
        /// <summary>
        /// The pending refund request, whose RefundSessionId is matched against notifications; it
        /// is null when no refund is awaited, that is, after a timeout or Clear.
        /// </summary>
        private RefundWorkOrderRequestDataContract _refundWorkOrderRequest;
        private WorkOrderDataContract _workOrder;

        private bool _isLoading;
        private bool _isProcessing;
        private string _reason;
        private ObservableCollection<ARDetailBaseViewModel> _arDetails;
        private decimal _federalTaxAmount;
        private decimal _provincialTaxAmount;
        private decimal _totalAmount;
        private bool _isRefundSessionResultPopupOpen;
        private string _refundSessionResultHeader;
        private string _refundSessionResultText;

        protected ITransactionController TransactionController
        {
            get { return _transactionController.Value; }
        }

        public RefundWorkOrderViewModel(Func<ITransactionController> transactionControllerFactory) : base(typeof(RefundWorkOrderViewModel).Name)
        {
            _transactionController = new Lazy<ITransactionController>(transactionControllerFactory);
            // The timer starts disabled and is started only by RefundCommandExecute; its 30000 ms
            // interval is 30 seconds.
            _processingTimer = new Timer();
            _processingTimer.Enabled = false;
            _processingTimer.Interval = 30000;
            _processingTimer.Elapsed += OnProcessingTimerElapsed;
            
            ARDetails = new ObservableCollection<ARDetailBaseViewModel>();
            
            RefundCommand = new DelegateCommand(RefundCommandExecute, RefundCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);
            CloseRefundSessionResultPopupCommand = new DelegateCommand(CloseRefundSessionResultPopupCommandExecute);
            
            // Application inactivity runs the cancel path directly, bypassing
            // CancelCommandCanExecute, so the popup is closed and cleared even while a refund is
            // processing.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => { CancelCommandExecute(); });
            EventManager.Subscribe<RefundSessionEvent>(e => { OnRefundSessionEvent(e); });
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.RefundWorkOrder)
                {
                    // The work order comes from the event's AdditionalData only when the event is
                    // the variant carrying a WorkOrderDataContract.
                    var workOrder = (e as ShowShellRibbonMenuSmartPopupEventWithData<WorkOrderDataContract>)?.AdditionalData;
                    LoadData(workOrder);
                }
            });
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                // Both flags, this one and IsProcessing, feed the can-execute of both commands, so
                // each set re-evaluates them.
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
                RaiseCanExecuteChanged();
            }
        }

        public bool IsProcessing
        {
            get { return _isProcessing; }
            set
            {
                _isProcessing = value;
                RaisePropertyChanged(() => IsProcessing);
                RaiseCanExecuteChanged();
            }
        }

        public string Reason
        {
            get { return _reason; }
            set
            {
                _reason = value;
                RaisePropertyChanged(() => Reason);
                // Only Refund depends on the reason, so only its can-execute is refreshed.
                RefundCommand.RaiseCanExecuteChanged();
            }
        }

        public ObservableCollection<ARDetailBaseViewModel> ARDetails
        {
            get { return _arDetails; }
            set
            {
                _arDetails = value;
                RaisePropertyChanged(() => ARDetails);
            }
        }

        public decimal FederalTaxAmount
        {
            get { return _federalTaxAmount; }
            set
            {
                _federalTaxAmount = value;
                RaisePropertyChanged(() => FederalTaxAmount);
            }
        }

        public decimal ProvincialTaxAmount
        {
            get { return _provincialTaxAmount; }
            set
            {
                _provincialTaxAmount = value;
                RaisePropertyChanged(() => ProvincialTaxAmount);
            }
        }

        public decimal TotalAmount
        {
            get { return _totalAmount; }
            set
            {
                _totalAmount = value;
                RaisePropertyChanged(() => TotalAmount);
            }
        }

        public string InformationText
        {
            get
            {
                // A set delivery shipped date selects the shipped text, while a missing work order
                // or unshipped order selects the not-shipped text.
                var result = _workOrder?.DeliveryShippedDate != null
                    ? RefundWorkOrderViewModelResources.ShippedOrderInformationText
                    : RefundWorkOrderViewModelResources.NotShippedOrderInformationText;

                return result;
            }
        }
        
        public bool IsRefundSessionResultPopupOpen
        {
            get { return _isRefundSessionResultPopupOpen; }
            set
            {
                _isRefundSessionResultPopupOpen = value;
                RaisePropertyChanged(() => IsRefundSessionResultPopupOpen);
            }
        }

        public string RefundSessionResultHeader
        {
            get { return _refundSessionResultHeader; }
            set
            {
                _refundSessionResultHeader = value;
                RaisePropertyChanged(() => RefundSessionResultHeader);
            }
        }

        public string RefundSessionResultText
        {
            get { return _refundSessionResultText; }
            set
            {
                _refundSessionResultText = value;
                RaisePropertyChanged(() => RefundSessionResultText);
            }
        }
        
        /// <summary>
        /// Re-evaluates Refund and Cancel together, because both depend on IsProcessing.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            RefundCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
        }
        
        public DelegateCommand RefundCommand { get; set; }
        private void RefundCommandExecute()
        {
            IsProcessing = true;
            RaiseCanExecuteChanged();
            
            // The timer starts before the request goes out, so the 30 seconds cover the whole
            // round trip.
            _processingTimer.Start();
            
            _refundWorkOrderRequest = new RefundWorkOrderRequestDataContract
            {
                WorkOrderUniqueId = _workOrder.UniqueId,
                RefundSessionId = Guid.NewGuid(),
                Reason = Reason
            };
            
            TransactionController.RefundWorkOrder(_refundWorkOrderRequest);
        }
        private bool RefundCommandCanExecute()
        {
            // Refunding needs loading finished, no refund in flight and a non-blank reason; a
            // reason of only spaces keeps it disabled.
            return !IsLoading && !IsProcessing && !string.IsNullOrWhiteSpace(Reason);
        }

        public DelegateCommand CancelCommand { get; set; }
        private void CancelCommandExecute()
        {
            ClosePopup();
        }
        private bool CancelCommandCanExecute()
        {
            // Cancel stays disabled while a refund is processing until the result or the timeout
            // clears IsProcessing.
            return !IsProcessing;
        }
        
        public DelegateCommand CloseRefundSessionResultPopupCommand { get; set; }
        private void CloseRefundSessionResultPopupCommandExecute()
        {
            IsRefundSessionResultPopupOpen = false;
            // The status refresh is published before the popup closes and clears its state.
            EventManager.Publish<RefreshWorkOrderStatusesEvent>(new RefreshWorkOrderStatusesEvent());
            ClosePopup();
        }

        public void LoadData(WorkOrderDataContract workOrderDataContract)
        {
            _workOrder = workOrderDataContract;

            RaisePropertyChanged(() => InformationText);
            
            // An empty Guid skips the detail fetch, and loading simply ends.
            if (_workOrder.UniqueId != Guid.Empty)
            {
                TransactionController.GetWorkOrderRefundableDetails(
                    new GetWorkOrderRefundableDetailsRequestDataContract(_workOrder.UniqueId),
                    GetWorkOrderRefundableDetailsCallback);
            }
            else
            {
                IsLoading = false;
            }
        }
        
        private void GetWorkOrderRefundableDetailsCallback(IEnumerable<ARDetailDataContract> arDetails)
        {
            if (arDetails != null)
            {
                // Details are appended in creation-date order to the current ARDetails, which
                // Clear empties between uses.
                foreach (var arDetail in arDetails.OrderBy(d => d.CreationDate))
                {
                    ARDetails.Add(ViewModelFactory.ViewModelContainer.Resolve<ARDetailBaseViewModel>(ARDetailBaseViewModel.GetParamOverrides(arDetail)));
                }

                // Null tax values are skipped by the nullable Sum: federal taxes of 1.50, null and
                // 2.00 give 3.50.
                FederalTaxAmount = arDetails.Sum(d => d.FederalTax) ?? 0;
                ProvincialTaxAmount = arDetails.Sum(d => d.ProvincialTax) ?? 0;
                TotalAmount = arDetails.Sum(d => d.TotalAmount);
                
                RaiseCanExecuteChanged();
            }
            
            // Loading ends even when no details are returned, and the IsLoading setter refreshes
            // both commands.
            IsLoading = false;
        }
        
        private void OnRefundSessionEvent(RefundSessionEvent refundSessionEvent)
        {
            Dispatcher.LaunchInUiThread(() =>
            {
                var refundSessionNotification = refundSessionEvent?.RefundSessionNotification;
                
                // A notification counts only while a request is pending and its session id
                // matches; after a timeout the request is null, so a late notification is ignored.
                if (refundSessionNotification != null
                    && _refundWorkOrderRequest != null 
                    && _workOrder != null
                    && refundSessionNotification.RefundSessionId == _refundWorkOrderRequest.RefundSessionId)
                {
                    // Stopping the timer keeps the timeout popup from replacing this result.
                    _processingTimer.Stop();
            
                    IsProcessing = false;

                    string header;
                    string text;

                    if (refundSessionNotification.IsSuccess)
                    {
                        header = RefundWorkOrderViewModelResources.RefundSessionResultHeader_Success;
                        
                        // On success the text names the new work order number when one is
                        // supplied, and otherwise names only the refunded order's number.
                        if (refundSessionNotification.NewWorkOrderNum != null)
                        {
                            text = string.Format(
                                RefundWorkOrderViewModelResources.RefundSessionResultText_SuccessWithNewOrderNum, 
                                _workOrder.WorkOrderNum,
                                refundSessionNotification.NewWorkOrderNum);
                        }
                        else
                        {
                            text = string.Format(
                                RefundWorkOrderViewModelResources.RefundSessionResultText_Success, 
                                _workOrder.WorkOrderNum);
                        }
                    }
                    else
                    {
                        // A refused session shows fixed texts with no order numbers.
                        header = RefundWorkOrderViewModelResources.RefundSessionResultHeader_Refused;
                        text = RefundWorkOrderViewModelResources.RefundSessionResultText_Refused;
                    }
                    
                    RefundSessionResultPopup(header, text);
                }
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Raised on a timer thread; the handling is sent to the UI thread through the dispatcher.
        /// </summary>
        private void OnProcessingTimerElapsed(object sender, ElapsedEventArgs e)
        {
            Dispatcher.LaunchInUiThread(() =>
            {
                // A timeout queued after the result has arrived, or after Clear, finds
                // IsProcessing false and does nothing.
                if (!IsProcessing)
                {
                    return;
                }

                // Dropping the request makes any later notification for this session fail the
                // match in OnRefundSessionEvent.
                _refundWorkOrderRequest = null;
                
                _processingTimer.Stop();
                
                IsProcessing = false;
                
                RefundSessionResultPopup(
                    RefundWorkOrderViewModelResources.RefundSessionResultHeader_Timeout, 
                    RefundWorkOrderViewModelResources.RefundSessionResultText_Timeout);
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// The header and text are set before the popup opens, so it never shows stale values.
        /// </summary>
        private void RefundSessionResultPopup(string header, string text)
        {
            RefundSessionResultHeader = header;
            RefundSessionResultText = text;
            IsRefundSessionResultPopupOpen = true;
        }

        /// <summary>
        /// The state is cleared and any pending detail fetch is cancelled before the hide event for
        /// the refund popup is published.
        /// </summary>
        public void ClosePopup()
        {
            Clear();
            
            TransactionController.CancelGetWorkOrderRefundableDetails();
            
            var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.RefundWorkOrder
            };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
        }

        public void Clear()
        {
            // Stopping the timer and dropping the request keeps both a pending timeout and a late
            // notification from acting on the cleared popup.
            _processingTimer.Stop();
            _refundWorkOrderRequest = null;
            _workOrder = null;
            // An empty reason also disables Refund through the Reason setter.
            Reason = string.Empty;
            ARDetails.Clear();
            FederalTaxAmount = 0.0m;
            ProvincialTaxAmount = 0.0m;
            TotalAmount = 0.0m;
            IsProcessing = false;
            RefundSessionResultHeader = string.Empty;
            RefundSessionResultText = string.Empty;
        }
    }
}
