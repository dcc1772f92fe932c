/*
 * Drives the client side of the update-professional-service workflow. Update starts the workflow
 * and, for a claim resend, marks the returned context with StartingContext.Start. IsResendClaim
 * later reads that mark to block saving and cancelling. InitializeCore ties
 * RequestProfessionalServiceDataContract to the update data contract key. The save and cancel
 * members all work on the entry stored under that key. OnWorkflowComplete returns the updated
 * service through RaiseOnComplete, and Activate raises OnWorkflowActivate before the caller's own
 * activation step.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.ProfessionalService;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.ProfessionalService;
using Infrastructure.Common.Extension;
using Pharmacy.DataContract.Prescription;
using Infrastructure.Common.Event;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common;

namespace Pharmacy.Presentation.Module.ProfessionalService.Proxy
{
    public class UpdateProfessionalServiceWorkflowProxy : ClaimingWorkflowProxyBase, IUpdateProfessionalServiceWorkflowProxy
    {
        /// <summary>
        /// Created once in the constructor, raised from the Activate wrapper, and exposed through
        /// OnWorkflowActivate.
        /// </summary>
        private readonly MultiThreadEvent<IWorkflowDataContext> _onWorkflowActivate;

        public UpdateProfessionalServiceWorkflowProxy(Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory) : base(userContextManagerFactory, clientProxyFactory,
            workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
            _onWorkflowActivate = new MultiThreadEvent<IWorkflowDataContext>();
        }

        public override void InitializeCore()
        {
            // The data contract key is bound to RequestProfessionalServiceDataContract, and all
            // requests are registered before base.InitializeCore runs.
            AddRequest("ProfessionalService.UpdateProfessionalService.ProfessionalServiceDataContract", RequestProfessionalServiceDataContract);
            AddMessageRequest("ProfessionalService.UpdateProfessionalService.WorkflowMessage.RevertProfessionalService");
            AddMessageRequest("ProfessionalService.UpdateProfessionalService.WorkflowMessage.AskForClaimingClinicalService");
            AddMessageRequest("ProfessionalService.UpdateProfessionalService.WorkflowMessage.CannotModifyProfessionalServiceBecauseShippedRequest");
            AddMessageRequest("ProfessionalService.UpdateProfessionalService.WorkflowMessage.RefundAndReopenWorkOrderConfirmationRequest");
            AddMessageRequest("ProfessionalService.UpdateProfessionalService.WorkflowMessage.NewRefundAndReopenWorkOrderAttemptQuestionRequest");
            AddCompletedWithContextRequest();
            AddResponseRequest("ProfessionalService.Print.PrintProfessionalService");

            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out Infrastructure.Workflow.Client.Enum.ViewState viewState)
        {
            // Update is neither Idle nor Read, the view states that CanSaveProfessionalService
            // rejects.
            workflowType = WorkflowType.UpdateProfessionalService;
            viewState = Infrastructure.Workflow.Client.Enum.ViewState.Update;
        }

        public IWorkflowDataContext Update(ProfessionalServiceDataContract professionalService, WorkflowMasterIdentifier workflowMasterIdentifier, bool autoUpdate, bool isResendClaim, bool useOldRamqNumber = false, Action<IWorkflowDataContext> callback = null)
        {
            // The callback is handed to CreateWorkflow, and the context it returns goes back to
            // the caller whether or not this is a resend.
            var workflowDataContext = CreateWorkflow(WorkflowType.UpdateProfessionalService, workflowMasterIdentifier,
                UpdateProfessionalServiceWorkflowDefinition.GetParameters(professionalService, autoUpdate, isResendClaim, useOldRamqNumber), callback);
            if (isResendClaim)
            {
                // The mark is set after the workflow is created. From then on IsResendClaim
                // returns true unless a ModifyRxAfterClaimRefusalDataContract is stored as request
                // data, and saving and cancelling are refused.
                workflowDataContext.StartingContext = Infrastructure.Workflow.Client.Enum.StartingContext.Start;
            }

            return workflowDataContext;
        }

        public string GetProfessionalServiceServiceDataContractRequest(IWorkflowDataContext workflowDataContext = null)
        {
            // The context argument is ignored and the same key is always returned.
            return "ProfessionalService.UpdateProfessionalService.ProfessionalServiceDataContract";
        }

        public bool CanSaveProfessionalService(IWorkflowDataContext workflowDataContext, bool? isAdministrativeService)
        {
            if (workflowDataContext == null)
                return false;

            // A context of any other workflow type is treated as Idle, which alone makes the
            // result false.
            var managedViewState = ManageWorkflow.Key.Equals(workflowDataContext.WorkflowType) ? ManageWorkflow.Value : Infrastructure.Workflow.Client.Enum.ViewState.Idle;

            workflowDataContext.TryGetRequestData("ProfessionalService.UpdateProfessionalService.ProfessionalServiceDataContract", out var professionalServiceDataContractObject);
            var validAdministrative = false;
            // A wrapped entry is valid only while not submitted, and when isAdministrativeService
            // is given the source must match it. Example: unsubmitted, source
            // AdministrativeService, flag false gives false; flag true gives true; null skips the
            // source check.
            if (professionalServiceDataContractObject != null && professionalServiceDataContractObject is WorkingWorkflowDataContract<ProfessionalServiceDataContract>)
            {
                var professionalServiceWorkflowDataContract = professionalServiceDataContractObject as WorkingWorkflowDataContract<ProfessionalServiceDataContract>;
                validAdministrative = professionalServiceWorkflowDataContract != null && !professionalServiceWorkflowDataContract.IsSubmitted;

                if (validAdministrative && isAdministrativeService.HasValue)
                {
                    var professionalService = professionalServiceWorkflowDataContract.DataContract;
                    if (professionalService != null)
                    {
                        validAdministrative = (professionalService.ProfessionalServiceSource == Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceSource.AdministrativeService
                            && isAdministrativeService.Value)
                            || (professionalService.ProfessionalServiceSource != Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceSource.AdministrativeService
                            && !isAdministrativeService.Value);
                    }
                }
            }
            else if (professionalServiceDataContractObject != null)
            {
                // Any other non-null entry counts as valid; with no entry validAdministrative
                // stays false.
                validAdministrative = true;
            }

            // Five conditions must all hold; a resend context blocks saving even when the entry
            // itself is valid.
            return workflowDataContext.RequestDataCount > 0 &&
                   validAdministrative &&
                   !IsResendClaim(workflowDataContext) &&
                   managedViewState != Infrastructure.Workflow.Client.Enum.ViewState.Idle &&
                   managedViewState != Infrastructure.Workflow.Client.Enum.ViewState.Read;
        }

        public bool IsResendClaim(IWorkflowDataContext workflowDataContext)
        {
            // Expects a non-null context, and only contexts marked Start can be resends. Example:
            // after Update with isResendClaim true and nothing under
            // ModifyRxAfterClaimRefusalRequest the result is true; once that entry holds a
            // ModifyRxAfterClaimRefusalDataContract it is false and saving is allowed again.
            if (workflowDataContext.StartingContext != Infrastructure.Workflow.Client.Enum.StartingContext.Start)
                return false;

            workflowDataContext.TryGetRequestData("ModifyRxAfterClaimRefusalRequest", out object value);
            // A missing entry and an entry of another type both count as a resend.
            return value as ModifyRxAfterClaimRefusalDataContract == null;
        }

        public void SaveProfessionalService(IWorkflowDataContext workflowDataContext)
        {
            // SetData receives the request key rather than the data; state is refreshed
            // afterwards.
            workflowDataContext.SetData(GetProfessionalServiceServiceDataContractRequest(workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        public bool CanCancelProfessionalService(IWorkflowDataContext workflowDataContext)
        {
            // Passing null skips the source match, but a resend context still blocks cancelling
            // through CanSaveProfessionalService.
            return CanSaveProfessionalService(workflowDataContext, null) && workflowDataContext.CanCancelWorkflow;
        }

        public void CancelProfessionalService(IWorkflowDataContext workflowDataContext)
        {
            // State is refreshed, with a null context, only when Cancel reports success.
            if (workflowDataContext.Cancel())
                RaiseOnRefreshState(null);
        }

        private void RequestProfessionalServiceDataContract(WorkflowRequestDataContract requestProfessionalServiceDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Asks listeners to initialize data under the update key, then refreshes state.
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("ProfessionalService.UpdateProfessionalService.ProfessionalServiceDataContract", requestProfessionalServiceDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<System.Collections.Generic.IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);

            object createdProfessionalService = null;
            // The value under UpdatedProfessionalService is read into createdProfessionalService.
            // A null instance, null Data or missing key leaves it null, and completion is still
            // raised with that null.
            workflowInstanceDataContract?.Data?.TryGetValue("UpdatedProfessionalService", out createdProfessionalService);
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = createdProfessionalService }, workflowDataContext, isCurrentContext: true));
        }

        #region IActivatableWorkflowEntityProxy Members
        public void Activate(ISecurityContextInstance securityContextInstance, IWorkflowDataContext workflowDataContext, Action<IWorkflowDataContext> activationProcess = null)
        {
            // OnWorkflowActivate is raised with the context passed to Activate, then the caller's
            // activationProcess, if one was given, runs with the context the base supplies.
            base.Activate(securityContextInstance, workflowDataContext, wDc =>
            {
                _onWorkflowActivate.RaiseEvent(this, workflowDataContext);
                activationProcess?.Invoke(wDc);
            });
        }
        #endregion

        public IMultiThreadEvent<IWorkflowDataContext> OnWorkflowActivate => _onWorkflowActivate;
    }
}
