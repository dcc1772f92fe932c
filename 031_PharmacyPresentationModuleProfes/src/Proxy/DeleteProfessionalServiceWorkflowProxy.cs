/*
 * Client side of the delete-professional-service workflow. Delete starts one workflow for a single
 * service, and BatchDelete starts a batch with one parameter set per service. InitializeCore hooks
 * the data contract request and the payment and refund message requests. OnWorkflowComplete
 * refreshes state and reports completion with the workflow type as its value. Activate wraps the
 * caller's activation step so OnWorkflowActivate subscribers are raised first. The save and cancel
 * members refuse, return an empty key or do nothing; SaveProfessionalService only refreshes state.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Client.Security;
using Infrastructure.Workflow.Client.Interface.ProfessionalService;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.ProfessionalService;
using Infrastructure.Common.Event;
using Infrastructure.Common;
using Infrastructure.Common.Interfaces;

namespace Pharmacy.Presentation.Module.ProfessionalService.Proxy
{
    public class DeleteProfessionalServiceWorkflowProxy : ClaimingWorkflowProxyBase, IDeleteProfessionalServiceWorkflowProxy
    {
        /// <summary>
        /// Created once in the constructor, raised from the Activate wrapper, and exposed through
        /// OnWorkflowActivate.
        /// </summary>
        private readonly MultiThreadEvent<IWorkflowDataContext> _onWorkflowActivate;

        public DeleteProfessionalServiceWorkflowProxy(Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory) : base(userContextManagerFactory, clientProxyFactory,
                workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
            _onWorkflowActivate = new MultiThreadEvent<IWorkflowDataContext>();
        }

        /// <summary>
        /// Deletes the Professional Service workflow.
        /// </summary>
        /// <param name="workflowMasterIdentifier">The worklflow master identifier.</param>
        /// <param name="professionalService">The Professional Service to delete.</param>
        /// <param name="avoidDeleteGroupValidation">Validate other professional services exist for same service type</param>
        public void Delete(WorkflowMasterIdentifier workflowMasterIdentifier, ProfessionalServiceDataContract professionalService, bool avoidDeleteGroupValidation)
        {
            // avoidDeleteGroupValidation is forwarded as given, whereas BatchDelete always passes
            // false for it.
            CreateWorkflow(WorkflowType.DeleteProfessionalService, workflowMasterIdentifier,
                DeleteProfessionalServiceWorkflowDefinition.GetParameters(professionalService, avoidDeleteGroupValidation));
        }

        /// <summary>
        /// Deletes the batch of Professional Services.
        /// </summary>
        /// <param name="workflowMasterIdentifier">The worklflow master identifier.</param>
        /// <param name="professionalServices">The Professional Services to delete.</param>
        public void BatchDelete(WorkflowMasterIdentifier workflowMasterIdentifier, List<ProfessionalServiceDataContract> professionalServices)
        {
            // One parameter list per service, in input order; an empty list gives an empty batch,
            // and a null list throws in the foreach.
            var parameters = new List<List<WorkflowParameter>>();
            foreach (var professionalService in professionalServices)
            {
                parameters.Add(DeleteProfessionalServiceWorkflowDefinition.GetParameters(professionalService, false));
            }

            CreateBatchWorkflow(WorkflowType.DeleteProfessionalService, workflowMasterIdentifier, true, parameters);
        }

        #region Base Class Override
        public override void InitializeCore()
        {
            // The data contract handler and message requests are registered before
            // base.InitializeCore; unlike the create and update proxies, no print response request
            // is added.
            AddRequest("ProfessionalService.DeleteProfessionalService.ProfessionalServiceDataContract", RequestProfessionalServiceDataContract);
            AddMessageRequest("ProfessionalService.DeleteProfessionalService.WorkflowMessage.ContinueProfessionalService");
            AddMessageRequest("ProfessionalService.DeleteProfessionalService.RefundPaymentConfirmationRequest");
            AddMessageRequest("ProfessionalService.DeleteProfessionalService.NewPaymentAttemptQuestionRequest");
            AddMessageRequest("ProfessionalService.ProfessionalServiceWorkflow.RefundPaymentAccessDeniedNotificationRequest");
            AddMessageRequest("ProfessionalService.DeleteProfessionalService.HasOtherServicesWithSameServiceTypeOnSameDay");
            AddCompletedWithContextRequest();

            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out Infrastructure.Workflow.Client.Enum.ViewState viewState)
        {
            // Reports DeleteProfessionalService with the Update view state.
            workflowType = WorkflowType.DeleteProfessionalService;
            viewState = Infrastructure.Workflow.Client.Enum.ViewState.Update;
        }

        protected override void OnWorkflowComplete(Infrastructure.DataContract.Workflow.WorkflowInstanceDataContract<System.Collections.Generic.IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);

            // DefaultValue is the workflow type rather than a service object, so listeners cannot
            // read the deleted service from the completion.
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = WorkflowType.DeleteProfessionalService }, workflowDataContext, isCurrentContext: true));
        }

        private void RequestProfessionalServiceDataContract(WorkflowRequestDataContract requestProfessionalServiceDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Asks listeners to initialize data under the delete key, then refreshes state.
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("ProfessionalService.DeleteProfessionalService.ProfessionalServiceDataContract", requestProfessionalServiceDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }
        #endregion

        #region IActivatableWorkflowEntityProxy Members
        public void Activate(ISecurityContextInstance securityContextInstance, IWorkflowDataContext workflowDataContext, Action<IWorkflowDataContext> activationProcess = null)
        {
            // The wrapper raises OnWorkflowActivate with the context passed to Activate. It then
            // runs the caller's activationProcess, if one was given, with the context the base
            // hands to the wrapper.
            base.Activate(securityContextInstance, workflowDataContext, wDc =>
            {
                _onWorkflowActivate.RaiseEvent(this, workflowDataContext);
                activationProcess?.Invoke(wDc);
            });
        }
        #endregion
        /// <summary>
        /// Always false, so saving is never offered for a delete workflow.
        /// </summary>
        public bool CanSaveProfessionalService(IWorkflowDataContext workflowDataContext, bool? isAdministrativeService)
        {
            //Not Supported
            return false;
        }

        /// <summary>
        /// Nothing is saved, but listeners are still refreshed.
        /// </summary>
        public void SaveProfessionalService(IWorkflowDataContext workflowDataContext)
        {
            //Not Supported
            RaiseOnRefreshState(workflowDataContext);
        }

        public void CancelProfessionalService(IWorkflowDataContext workflowDataContext)
        {
            //Not Supported
        }

        /// <summary>
        /// Returns an empty string, not the delete key registered in InitializeCore.
        /// </summary>
        public string GetProfessionalServiceServiceDataContractRequest(IWorkflowDataContext workflowDataContext = null)
        {
            //Not Supported
            return string.Empty;
        }

        /// <summary>
        /// Always false, so cancelling is never offered through this proxy.
        /// </summary>
        public bool CanCancelProfessionalService(IWorkflowDataContext workflowDataContext)
        {
            //Not Supported
            return false;
        }

        public IMultiThreadEvent<IWorkflowDataContext> OnWorkflowActivate => _onWorkflowActivate;
    }
}
