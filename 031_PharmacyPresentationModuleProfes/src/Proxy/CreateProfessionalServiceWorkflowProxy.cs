/*
 * Drives the client side of the create-professional-service workflow. Create stamps the service
 * with the patient key and the current UTC date, then starts the workflow. BuildLocalContext wraps
 * the creation parameter as request data under the data contract key. InitializeCore ties
 * RequestProfessionalServiceDataContract to that same key. CanSaveProfessionalService and
 * CanCancelProfessionalService read that entry to gate the UI, SaveProfessionalService commits it,
 * and OnWorkflowComplete returns the created service through RaiseOnComplete. The key string is
 * written out five times in this class and all five must match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Client.Security;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.ProfessionalService;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.ProfessionalService;

namespace Pharmacy.Presentation.Module.ProfessionalService.Proxy
{
    public class CreateProfessionalServiceWorkflowProxy : ClaimingWorkflowProxyBase, ICreateProfessionalServiceWorkflowProxy
    {
        public CreateProfessionalServiceWorkflowProxy(Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory) : base(userContextManagerFactory, clientProxyFactory,
            workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        /// <summary>
        /// Creates the Professional Service workflow.
        /// </summary>
        /// <param name="workflowMaster">The master data context.</param>
        /// <param name="professionalService">The Professional Service to create.</param>
        public void Create(IMasterWorkflowDataContext workflowMaster, ProfessionalServiceDataContract professionalService)
        {
            // The master key is unboxed directly to Guid, so a master whose Key is null or not a
            // Guid throws here before any workflow exists.
            professionalService.PatientUniqueId = (Guid)workflowMaster.Key;
            // ServiceDate is overwritten with the current UTC time whatever the caller set.
            professionalService.ServiceDate = DateTime.UtcNow;

            // The service object changed above is what GetParameters packs, so both assignments
            // must come before this call; the false flag is forwarded unchanged.
            CreateWorkflow(WorkflowType.CreateProfessionalService, workflowMaster.MasterIdentifier, 
                CreateProfessionalServiceWorkflowDefinition.GetParameters(professionalService, false));
        }

        #region Base Class Override
        public override void InitializeCore()
        {
            // All request, message and response keys are registered before base.InitializeCore
            // runs; the data contract key is bound to RequestProfessionalServiceDataContract.
            AddRequest("ProfessionalService.CreateProfessionalService.ProfessionalServiceDataContract", RequestProfessionalServiceDataContract);
            AddMessageRequest("ProfessionalService.CreateProfessionalService.WorkflowMessage.RevertProfessionalService");
            AddMessageRequest("ProfessionalService.CreateProfessionalService.WorkflowMessage.CreateProfessionalServicePrescription");
            AddMessageRequest("ProfessionalService.CreateProfessionalService.AddToWorkOrderRequest");
            AddMessageRequest("ProfessionalService.CreateProfessionalService.WorkflowMessage.StopPrescriptionRequest");
            AddCompletedWithContextRequest();
            AddResponseRequest("ProfessionalService.Print.PrintProfessionalService");
            
            base.InitializeCore();
        }

        protected override void BuildLocalContext(IWorkflowDataContext workflowDataContext, List<WorkflowParameter> parameters = null, List<WorkflowParameter> locals = null)
        {
            // The base context is built first and stays in place even when the early returns below
            // add nothing.
            base.BuildLocalContext(workflowDataContext, parameters, locals);

            if (parameters == null)
                return;

            // SingleOrDefault yields null when no parameter has this name but throws if two do, so
            // the list must carry it at most once.
            var professionalServiceCreationParam = parameters.SingleOrDefault(p => p.Name == "ProfessionalServiceCreationParam");
            if (professionalServiceCreationParam == null)
                return;

            var professionalServiceDataContract = professionalServiceCreationParam.Value as ProfessionalServiceDataContract;
            if (professionalServiceDataContract == null)
                return;

            // Wrapping lets CanSaveProfessionalService later read IsSubmitted and DataContract; it
            // is stored under the same key that method looks up.
            var professionalServiceWorkflowDataContract = new WorkingWorkflowDataContract<ProfessionalServiceDataContract>(professionalServiceDataContract);
            workflowDataContext.TryAddRequestData("ProfessionalService.CreateProfessionalService.ProfessionalServiceDataContract", professionalServiceWorkflowDataContract);
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out Infrastructure.Workflow.Client.Enum.ViewState viewState)
        {
            // Update is neither Idle nor Read, the two view states that make
            // CanSaveProfessionalService refuse.
            workflowType = WorkflowType.CreateProfessionalService;
            viewState = Infrastructure.Workflow.Client.Enum.ViewState.Update;
        }

        /// <summary>
        /// The context argument is ignored and the same key is always returned.
        /// </summary>
        public string GetProfessionalServiceServiceDataContractRequest(IWorkflowDataContext workflowDataContext = null)
        {
            return "ProfessionalService.CreateProfessionalService.ProfessionalServiceDataContract";
        }

        public bool CanSaveProfessionalService(IWorkflowDataContext workflowDataContext, bool? isAdministrativeService)
        {
            if (workflowDataContext == null)
                return false;

            // A context of any other workflow type is treated as Idle, which by itself makes the
            // result false.
            var managedViewState = ManageWorkflow.Key.Equals(workflowDataContext.WorkflowType) ? ManageWorkflow.Value : Infrastructure.Workflow.Client.Enum.ViewState.Idle;

            workflowDataContext.TryGetRequestData("ProfessionalService.CreateProfessionalService.ProfessionalServiceDataContract", out var professionalServiceDataContractObject);
            var validAdministrative = false;
            // A wrapped entry is valid only while not submitted, and when isAdministrativeService
            // is given the source must match it. Example: unsubmitted, source
            // AdministrativeService, flag false gives false; flag true gives true; null skips the
            // source check.
            if (professionalServiceDataContractObject is WorkingWorkflowDataContract<ProfessionalServiceDataContract> professionalServiceWorkflowDataContract)
            {
                validAdministrative = !professionalServiceWorkflowDataContract.IsSubmitted;

                if (validAdministrative && isAdministrativeService.HasValue)
                {
                    var professionalService = professionalServiceWorkflowDataContract.DataContract;
                    if (professionalService != null)
                    {
                        validAdministrative = (professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService && isAdministrativeService.Value)
                            || (professionalService.ProfessionalServiceSource != ProfessionalServiceSource.AdministrativeService && !isAdministrativeService.Value);
                    }
                }
            }
            else if (professionalServiceDataContractObject != null)
            {
                // Any other non-null entry counts as valid; with no entry under the key
                // validAdministrative stays false.
                validAdministrative = true;
            }

            // All four conditions must hold, including at least one request data item.
            return workflowDataContext.RequestDataCount > 0
                && validAdministrative
                && managedViewState != Infrastructure.Workflow.Client.Enum.ViewState.Idle
                && managedViewState != Infrastructure.Workflow.Client.Enum.ViewState.Read;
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
            // Passing null skips the source match, so cancelling depends on an unsubmitted entry,
            // the view state and CanCancelWorkflow.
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
            // Asks listeners to initialize data under the create key, then refreshes state.
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("ProfessionalService.CreateProfessionalService.ProfessionalServiceDataContract", requestProfessionalServiceDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        protected override void OnWorkflowComplete(Infrastructure.DataContract.Workflow.WorkflowInstanceDataContract<System.Collections.Generic.IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);

            object createdProfessionalService = null;
            // A null instance, null Data or missing CreatedProfessionalService key leaves the
            // value null, and completion is still raised with that null as DefaultValue.
            workflowInstanceDataContract?.Data?.TryGetValue("CreatedProfessionalService", out createdProfessionalService);
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = createdProfessionalService }, workflowDataContext, isCurrentContext: true));
        }
        #endregion
    }
}
