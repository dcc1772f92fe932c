/*
 * Runs the client side of the update-prescription workflow: it starts single or batch workflows,
 * receives the workflow's named requests and messages, and lets the screen answer them.
 * InitializeCore registers a handler for each request name. Each handler hands the request and its
 * IWorkflowDataContext to listeners through RaiseOnInitializeRequestData, and some handlers also
 * raise a state refresh. The public methods go the other way: they store or wrap data on the
 * context under the same request names, call SetData with a name, then refresh. The
 * StartingContext that UpdateService sets on a context later decides what CanSavePrescription and
 * CanCancelPrescription allow.
 */
#region Libraries
using Unity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Infrastructure.Client.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;

using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.Prescription;
#endregion Libraries

namespace Infrastructure.Workflow.Client.Proxy.Prescription
{
    public class UpdatePrescriptionServiceWorkflowProxy : PrescriptionServiceWorkflowProxyBase, IUpdatePrescriptionServiceWorkflowProxy
    {
        #region Field
        /// <summary>
        /// The factory passed to the constructor is not invoked until ApplicationLogger is first
        /// read; after that the same instance is returned every time.
        /// </summary>
        private readonly Lazy<IApplicationLogger> _applicationLogger;
        #endregion Field

        #region Properties
        private IApplicationLogger ApplicationLogger
        {
            get
            {
                return _applicationLogger.Value;
            }
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// The first four factories go to the base class unchanged; only the logger factory is kept
        /// here, wrapped in a Lazy.
        /// </summary>
        public UpdatePrescriptionServiceWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory, Func<IApplicationLogger> applicationLogger)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
            // Lazy<T> built from a Func<T> with no mode argument uses ExecutionAndPublication, so
            // the logger factory runs at most once even if several threads read ApplicationLogger
            // together.
            _applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);
        }
        #endregion Constructors

        #region AddProcessList
        /// <summary>
        /// Every request name registered here must match exactly the string its handler raises and
        /// the strings the public methods pass to SetData and TryGetRequestData. A typo in one
        /// place leaves the request unhandled or its data unread.
        /// </summary>
        public override void InitializeCore()
        {
            // 1
            AddRequest("Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract", RequestPrescriptionDataContract);

            // 2
            AddRequest("Prescription.CreatePrescription.CheckDurRequest", CheckDurRequest);

            // 3
            AddRequest("Prescription.DisplayCounsellingSheetRequest", DisplayMonographRequest);

            // 4
            AddRequest("Prescription.CreatePrescription.EvaluatePriceCodeRequest", EvaluatePriceCodeRequest);

            // 5
            AddRequest("Prescription.CreatePrescription.PutPriceCodeRequest", PutPriceCodeRequest);

            // 6
            AddRequest("Dis.PrintDispenseInformation", PrintDispenseInformation);

            // 7
            AddRequest("Dis.PrintPaperPrescription", PrintPaperPrescription);

            // 8
            AddRequest("Dis.PrintReferenceReport", PrintReferenceReport);

            // 9
            AddRequest("Prescription.UpdatePrescriptionService.InitialRemainingQuantity", InitialRemainingQuantityRequest);

            // 10
            AddRequest("Prescription.UpdatePrescriptionService.ProductPackUniqueIdRequest", ProductPackUniqueIdRequest);

            // Add messages request
            AddMessageRequest("Prescription.UpdatePrescription.WorkflowMessage.DispenseReversalReason");
            AddMessageRequest("Prescription.UpdatePrescription.WorkflowMessage.ReleaseReason");
            AddMessageRequest("Pharmacy.Workflow.DIS.Activities.CreatePrescription.PrescriptionPickup");
            AddMessageRequest("Prescription.UpdatePrescription.WorkflowMessage.DisConfirmModificationOfConvertedRxRequest");
            AddMessageRequest("NoAuthorizationToApply");
            AddMessageRequest("AuthorizationAlreadyApplied");
            AddMessageRequest("Prescription.WorkflowMessage.AskPreparationAdjustmentRequest");
            AddMessageRequest("Prescription.WorkflowMessage.AskSpcPriceAdjustmentRequest");
            AddMessageRequest("AskForSendToAccount");
            AddMessageRequest("Prescription.WorkflowMessage.CannotModifyRxBecauseShippedRequest");
            // As in the refill proxy: shown without the notification that came with it, and the
            // state is refreshed once the listeners have run.
            AddDisplayRequest("Prescription.WorkflowMessage.PreparationAdjustmentRequest", false, true);

            // Add known request completed
            AddCompletedRequest();

            // Add workflow event handler
            AddWorkflowEventHandler();

            // Called last, after every request, message, display and completed-request
            // registration above has been added.
            base.InitializeCore();
        }

        /// <summary>
        /// CanSavePrescription compares a context's WorkflowType with ManageWorkflow.Key and takes
        /// ManageWorkflow.Value as the view state. Update is neither the default nor Read, so it
        /// does not block saving.
        /// </summary>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.UpdatePrescription;
            viewState = ViewState.Update;
        }

        /// <summary>
        /// The three print handlers only forward the request and do not raise a state refresh.
        /// </summary>
        private void PrintDispenseInformation(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Dis.PrintDispenseInformation", requestDataContract, workflowDataContext));
        }

        private void PrintPaperPrescription(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Dis.PrintPaperPrescription", requestDataContract, workflowDataContext));
        }

        private void PrintReferenceReport(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Dis.PrintReferenceReport", requestDataContract, workflowDataContext));
        }

        /// <summary>
        /// Listeners first receive the prescription service data, then the refresh runs, so the
        /// refreshed state sees what they set up.
        /// </summary>
        private void RequestPrescriptionDataContract(WorkflowRequestDataContract requestPrescriptionDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract", requestPrescriptionDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// Forwards only, with no refresh, the same as the product pack handler below.
        /// </summary>
        private void InitialRemainingQuantityRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.UpdatePrescriptionService.InitialRemainingQuantity", requestDataContract, workflowDataContext));
        }

        private void ProductPackUniqueIdRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.UpdatePrescriptionService.ProductPackUniqueIdRequest", requestDataContract, workflowDataContext));
        }

        /// <summary>
        /// Same forward-then-refresh order as the prescription service handler.
        /// </summary>
        private void CheckDurRequest(WorkflowRequestDataContract requestPrescriptionDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.CreatePrescription.CheckDurRequest", requestPrescriptionDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// The state is refreshed before the completion event. transferData stays null when the
        /// instance is null, when its Data is null, or when Data has no "TransferData" key, because
        /// TryGetValue then sets it to null. The blank line does not matter: the TryGetValue call
        /// is still the body of the if. Listeners read the result from DefaultValue of a new
        /// request contract.
        /// </summary>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);

            object transferData = null;
            if (workflowInstanceDataContract != null
                && workflowInstanceDataContract.Data != null)

                workflowInstanceDataContract.Data.TryGetValue("TransferData", out transferData);

            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = transferData }, workflowDataContext, true));
        }

        /// <summary>
        /// The two price code handlers use the same forward-then-refresh order as the DUR handler.
        /// </summary>
        private void EvaluatePriceCodeRequest(WorkflowRequestDataContract requestPrescriptionDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.CreatePrescription.EvaluatePriceCodeRequest", requestPrescriptionDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        private void PutPriceCodeRequest(WorkflowRequestDataContract requestPrescriptionDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.CreatePrescription.PutPriceCodeRequest", requestPrescriptionDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        #endregion AddProcessList

        #region Method
        /// <summary>
        /// Builds the parameter list from UpdatePrescriptionServiceWorkflowDefinition and starts a
        /// single UpdatePrescription workflow. The literal false between applyAuthorization and
        /// prescriptionStatusChangeDataContract is the same for every caller. The returned context
        /// is the handle that the Can* and Is* methods below inspect.
        /// </summary>
        public IWorkflowDataContext UpdateService(WorkflowMasterIdentifier workflowMasterIdentifier, Guid prescriptionIdentifier
            , Guid prescriptionServiceSpecificUniqueId, Guid prescriptionSpecificUniqueId
            , long prescriptionRxNumber, long prescriptionTxNumber
            , bool skipClaimVerification, WorkflowTransferPrescriptionContextDataContract transferContext
            , PrescriptionServiceDataContract prescriptionServiceToAutoUpdate
            , bool isResendClaim, bool forceUpdate, ModifyRxDataContract modifyRxDataContract
            , bool applyAuthorization, PrescriptionStatusChangeDataContract prescriptionStatusChangeDataContract
            , bool useOldRamqNumber, WorkflowUpdatePrescriptionOptionDataContract updatePrescriptionOption)
        {
            var workflowDataContext = CreateWorkflow(WorkflowType.UpdatePrescription, workflowMasterIdentifier
                , UpdatePrescriptionServiceWorkflowDefinition.GetParameters(prescriptionIdentifier
                , prescriptionServiceSpecificUniqueId, prescriptionSpecificUniqueId, prescriptionRxNumber
                , prescriptionTxNumber, skipClaimVerification, transferContext, prescriptionServiceToAutoUpdate
                , isResendClaim, forceUpdate, modifyRxDataContract, applyAuthorization, false
                , prescriptionStatusChangeDataContract, useOldRamqNumber, updatePrescriptionOption));

            // The checks run in a fixed order of precedence: resend claim, then status change,
            // then modify or auto update. For example, isResendClaim true together with a non-null
            // modifyRxDataContract gives ResendClaim, so IsModifyRx reports false. If none of the
            // checks match, StartingContext keeps whatever value CreateWorkflow gave it.
            if (isResendClaim)
                workflowDataContext.StartingContext = StartingContext.ResendClaim;
            else if (prescriptionStatusChangeDataContract != null)
                workflowDataContext.StartingContext = StartingContext.StopStatusChange;
            else if (modifyRxDataContract != null || prescriptionServiceToAutoUpdate != null)
                workflowDataContext.StartingContext = StartingContext.ModifyRx;

            return workflowDataContext;
        }

        /// <summary>
        /// Fixed values passed on: skipClaimVerification false, no auto-update contract,
        /// forceUpdate true, applyAuthorization false, no status change, useOldRamqNumber false.
        /// With isResendClaim false, the context is marked ModifyRx only when modifyRxDataContract
        /// is non-null.
        /// </summary>
        public IWorkflowDataContext ModifyRx(WorkflowMasterIdentifier workflowMasterIdentifier, Guid prescriptionIdentifier
            , Guid prescriptionServiceSpecificUniqueId, Guid prescriptionSpecificUniqueId
            , long prescriptionRxNumber, long prescriptionTxNumber
            , ModifyRxDataContract modifyRxDataContract
            , WorkflowTransferPrescriptionContextDataContract transferContext
            , bool isResendClaim, WorkflowUpdatePrescriptionOptionDataContract updatePrescriptionOption)
        {
            return UpdateService(workflowMasterIdentifier, prescriptionIdentifier, prescriptionServiceSpecificUniqueId
                , prescriptionSpecificUniqueId, prescriptionRxNumber, prescriptionTxNumber, false
                , transferContext, null, isResendClaim, true
                , modifyRxDataContract, false, null, false, updatePrescriptionOption);
        }

        /// <summary>
        /// One parameter list is built per element of modifyRxContexts, and they all share the same
        /// ModifyRx contract and options. An empty list yields no parameter lists. A null list
        /// makes Select throw ArgumentNullException. The names match the ones the other batch
        /// method uses, and ForceUpdatePrescriptionService is always true here.
        /// </summary>
        public void BatchModifyRx(WorkflowMasterIdentifier workflowMasterIdentifier
            , ModifyRxDataContract modifyRxDataContract
            , List<WorkflowModifyRxContextDataContract> modifyRxContexts
            , bool isResendClaim
            , WorkflowUpdatePrescriptionOptionDataContract updatePrescriptionOption)
        {
            var workflowsParameters = new List<List<WorkflowParameter>>();
            // Rx and Tx numbers are sent as strings formatted with the invariant culture, so the
            // text does not depend on the user's locale. For example, 1234567 becomes "1234567".
            workflowsParameters.AddRange(modifyRxContexts.Select(context => new List<WorkflowParameter> 
                { 
                    new WorkflowParameter { Name = "PrescriptionIdentifier", Value = context.PrescriptionIdentifier },
                    new WorkflowParameter { Name = "PrescriptionServiceSpecificUniqueId", Value = context.PrescriptionServiceSpecificUniqueId },
                    new WorkflowParameter { Name = "PrescriptionRxNumber", Value = context.RxNumber.ToString(CultureInfo.InvariantCulture) },
                    new WorkflowParameter { Name = "SkipClaimVerification", Value = false },
                    new WorkflowParameter { Name = "TransferContext", Value = context.TransferPrescriptionContext },
                    new WorkflowParameter { Name = "PrescriptionServiceToAutoUpdate", Value = null },
                    new WorkflowParameter { Name = "ForceUpdatePrescriptionService", Value = true },
                    new WorkflowParameter { Name = "PrescriptionSpecificUniqueId", Value = context.PrescriptionIdentifier },
                    new WorkflowParameter { Name = "ModifyRx", Value = modifyRxDataContract },
                    new WorkflowParameter { Name = "ApplyAuthorization", Value = false },
                    new WorkflowParameter { Name = "PostDatedDispense", Value = false },
                    new WorkflowParameter { Name = "PrescriptionStatusChangeDataContract", Value = null },
                    new WorkflowParameter { Name = "IsResendClaim", Value = isResendClaim },
                    new WorkflowParameter { Name = "PrescriptionTxNumber", Value = context.TxNumber.ToString(CultureInfo.InvariantCulture) },
                    new WorkflowParameter { Name = "UseOldRamqNumber", Value = false },
                    new WorkflowParameter { Name = "UpdatePrescriptionOptionDataContract", Value = updatePrescriptionOption }
                }));

            // The resend flag reaches each workflow only through its IsResendClaim parameter. The
            // batch-level argument that the parameter-list overload below fills from isResendClaim
            // is false here.
            CreateBatchWorkflow(WorkflowType.UpdatePrescription, workflowMasterIdentifier, false, workflowsParameters, false);
        }

        /// <summary>
        /// Each transfer context becomes one workflow, and the whole context object is also passed
        /// as TransferContext. Unlike BatchModifyRx, ForceUpdatePrescriptionService is false,
        /// ModifyRx is null and IsResendClaim is false.
        /// </summary>
        public void BatchUpdateService(WorkflowMasterIdentifier workflowMasterIdentifier, List<WorkflowTransferPrescriptionContextDataContract> workflowTransferPrescriptionContexts
            , WorkflowUpdatePrescriptionOptionDataContract updatePrescriptionOption)
        {
            var workflowsParameters = new List<List<WorkflowParameter>>();
            workflowsParameters.AddRange(workflowTransferPrescriptionContexts.Select(workflowTransferPrescriptionContext => new List<WorkflowParameter> 
                { 
                    new WorkflowParameter { Name = "PrescriptionIdentifier", Value = workflowTransferPrescriptionContext.PrescriptionIdentifier },
                    new WorkflowParameter { Name = "PrescriptionServiceSpecificUniqueId", Value = workflowTransferPrescriptionContext.PrescriptionServiceSpecificId },
                    new WorkflowParameter { Name = "PrescriptionRxNumber", Value = workflowTransferPrescriptionContext.PrescriptionRxNumber.ToString(CultureInfo.InvariantCulture) },
                    new WorkflowParameter { Name = "SkipClaimVerification", Value = false },
                    new WorkflowParameter { Name = "TransferContext", Value = workflowTransferPrescriptionContext },
                    new WorkflowParameter { Name = "PrescriptionServiceToAutoUpdate", Value = null },
                    new WorkflowParameter { Name = "ForceUpdatePrescriptionService", Value = false },
                    new WorkflowParameter { Name = "PrescriptionSpecificUniqueId", Value = workflowTransferPrescriptionContext.PrescriptionSpecificUniqueId },
                    new WorkflowParameter { Name = "ModifyRx", Value = null },
                    new WorkflowParameter { Name = "ApplyAuthorization", Value = false },
                    new WorkflowParameter { Name = "PostDatedDispense", Value = false },
                    new WorkflowParameter { Name = "PrescriptionStatusChangeDataContract", Value = null },
                    new WorkflowParameter { Name = "IsResendClaim", Value = false },
                    new WorkflowParameter { Name = "PrescriptionTxNumber", Value = workflowTransferPrescriptionContext.PrescriptionTxNumber.ToString(CultureInfo.InvariantCulture) },
                    new WorkflowParameter { Name = "UseOldRamqNumber", Value = false },
                    new WorkflowParameter { Name = "UpdatePrescriptionOptionDataContract", Value = updatePrescriptionOption }
                }));

            CreateBatchWorkflow(WorkflowType.UpdatePrescription, workflowMasterIdentifier, false, workflowsParameters, false);
        }

        /// <summary>
        /// The parameter lists are forwarded as given, so the caller must supply every parameter
        /// name that the two methods above build.
        /// </summary>
        public void BatchUpdateService(WorkflowMasterIdentifier workflowMasterIdentifier
            , List<List<WorkflowParameter>> parameters
            , bool isResendClaim
            , WorkflowUpdatePrescriptionOptionDataContract updatePrescriptionOption)
        {
            CreateBatchWorkflow(WorkflowType.UpdatePrescription, workflowMasterIdentifier, false
                , parameters, isResendClaim);
        }

        /// <summary>
        /// Saving is allowed only when every condition in the return statement holds. A null
        /// context returns false at once.
        /// </summary>
        public bool CanSavePrescription(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
                return false;

            // viewState stays at its default unless the context's workflow type is the managed
            // one, and a default view state alone makes the result false.
            var viewState = default(ViewState);
            if (ManageWorkflow.Key.Equals(workflowDataContext.WorkflowType))
                viewState = ManageWorkflow.Value;

            // The prescription service data placed on the context by CheckDur or by the workflow
            // request decides whether the screen is still in working mode.
            object data;
            workflowDataContext.TryGetRequestData("Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract", out data);

            var isInWorkingMode = false;
            // A wrapped contract counts as working only until it is submitted: IsSubmitted true
            // gives false. Any other non-null data counts as working, and missing data does not.
            // The "is" test already rules out null, so the "as" cast that follows cannot yield
            // null.
            if (data != null && data is WorkingWorkflowDataContract<PrescriptionServiceDataContract>)
            {
                var dataWorking = data as WorkingWorkflowDataContract<PrescriptionServiceDataContract>;
                isInWorkingMode = (dataWorking != null && !dataWorking.IsSubmitted);
            }
            else if (data != null)
                isInWorkingMode = true;

            // For example, a context created by ModifyRx holds data and is in working mode, but
            // IsModifyRx is true, so saving is refused.
            return (workflowDataContext.RequestDataCount > 0
                    && isInWorkingMode == true
                    && IsResendClaim(workflowDataContext) == false
                    && IsModifyRx(workflowDataContext) == false
                    && IsStopStatusChanged(workflowDataContext) == false
                    && viewState != default(ViewState)
                    && viewState != ViewState.Read
                    && IsAuthorisationNotificationDisplayed(workflowDataContext) == false);
        }

        /// <summary>
        /// The three Is* checks read the StartingContext chosen in UpdateService, and each returns
        /// false for a null context.
        /// </summary>
        public bool IsResendClaim(IWorkflowDataContext workflowDataContext)
        {
            return (workflowDataContext != null
                    && workflowDataContext.StartingContext == StartingContext.ResendClaim);
        }

        public bool IsModifyRx(IWorkflowDataContext workflowDataContext)
        {
            return (workflowDataContext != null
                    && workflowDataContext.StartingContext == StartingContext.ModifyRx);
        }

        public bool IsStopStatusChanged(IWorkflowDataContext workflowDataContext)
        {
            return (workflowDataContext != null
                    && workflowDataContext.StartingContext == StartingContext.StopStatusChange);
        }

        /// <summary>
        /// A null context never reaches CanCancelWorkflow, because CanSavePrescription returns
        /// false first. Cancel is still allowed while the authorisation notification is displayed,
        /// even when saving is not.
        /// </summary>
        public bool CanCancelPrescription(IWorkflowDataContext workflowDataContext)
        {
            return (CanSavePrescription(workflowDataContext) && workflowDataContext.CanCancelWorkflow)
                || IsAuthorisationNotificationDisplayed(workflowDataContext);
        }

        /// <summary>
        /// Sets data under a DIS DUR name that is not among the requests registered in
        /// InitializeCore, and does not raise a refresh.
        /// </summary>
        public void NmsSendWithDu(IWorkflowDataContext workflowDataContext)
        {
            workflowDataContext.SetData("DIS.Prescription.DurRequest");
        }

        /// <summary>
        /// Answers the pending prescription service request, then refreshes so the screen reflects
        /// the new workflow state.
        /// </summary>
        public void SavePrescription(IWorkflowDataContext workflowDataContext)
        {
            // Setting process to specific case
            workflowDataContext.SetData("Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract");
            RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// The refresh runs only when Cancel reports success, and it is raised with a null context.
        /// </summary>
        public void CancelSavePrescription(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext.Cancel() == true)
                RaiseOnRefreshState(null);
        }

        /// <summary>
        /// The parameter is ignored; the same constant name is returned in every case.
        /// </summary>
        public String GetPrescriptionServiceDataContractRequest(IWorkflowDataContext workflowDataContext = null)
        {
            return "Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract";
        }
        
        /// <summary>
        /// This parameterless overload returns the request name, while the private overload with
        /// two parameters is the registered handler.
        /// </summary>
        public String CheckDurRequest()
        {
            return "Prescription.CreatePrescription.CheckDurRequest";
        }

        /// <summary>
        /// The order matters: the current working contract is read before the new one is added, so
        /// its IsSubmitted and ValidationError flags carry over. Both flags are false when no
        /// current contract exists. The new data is then stashed, the DUR request is answered and
        /// the state refreshed. For example, if the current contract was submitted, the new wrapper
        /// is submitted too, and CanSavePrescription then returns false.
        /// </summary>
        public void CheckDur(IWorkflowDataContext workflowDataContext, PrescriptionServiceDataContract prescriptionServiceDataContract)
        {
            object currentData;
            var currentWorkingDataContext = workflowDataContext.GetPrescriptionDataContext(out currentData);

            workflowDataContext.TryAddRequestData("Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract"
                , new WorkingWorkflowDataContract<PrescriptionServiceDataContract>(prescriptionServiceDataContract) { IsSubmitted = currentWorkingDataContext != null && currentWorkingDataContext.IsSubmitted, ValidationError = currentWorkingDataContext != null && currentWorkingDataContext.ValidationError });
            workflowDataContext.Stash("Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract");

            workflowDataContext.SetData("Prescription.CreatePrescription.CheckDurRequest");

            RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// Returns the same name that InitializeCore registers for price code evaluation.
        /// </summary>
        public String EvaluatePriceCodeRequest()
        {
            return "Prescription.CreatePrescription.EvaluatePriceCodeRequest";
        }

        /// <summary>
        /// Answers the registered price code evaluation request, then refreshes; PutPriceCode below
        /// does the same for its own request.
        /// </summary>
        public void EvaluatePriceCode(IWorkflowDataContext workflowDataContext)
        {
            workflowDataContext.SetData("Prescription.CreatePrescription.EvaluatePriceCodeRequest");

            RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// Returns the same name that InitializeCore registers for putting the price code.
        /// </summary>
        public String PutPriceCodeRequest()
        {
            return "Prescription.CreatePrescription.PutPriceCodeRequest";
        }

        public void PutPriceCode(IWorkflowDataContext workflowDataContext)
        {
            workflowDataContext.SetData("Prescription.CreatePrescription.PutPriceCodeRequest");

            RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// Registered under the counselling sheet request name. Unlike the other handlers, it also
        /// receives the WorkflowNotification that came with the request and passes it on to
        /// listeners.
        /// </summary>
        private void DisplayMonographRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.DisplayCounsellingSheetRequest", requestDataContract, workflowDataContext, workflowNotification));
        }
        #endregion Method
    }
}
