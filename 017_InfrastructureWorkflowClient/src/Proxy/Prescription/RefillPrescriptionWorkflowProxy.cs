/*
 * Connects the client to the refill-prescription workflow. It registers the request names the
 * workflow may raise and routes each one to a handler, which raises the base class events so the
 * view can load the data. It also offers the methods the view calls to answer those requests.
 * Handlers for prescription data pass the request contract and the shared IWorkflowDataContext to
 * RaiseOnInitializeRequestData and then call RaiseOnRefreshState. Answer methods call SetData with
 * the matching request name and usually refresh state as well. CanSavePrescription and
 * CanCancelPrescription decide which actions are offered from the request data stored on the
 * context and the view state in the base ManageWorkflow pair.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Infrastructure.Workflow.Client.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;


namespace Infrastructure.Workflow.Client.Proxy.Prescription
{
    public class RefillPrescriptionWorkflowProxy : PrescriptionServiceWorkflowProxyBase, IRefillPrescriptionWorkflowProxy
    {
        /// <summary>
        /// All four factories go to the base constructor unchanged, and nothing is resolved here.
        /// </summary>
        public RefillPrescriptionWorkflowProxy(Func<Infrastructure.Client.Security.IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }
        
        public override void InitializeCore()
        {
            // The two prescription data contracts get handlers that initialize the data and then
            // refresh state, so save and cancel availability is re-evaluated once the data
            // arrives.
            this.AddRequest("Prescription.RefillPrescription.PrescriptionServiceDataContract", RefillRequestPrescriptionDataContract);
            this.AddRequest("Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract", UpdateRequestPrescriptionDataContract);
            // CheckDur and EvaluatePriceCode are registered with empty handlers, so they raise no
            // event when they arrive. The view answers them later through CheckDur and
            // EvaluatePriceCode.
            this.AddRequest("Prescription.CreatePrescription.CheckDurRequest", (r, c) => { });
            this.AddRequest("Prescription.CreatePrescription.EvaluatePriceCodeRequest", (r, c) => { });
            this.AddRequest("Prescription.CreatePrescription.PutPriceCodeRequest", PutPriceCodeRequest);
            this.AddRequest("Dis.PrintDispenseInformation", PrintDispenseInformation);
            this.AddRequest("Dis.PrintPaperPrescription", PrintPaperPrescription);
            this.AddRequest("Dis.PrintReferenceReport", PrintReferenceReport);
            this.AddRequest("Prescription.DisplayCounsellingSheetRequest", DisplayMonographRequest);
            // Message requests are registered by name only, with no handler in this class. Each
            // string is registered exactly as written, so any change to it registers a different
            // name.
            this.AddMessageRequest("Prescription.RefillPrescription.WorkflowMessage.ConfirmRenewalOnSameDay");
            this.AddMessageRequest("Prescription.RefillPrescription.WorkflowMessage.ConfirmRenewalOfExpiredPrescription");
            this.AddMessageRequest("Prescription.RefillPrescription.WorkflowMessage.ConfirmRenewalOfStopDateReachedPrescription");
            this.AddMessageRequest("Prescription.RefillPrescription.WorkflowMessage.ConfirmRenewalMissingQuantityToRefill");
            this.AddMessageRequest("Prescription.RefillPrescription.WorkflowMessage.ConfirmRenewalBeforeMinRefillInterval");
            this.AddMessageRequest("Prescription.RefillPrescription.WorkflowMessage.PreventRxRefillNonRefillablePrescriptionsRequest");
            this.AddMessageRequest("Prescription.RefillPrescription.WorkflowMessage.AlertPrescritionTranferRequired");
            this.AddMessageRequest("Prescription.RefillPrescription.WorkflowMessage.RefillConfirmation");
            this.AddMessageRequest("Prescription.RefillPrescription.WorkflowMessage.RevertRefill");
            this.AddMessageRequest("Pharmacy.Workflow.DIS.Activities.CreatePrescription.PrescriptionPickup");
            this.AddMessageRequest("Prescription.WorkflowMessage.SignOff");
            this.AddMessageRequest("Prescription.RefillPrescription.WorkflowMessage.ServiceDateMustBeGreaterThanWrittenDate");
            this.AddMessageRequest("Prescription.RefillPrescription.WorkflowMessage.ThirdPartyIsMissingForSpecialConsideration");
       
            // These names lack the dotted prefix used above, and are registered in that form.
            this.AddMessageRequest("DoNotAllowRefillNarcotic");
            this.AddMessageRequest("AskForRefillNarcotic");
            this.AddMessageRequest("RefillOpioidDependencyValidation");
            this.AddMessageRequest("Prescription.WorkflowMessage.AskPreparationAdjustmentRequest");
            this.AddMessageRequest("Prescription.WorkflowMessage.AskSpcPriceAdjustmentRequest");
            this.AddMessageRequest("AskForSendToAccount");
            this.AddMessageRequest("ConfirmUnmappedProductPackFromConversion");
            this.AddMessageRequest("Prescription.WorkflowMessage.MandatoryCompoundingCategory");
            this.AddMessageRequest("Prescription.RefillPrescription.WorkflowMessage.AskToSendNotification");
            this.AddMessageRequest("Prescription.RefillPrescription.WorkflowMessage.AskToSendNotificationWithDelay");
            this.AddMessageRequest("Prescription.RefillPrescription.WorkflowMessage.ManageQtyMaxIssuedByService");
            this.AddMessageRequest("Prescription.WorkflowMessage.AddToWorkOrderRequest");
            
            // Registered as a display request rather than a message request. The two flags keep
            // whatever meaning AddDisplayRequest in the base class gives them.
            this.AddDisplayRequest("Prescription.WorkflowMessage.PreparationAdjustmentRequest", false, true);

            // The event handler and the completed-with-context registration are added after all
            // the request names and before base.InitializeCore runs.
            AddWorkflowEventHandler();
            AddCompletedWithContextRequest();
            base.InitializeCore();
        }

        /// <summary>
        /// Reports this proxy's workflow as RefillPrescription, with the view in the Update state.
        /// </summary>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        { 
            workflowType = WorkflowType.RefillPrescription;
            viewState = ViewState.Update;
        }

        /// <summary>
        /// The print handlers only raise initialization under their own request name. Unlike the
        /// prescription handlers, they do not refresh state.
        /// </summary>
        private void PrintDispenseInformation(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            base.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Dis.PrintDispenseInformation", requestDataContract, workflowDataContext));
        }

        private void PrintPaperPrescription(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
			base.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Dis.PrintPaperPrescription", requestDataContract, workflowDataContext));
        }

        private void PrintReferenceReport(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            base.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Dis.PrintReferenceReport", requestDataContract, workflowDataContext));
        }

        /// <summary>
        /// Initialization comes before the refresh so that the refresh sees the new request data,
        /// for example the unsubmitted contract that CanSavePrescription checks.
        /// </summary>
        private void RefillRequestPrescriptionDataContract(WorkflowRequestDataContract requestPrescriptionDataContract, IWorkflowDataContext workflowDataContext)
        {
            base.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.RefillPrescription.PrescriptionServiceDataContract", requestPrescriptionDataContract, workflowDataContext));
            base.RaiseOnRefreshState(workflowDataContext);
        }

        private void UpdateRequestPrescriptionDataContract(WorkflowRequestDataContract requestPrescriptionDataContract, IWorkflowDataContext workflowDataContext)
        {
            base.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract", requestPrescriptionDataContract, workflowDataContext));
            base.RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// State is refreshed first. Completion is then raised with an empty request whose
        /// DefaultValue is null, together with the context and a true flag.
        /// </summary>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            base.RaiseOnRefreshState(workflowDataContext);
            base.RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract {DefaultValue = null }, workflowDataContext, true));
        }

        protected override void WorkflowDataContextCreated(IWorkflowDataContext workflowDataContext, IEnumerable<WorkflowParameter> parameters = null, IEnumerable<WorkflowParameter> locals = null)
        {
            // With null parameters, StartingContext is left untouched and only the base method
            // runs.
            if (parameters != null)
            {
                // Takes the first parameter named PrescriptionContext. If its value is not a
                // WorkflowPrescriptionContextDataContract, the cast gives null, even when a later
                // parameter with the same name has the right type.
                var workflowPrescriptionContextDataContract = parameters.Where(p => p.Name == "PrescriptionContext")
                                                             .Select(p => p.Value as WorkflowPrescriptionContextDataContract).FirstOrDefault();

                if (workflowPrescriptionContextDataContract != null)
                {
                    // An explicit false for IsRefillWithMoreModifications clears StartingContext
                    // to null instead of leaving the previous value.
                    workflowDataContext.StartingContext = workflowPrescriptionContextDataContract.IsRefillWithMoreModifications
                        ? StartingContext.RefillWithModif
                        : (StartingContext?) null;
                }
            }

            // The base method runs on every path, after StartingContext has been set.
            base.WorkflowDataContextCreated(workflowDataContext, parameters, locals);
        }

        /// <summary>
        /// Starts a BatchRefill workflow whose only parameter is the whole list under the name
        /// PrescriptionContexts. The list is not checked here, so an empty list is passed as is.
        /// </summary>
        public void BatchRefill(WorkflowMasterIdentifier workflowMasterIdentifier, List<WorkflowPrescriptionContextDataContract> workflowPrescriptionContexts)
        {
            var parameters = new List<WorkflowParameter>
                                 {
                                     new WorkflowParameter
                                         {
                                             Name = "PrescriptionContexts",
                                             Value = workflowPrescriptionContexts
                                         }
                                 };

            CreateBatchWorkflow(WorkflowType.BatchRefill, workflowMasterIdentifier,false, parameters);
        }

        public bool CanSavePrescription(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
                return false;

            // The managed view state applies only when the context's workflow type equals
            // ManageWorkflow.Key. Any other type is treated as Idle, which makes the result false.
            var currentState = (ManageWorkflow.Key.Equals(workflowDataContext.WorkflowType)
                     ? ManageWorkflow.Value
                     : ViewState.Idle);

            object requestData;
            // Only the refill request name is consulted here, so a context that holds only the
            // update contract gives false.
            workflowDataContext.TryGetRequestData("Prescription.RefillPrescription.PrescriptionServiceDataContract", out requestData);
            var requestValid = false;
            // requestValid is true only for a working prescription contract that is not yet
            // submitted. A missing value or any other type leaves it false.
            if (requestData != null && requestData is WorkingWorkflowDataContract<PrescriptionServiceDataContract>)
            {
                requestValid = !(requestData as WorkingWorkflowDataContract<PrescriptionServiceDataContract>).IsSubmitted;
            }

            // Example: a context of the managed type in Update state, holding one unsubmitted
            // refill contract and showing no authorisation notification, gives true. After
            // CancelSavePrescription sets IsSubmitted, the same context gives false.
            return workflowDataContext.RequestDataCount > 0
                   && requestValid
                   && currentState != ViewState.Idle
                   && currentState != ViewState.Read
                   && !this.IsAuthorisationNotificationDisplayed(workflowDataContext);
        }

        public bool CanCancelPrescription(IWorkflowDataContext workflowDataContext)
        {
            // && binds tighter than ||, so this reads as (save allowed and the workflow
            // cancellable) or an authorisation notification is shown. A shown notification blocks
            // saving but enables cancelling.
            return this.CanSavePrescription(workflowDataContext) && workflowDataContext.CanCancelWorkflow
                   || this.IsAuthorisationNotificationDisplayed(workflowDataContext);
        }

        public void NmsSendWithDu(IWorkflowDataContext workflowDataContext)
        {
            // Answers a DIS DurRequest. Unlike the other answer methods, it raises no refresh.
            workflowDataContext.SetData("DIS.Prescription.DurRequest");
        }

        /// <summary>
        /// The refill request takes precedence over the update request. If neither holds data,
        /// nothing is answered, but state is still refreshed.
        /// </summary>
        public void SavePrescription(IWorkflowDataContext workflowDataContext)
        {
            object requestData;
            workflowDataContext.TryGetRequestData("Prescription.RefillPrescription.PrescriptionServiceDataContract", out requestData);

            if (requestData != null)
            {
                workflowDataContext.SetData("Prescription.RefillPrescription.PrescriptionServiceDataContract");
            }
            else
            {
                workflowDataContext.TryGetRequestData("Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract", out requestData);
                if (requestData != null)
                {
                    workflowDataContext.SetData("Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract");
                }

            }
            this.RaiseOnRefreshState(workflowDataContext);
        }

        public void CancelSavePrescription(IWorkflowDataContext workflowDataContext)
        {
            // The request name comes from the context, so the working contract may be stored under
            // a name other than the refill one.
            var requestName = workflowDataContext.GetRequestName();

            if (requestName != null)
            {
                object requestData;
                workflowDataContext.TryGetRequestData(requestName.WorkingDataContractName, out requestData);
                var requestDataContract = requestData as WorkingWorkflowDataContract<PrescriptionServiceDataContract>;
                if (requestDataContract != null)
                {
                    // The contract is flagged as submitted and cancelled and then stored again
                    // under the same name. Being submitted makes CanSavePrescription return false
                    // for it afterward.
                    requestDataContract.IsSubmitted = true;
                    requestDataContract.CancelButtonPressed = true;
                    workflowDataContext.TryAddRequestData(requestName.WorkingDataContractName, requestDataContract);
                }
            }
            // The refill request is answered whether or not a request name or contract was found.
            workflowDataContext.SetData("Prescription.RefillPrescription.PrescriptionServiceDataContract");
            this.RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// Returns the update request name only when a context is given and holds update data.
        /// Otherwise it returns the refill name, including when the context is null.
        /// </summary>
        public string GetPrescriptionServiceDataContractRequest(IWorkflowDataContext workflowDataContext = null)
        {
            if (workflowDataContext != null)
            {
                object workflowData;
                workflowDataContext.TryGetRequestData("Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract", out workflowData);
                if (workflowData != null)
                {
                    return "Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract";
                }
            }
            return "Prescription.RefillPrescription.PrescriptionServiceDataContract";
        }

        public void CheckDur(IWorkflowDataContext workflowDataContext, PrescriptionServiceDataContract prescriptionServiceDataContract)
        {
            // Answers the CheckDur request, which is registered with an empty handler, and then
            // refreshes state.
            workflowDataContext.SetData("Prescription.CreatePrescription.CheckDurRequest");
            this.RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// This getter, and the matching ones below, return the same strings registered in
        /// InitializeCore, so callers can look up request data under them.
        /// </summary>
        public string CheckDurRequest()
        {
            return "Prescription.CreatePrescription.CheckDurRequest";
        }

        /// <summary>
        /// Unlike the check and evaluate requests, the PutPriceCode request has a real handler,
        /// which initializes its data and refreshes state.
        /// </summary>
        private void PutPriceCodeRequest(WorkflowRequestDataContract requestPrescriptionDataContract, IWorkflowDataContext workflowDataContext)
        {
            base.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.CreatePrescription.PutPriceCodeRequest", requestPrescriptionDataContract, workflowDataContext));
            base.RaiseOnRefreshState(workflowDataContext);
        }

        public string EvaluatePriceCodeRequest()
        {
            return "Prescription.CreatePrescription.EvaluatePriceCodeRequest";
        }

        public void EvaluatePriceCode(IWorkflowDataContext workflowDataContext)
        {
            workflowDataContext.SetData("Prescription.CreatePrescription.EvaluatePriceCodeRequest");
            this.RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// This parameterless overload has the same name as the private handler. The method group
        /// passed in InitializeCore binds to the two-argument handler by its delegate signature.
        /// </summary>
        public string PutPriceCodeRequest()
        {
            return "Prescription.CreatePrescription.PutPriceCodeRequest";
        }

        public void PutPriceCode(IWorkflowDataContext workflowDataContext)
        {
            workflowDataContext.SetData("Prescription.CreatePrescription.PutPriceCodeRequest");
            this.RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// This handler also receives a WorkflowNotification and passes it into the event args, so
        /// the view can display the counselling sheet together with that notification.
        /// </summary>
        private void DisplayMonographRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.DisplayCounsellingSheetRequest", requestDataContract, workflowDataContext, workflowNotification));
        }
    }
}
