using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using Infrastructure.Common.Enums;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Microsoft.Practices.Prism.Commands;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription.QC;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.TorsaTro.Container.Event;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;
using Unity;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// What the Rx workflows ask of the screen (a DUR check, a price code, a total price, a DIS
    /// location), the DIS panes the screen holds (status changes, indications, import options)
    /// and the transfer's update and delete.
    /// </summary>
    public partial class PrescriptionViewModel
    {
        #region Workflow requests

        /// <summary>The consult Rx workflow the screen shows, once it has asked for something.</summary>
        private IWorkflowDataContext _consultPrescriptionContext;

        /// <summary>The workflow questions and requests that the Rx screen answers.</summary>
        private void SubscribeRxScreenRequests(IWorkflowMessageManager workflowMessageManager)
        {
            workflowMessageManager.RegisterUiMessageBoxViewModelFactory(new[] { "Prescription.AskTotalPriceRequest" }, AskTotalPrice);
            workflowMessageManager.RegisterUiMessageBoxViewModelFactory(new[] { "Prescription.WorkflowMessage.AddToWorkOrderRequest" }, AskWorkOrder);
            _consultPrescriptionWorkflowProxy.OnInitializeRequestData.Event += OnConsultPrescriptionRequestData;
            _consultPrescriptionWorkflowProxy.OnComplete.Event += (sender, e) =>
            {
                _consultPrescriptionContext = null;
                RefreshSaveCancel();
            };
        }

        /// <summary>
        /// The Rx workflow asks for a DUR check of the Rx or for its price code: the Rx on screen is
        /// handed to the proxy, which answers the request.
        /// </summary>
        private bool AnswerPrescriptionCheckRequest(InitializeRequestDataEventArgs e)
        {
            var proxy = CurrentPrescriptionWorkflowProxy;
            if (proxy == null)
            {
                return false;
            }

            if (e.RequestName == proxy.CheckDurRequest())
            {
                var prescriptionService = RebuildPrescriptionServiceBeforeSave();
                if (prescriptionService != null)
                {
                    proxy.CheckDur(e.WorkflowDataContext, prescriptionService);
                }
                return true;
            }

            if (e.RequestName == proxy.EvaluatePriceCodeRequest())
            {
                var prescriptionService = RebuildPrescriptionServiceBeforeSave();
                if (prescriptionService != null)
                {
                    e.WorkflowDataContext.TryAddRequestData(e.RequestName, prescriptionService);
                    proxy.EvaluatePriceCode(e.WorkflowDataContext);
                }
                return true;
            }

            if (e.RequestName == proxy.PutPriceCodeRequest())
            {
                e.WorkflowDataContext.TryAddRequestData(e.RequestName, DetailPricingPriceCode);
                proxy.PutPriceCode(e.WorkflowDataContext);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The Rx workflow asks for the total price: its question shows as its message box and the
        /// price entry popup opens; the price entered (or the cancel) answers the question.
        /// </summary>
        private UIMessageBoxViewModel AskTotalPrice(IWorkflowDataContext workflowDataContext, string requestName, WorkflowNotification workflowNotification)
        {
            var messageBox = MessageHelper.Convert(workflowDataContext, requestName, null, null, workflowNotification);
            ShowShellRibbonMenuSmartPopupEvent showEnterPriceEvent = new ShowShellRibbonMenuSmartPopupEventWithResponseCallback<decimal?>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrescriptionEnterPrice,
                ResponseCallback = response => AnswerQuestion(messageBox, workflowDataContext, requestName, new WorkflowMessage
                {
                    MessageTypeResponse = response.IsCancelled ? WorkflowMessageTypeResponse.Cancel : WorkflowMessageTypeResponse.Ok,
                    InputMessageText = response.IsCancelled ? null : response.Value?.ToString(CultureInfo.InvariantCulture)
                })
            };
            EventManager.Publish(showEnterPriceEvent);
            return messageBox;
        }

        /// <summary>
        /// The Rx workflow asks to which work order the Rx goes: its question shows as its message
        /// box, the patient's open work orders are read and the work order selection popup opens;
        /// its answer (the order chosen, a new one, or cancel) answers the question.
        /// </summary>
        private UIMessageBoxViewModel AskWorkOrder(IWorkflowDataContext workflowDataContext, string requestName, WorkflowNotification workflowNotification)
        {
            var messageBox = MessageHelper.Convert(workflowDataContext, requestName, null, null, workflowNotification);
            var workOrderMessage = workflowDataContext.GetNotificationObjectOrRequestData(requestName, workflowNotification) as WorkOrderWorkflowMessage;
            var patientUniqueId = workOrderMessage?.Patient?.UniqueId ?? ActivePatientUniqueId;
            Task.Factory.StartNew(() => _prescriptionControllerFactory.Value.GetOpenWorkOrders(new GetOpenWorkOrdersRequestDataContract { PatientUniqueId = patientUniqueId }))
                .ContinueWith(t => Dispatcher.RunInUiThread(() =>
                {
                    ShowShellRibbonMenuSmartPopupEvent showWorkOrderSelectEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<WorkOrderSelectAdditionalData, WorkOrderDataContract>
                    {
                        Show = true,
                        SmartPopupType = ShellRibbonMenuSmartPopupType.WorkOrderSelect,
                        AdditionalData = new WorkOrderSelectAdditionalData { WorkOrders = t.Result },
                        ResponseCallback = response => AnswerQuestion(messageBox, workflowDataContext, requestName, new WorkflowMessage
                        {
                            MessageTypeResponse = response.IsCancelled ? WorkflowMessageTypeResponse.Cancel : response.Value != null ? WorkflowMessageTypeResponse.Yes : WorkflowMessageTypeResponse.No,
                            MessageTypeListResponse = response.IsCancelled || response.Value == null ? null : new List<Guid> { response.Value.UniqueId },
                            InputMessageText = response.IsCancelled || response.Value == null ? null : response.Value.UniqueId.ToString()
                        })
                    };
                    EventManager.Publish(showWorkOrderSelectEvent);
                }, DispatcherPriority.Normal), TaskContinuationOptions.OnlyOnRanToCompletion);
            return messageBox;
        }

        /// <summary>
        /// A popup's answer goes back as its question's message box would send it: through the
        /// notification when there is one, else as the request's data; then the box is done.
        /// </summary>
        private static void AnswerQuestion(UIMessageBoxViewModel messageBox, IWorkflowDataContext workflowDataContext, string requestName, WorkflowMessage answer)
        {
            if (messageBox?.ManageNotification != null)
            {
                messageBox.ManageNotification(answer);
            }
            else
            {
                workflowDataContext.TryAddRequestData(requestName, answer);
                workflowDataContext.SetData(requestName);
            }
            messageBox?.PostExecutionCallBack?.Invoke(messageBox);
        }

        /// <summary>
        /// The consult Rx workflow hands back the details of the DIS location that the dispenses
        /// editor asked for (DisShowLocationDetailRequest): the editor shows them. Its DIS Rx detail
        /// (DisDisplayPrescriptionDetailInformation) loads the dispenses editor and opens it.
        /// </summary>
        private void OnConsultPrescriptionRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            _consultPrescriptionContext = e.WorkflowDataContext;
            RefreshSaveCancel();
            var locationDetails = e.RequestDataContract?.DefaultValue as DisServiceLocationDetailResponseDataContract;
            if (e.RequestName == ConsultPrescriptionWorkflowDefinition.DisShowLocationDetailRequest && locationDetails != null)
            {
                Dispatcher.RunInUiThread(() => PrescriptionDispensesEditorViewModel.LoadLocationDetails(locationDetails), DispatcherPriority.Normal);
            }

            var prescriptionDetail = e.RequestDataContract?.DefaultValue as WorkingWorkflowDataContract<PrescriptionServiceDataContract>;
            if (e.RequestName == ConsultPrescriptionWorkflowDefinition.DisDisplayPrescriptionDetailInformation && prescriptionDetail?.DataContract != null)
            {
                Dispatcher.RunInUiThread(() =>
                {
                    PrescriptionDispensesEditorViewModel.Load(new DisPrescriptionDetailResponseDataContract { Prescription = prescriptionDetail.DataContract });
                    DisDetailInformationIsDispenseEditorVisible = true;
                }, DispatcherPriority.Normal);
            }
        }

        /// <summary>The consult Rx workflow on screen is cancelled with the screen's cancel.</summary>
        private void CancelConsultPrescription()
        {
            if (_consultPrescriptionContext == null)
            {
                return;
            }

            _consultPrescriptionWorkflowProxy.CancelConsultPrescription(_consultPrescriptionContext);
            _consultPrescriptionContext = null;
        }

        #endregion

        #region Transfers

        /// <summary>The transfer out of an Rx already transferred out updates its transfer.</summary>
        private bool UpdateTransfer(PrescriptionServiceDataContract prescriptionService)
        {
            if (!prescriptionService.IsTransferOut() || prescriptionService.PrescriptionSpecific.Transfer == null)
            {
                return false;
            }

            ViewModelFactory.ViewModelContainer.Resolve<IUpdateTransferPrescriptionWorkflowProxy>().UpdateTransfer(CurrentMasterIdentifier, new WorkflowUpdateTransferPrescriptionContextDataContract
            {
                PrescriptionIdentifier = prescriptionService.PrescriptionSpecific.PrescriptionIdentifier,
                PrescriptionUniqueId = prescriptionService.PrescriptionSpecific.UniqueId,
                PrescriptionServiceUniqueId = prescriptionService.PrescriptionServiceSpecific.UniqueId,
                PrescriptionRxNumber = (long)prescriptionService.PrescriptionSpecific.RxNumber,
                PrescriptionTxNumber = (long)prescriptionService.PrescriptionServiceSpecific.TxNumber,
                TransferUniqueId = prescriptionService.PrescriptionSpecific.Transfer.UniqueId
            });
            return true;
        }

        #endregion

        #region External communication

        /// <summary>The eRARs of the Rx, shown in its external communication tab.</summary>
        public ObservableConcurrentCollection<ITorsaTroErarPrescriptionViewModel> ExternalCommunicationModuleERarErarPrescriptions
        {
            get { return _externalCommunicationModuleERarErarPrescriptions; }
        }

        /// <summary>
        /// The eRARs of the loaded Rx are listed; a refreshed response of one of them lists them
        /// again.
        /// </summary>
        private void LoadERarPrescriptions()
        {
            ClearChildViewModels(_externalCommunicationModuleERarErarPrescriptions);
            if (_currentPrescriptionDataContext == null)
            {
                return;
            }

            _torsaTroControllerLazy.Value.ListERarByPrescription(new[] { DetailOriginalRxUniqueId }, false, response => Dispatcher.RunInUiThread(() =>
            {
                ClearChildViewModels(_externalCommunicationModuleERarErarPrescriptions);
                foreach (var header in response?.ListErarPrescription ?? new List<TorsaTroERarPrescriptionHeaderResponseDataContract>())
                {
                    var erarPrescription = GetViewModelFactory<ITorsaTroErarPrescriptionViewModel>().Value;
                    Subscribe<TorsaTroViewModelEvent.RefreshResponseEvent>(erarPrescription, e => LoadERarPrescriptions());
                    erarPrescription.SetTorsaTroErarPrescriptionData(header);
                    _externalCommunicationModuleERarErarPrescriptions.Add(erarPrescription);
                }
            }, DispatcherPriority.Normal));
        }

        #endregion

        #region Stakeholders

        private PrescriptionServiceSignatureDataContract _otherStakeholdersSelectedStakeholder;
        private bool _isOtherStakeholdersEditorOpen;

        /// <summary>
        /// The editor of the stakeholder chosen in the Rx's stakeholders; its save puts the
        /// signature back among them, its save or cancel closes it.
        /// </summary>
        public IPrescriptionStakeHolderEditorViewModel PrescriptionStakeHolderEditorViewModel
        {
            get
            {
                if (!_prescriptionStakeHolderEditorViewModelLazy.IsValueCreated)
                {
                    Subscribe<StakeHoldersEditorViewModelEvent.CancelEvent>(_prescriptionStakeHolderEditorViewModelLazy.Value, e => IsOtherStakeholdersEditorOpen = false);
                    Subscribe<StakeHoldersEditorViewModelEvent.UpdateBindingEvent>(_prescriptionStakeHolderEditorViewModelLazy.Value, e =>
                    {
                        OtherStakeholdersStakeholders = (OtherStakeholdersStakeholders ?? new PrescriptionServiceSignatureDataContract[0])
                            .Select(s => ReferenceEquals(s, _otherStakeholdersSelectedStakeholder) ? e.Argument : s).ToArray();
                        IsOtherStakeholdersEditorOpen = false;
                    });
                }
                return _prescriptionStakeHolderEditorViewModelLazy.Value;
            }
        }

        /// <summary>The stakeholder chosen in the Rx's stakeholders opens in the editor.</summary>
        public PrescriptionServiceSignatureDataContract OtherStakeholdersSelectedStakeholder
        {
            get { return _otherStakeholdersSelectedStakeholder; }
            set
            {
                _otherStakeholdersSelectedStakeholder = value;
                RaisePropertyChanged("OtherStakeholdersSelectedStakeholder");
                if (value != null)
                {
                    PrescriptionStakeHolderEditorViewModel.SetCurrentPrescriptionServiceSignature(value);
                    IsOtherStakeholdersEditorOpen = true;
                }
            }
        }

        /// <summary>Whether the stakeholder editor is open.</summary>
        public bool IsOtherStakeholdersEditorOpen
        {
            get { return _isOtherStakeholdersEditorOpen; }
            set
            {
                if (_isOtherStakeholdersEditorOpen == value)
                {
                    return;
                }
                _isOtherStakeholdersEditorOpen = value;
                RaisePropertyChanged("IsOtherStakeholdersEditorOpen");
            }
        }

        #endregion

        #region DIS panes

        /// <summary>The Rx whose import options are open.</summary>
        private PrescriptionServiceDataContract _disImportOptionsPrescriptionService;

        /// <summary>The status change (stop) of the Rx detail's identification, in its discontinuation popup.</summary>
        public IPrescriptionStatusChangeViewModel DetailIdentificationPrescriptionStatusChangeViewModel
        {
            get
            {
                if (!_detailIdentificationPrescriptionStatusChangeViewModelLazy.IsValueCreated)
                {
                    Subscribe<PrescriptionStatusChangeViewModelEvent.CloseDiscontinuationEvent>(_detailIdentificationPrescriptionStatusChangeViewModelLazy.Value, e =>
                    {
                        DetailIdentificationShowDiscontinuationReason = false;
                        StopPrescriptions(e);
                    });
                }
                return _detailIdentificationPrescriptionStatusChangeViewModelLazy.Value;
            }
        }

        /// <summary>The status change of the DIS detail's Rx, in its change-status popup.</summary>
        public IPrescriptionStatusChangeViewModel DisPrescriptionStatusChangeViewModel
        {
            get
            {
                if (!_disPrescriptionStatusChangeViewModelLazy.IsValueCreated)
                {
                    Subscribe<PrescriptionStatusChangeViewModelEvent.CloseDiscontinuationEvent>(_disPrescriptionStatusChangeViewModelLazy.Value, e =>
                    {
                        IsDisDetailInformationChangeRxStatusOpen = false;
                        StopPrescriptions(e);
                    });
                }
                return _disPrescriptionStatusChangeViewModelLazy.Value;
            }
        }

        /// <summary>Whether the DIS detail's change-status popup is open.</summary>
        public bool IsDisDetailInformationChangeRxStatusOpen
        {
            get { return _isDisDetailInformationChangeRxStatusOpen; }
            set
            {
                if (_isDisDetailInformationChangeRxStatusOpen == value)
                {
                    return;
                }
                _isDisDetailInformationChangeRxStatusOpen = value;
                RaisePropertyChanged("IsDisDetailInformationChangeRxStatusOpen");
            }
        }

        private bool _isDisDetailInformationChangeRxStatusOpen;

        /// <summary>The DIS detail's change-status button opens the status change of its Rx.</summary>
        public DelegateCommand DisDetailInformationChangeRxStatusCommand
        {
            get
            {
                return _disDetailInformationChangeRxStatusCommand ?? (_disDetailInformationChangeRxStatusCommand = new DelegateCommand(() =>
                {
                    DisPrescriptionStatusChangeViewModel.InitializePrescriptionStatusChangeData(DisplayModeEnum.Normal);
                    IsDisDetailInformationChangeRxStatusOpen = true;
                }));
            }
        }

        private DelegateCommand _disDetailInformationChangeRxStatusCommand;

        /// <summary>A stopped Rx asks for its discontinuation reason.</summary>
        private void OpenDetailIdentificationDiscontinuationReason()
        {
            DetailIdentificationPrescriptionStatusChangeViewModel.InitializePrescriptionStatusChangeData(DisplayModeEnum.ExcludeSuspend);
            DetailIdentificationShowDiscontinuationReason = true;
        }

        /// <summary>The indications of the Rx's DIS summary; the editor hands its indications back before a save.</summary>
        public IPrescriptionIndicationViewModel DisDetailDisDetailsPrescriptionIndication
        {
            get
            {
                if (!_disDetailDisDetailsPrescriptionIndicationLazy.IsValueCreated)
                {
                    Subscribe<PrescriptionIndicationEvent.UpdatePrescriptionDataContextEvent>(_disDetailDisDetailsPrescriptionIndicationLazy.Value, e => DisDetailDisSummaryPrescriptionIndications = e.Argument);
                }
                return _disDetailDisDetailsPrescriptionIndicationLazy.Value;
            }
        }

        /// <summary>
        /// The DIS Rx on screen opens its import options, when no Rx is checked for the import; the
        /// option chosen imports it.
        /// </summary>
        private void ShowDisImportOptions()
        {
            var prescriptionService = _currentPrescriptionDataContext == null ? null : RebuildPrescriptionServiceBeforeSave();
            if (prescriptionService == null)
            {
                return;
            }

            if (DisDetailInformationPrescriptionDisImportOption == null)
            {
                var importOptions = GetViewModelFactory<IPrescriptionDisImportOptionsViewModel>().Value;
                Subscribe<PrescriptionDisImportOptionsEvent.ImportOptionSelectionEvent>(importOptions, OnDisImportOptionSelection);
                IpDisDetailInformationPrescriptionDisImportOption = importOptions;
            }

            _disImportOptionsPrescriptionService = prescriptionService;
            DisDetailInformationPrescriptionDisImportOption.SetPrescriptionDisImportOptionsData(prescriptionService, this);
            DisDetailInformationIsShowImportOption = true;
        }

        /// <summary>The import options close; unless cancelled, the Rx is imported.</summary>
        private void OnDisImportOptionSelection(PrescriptionDisImportOptionsEvent.ImportOptionSelectionEvent e)
        {
            DisDetailInformationIsShowImportOption = false;
            if (e.Argument != PrescriptionDisImportOptionsEvent.ImportOptionselection.Cancel && _disImportOptionsPrescriptionService != null)
            {
                _batchImportPrescriptionWorkflowProxy.Create(CurrentMasterIdentifier, new List<CopyPrescriptionDataContract>
                {
                    new CopyPrescriptionDataContract { PatientUniqueId = ActivePatientUniqueId, ImportedService = _disImportOptionsPrescriptionService }
                });
            }
            _disImportOptionsPrescriptionService = null;
        }

        #endregion
    }
}
