/*
 * Runs the DeleteTransferPrescription workflow for one prescription service or for a batch of
 * them. DeleteTransfer and BatchDeleteTransfer both turn a PrescriptionServiceDataContract into
 * the same parameter list: a context object, a PrescriptionIdentifier parameter and string tag
 * values. They pass that list to the base workflow creation. While the workflow runs,
 * BuildLocalContext reads PrescriptionIdentifier back to rekey the data context.
 * OnWorkflowComplete refreshes state and then raises completion, carrying any
 * UpdatedPrescriptionService the workflow returned. The save, cancel, DUR and price-code members
 * of the interface do no work here and return false, null or an empty string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Client.Security;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;

using Unity;

using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition;
using Pharmacy.Presentation.Module.Prescription.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class DeleteTransferPrescriptionWorkflowProxy : WorkflowSlaveEntityProxyBase, IDeleteTransferPrescriptionWorkflowProxy
    {
        #region CTOR

        [InjectionConstructor]
        public DeleteTransferPrescriptionWorkflowProxy(Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory,
            Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        #endregion

        #region IWorkflowProxyBase

        /// <summary>
        /// Adds the two deletion-confirmation message requests, one per transfer direction, and a
        /// completed-with-context request, all before base initialization runs.
        /// </summary>
        public override void InitializeCore()
        {
            AddMessageRequest("Prescription.WorkflowMessage.ConfirmTransferOutDeletionRequest");
            AddMessageRequest("Prescription.WorkflowMessage.ConfirmTransferInDeletionRequest");
            AddCompletedWithContextRequest();

            base.InitializeCore();
        }

        /// <summary>
        /// Rekeys the data context from the workflow's own parameters before the base builds the
        /// local context; with no parameters, the key is left alone.
        /// </summary>
        protected override void BuildLocalContext(IWorkflowDataContext workflowDataContext, List<WorkflowParameter> parameters = null, List<WorkflowParameter> locals = null)
        {
            if (parameters != null)
            {
                // Only the first parameter named PrescriptionIdentifier is used; a parameter with
                // a null Name would throw NullReferenceException in this lookup.
                var prescriptionIdentifierParameter = parameters.FirstOrDefault(p => p.Name.Equals("PrescriptionIdentifier"));

                // The value must be a boxed Guid or the cast throws InvalidCastException; the
                // context's existing AdditionnalKeys are handed back in along with the new key.
                if (prescriptionIdentifierParameter != null)
                    workflowDataContext.RefreshKey((Guid)prescriptionIdentifierParameter.Value, workflowDataContext.AdditionnalKeys);
            }

            // The base call comes after RefreshKey, so it receives the context with the new key
            // already applied.
            base.BuildLocalContext(workflowDataContext, parameters, locals);
        }

        /// <summary>
        /// Ties this proxy to the DeleteTransferPrescription workflow type with the Refresh view
        /// state.
        /// </summary>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.DeleteTransferPrescription;
            viewState = ViewState.Refresh;
        }

        /// <summary>
        /// Order matters: the data context is refreshed through RaiseOnRefreshState before
        /// listeners get the completion event.
        /// </summary>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            //Refresh workflow data context
            RaiseOnRefreshState(workflowDataContext);

            // Stays null when the instance or its Data is null, or when the key is absent, because
            // TryGetValue writes null on a miss; completion then carries a null DefaultValue.
            object updatedPrescriptionService = null;

            if (workflowInstanceDataContract != null && workflowInstanceDataContract.Data != null)
                workflowInstanceDataContract.Data.TryGetValue("UpdatedPrescriptionService", out updatedPrescriptionService);

            //raise OnComplete event
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = updatedPrescriptionService }, workflowDataContext, true));
        }

        #endregion

        /// <summary>
        /// Starts one DeleteTransferPrescription workflow and returns the data context that
        /// CreateWorkflow yields. prescriptionService and its PrescriptionSpecific,
        /// PrescriptionServiceSpecific and Common parts are read without null checks.
        /// </summary>
        public IWorkflowDataContext DeleteTransfer(WorkflowMasterIdentifier workflowMasterIdentifier, PrescriptionServiceDataContract prescriptionService, TransferType? transferType = null)
        {
            // The transfer id is taken only when the requested direction matches the service. For
            // example, Out with IsTransferOut() true gives Transfer.UniqueId. In with
            // IsTransferIn() true gives TransferIN.UniqueId. A null transferType, or a direction
            // the service does not have, gives Guid.Empty.
            var transferUniqueId = transferType.HasValue && transferType.Value == TransferType.Out && prescriptionService.IsTransferOut()
                                ? prescriptionService.PrescriptionSpecific.Transfer.UniqueId
                                : transferType.HasValue && transferType.Value == TransferType.In && prescriptionService.IsTransferIn()
                                ? prescriptionService.PrescriptionSpecific.TransferIN.UniqueId
                                : Guid.Empty;

            // The PrescriptionIdentifier parameter here is the one BuildLocalContext later looks
            // up. The tag values are sent as strings, and a null QtyIssued becomes zero before
            // formatting.
            return CreateWorkflow(WorkflowType.DeleteTransferPrescription, workflowMasterIdentifier, new List<WorkflowParameter>
                   {
                       new WorkflowParameter
                       {
                           // Carries the Rx number, the identifiers, the chosen transfer id and
                           // the requested TransferType, which may still be null.
                           Name = "DeleteTransferContext",
                           Value = new WorkflowDeleteTransferPrescriptionContextDataContract
                                   {
                                       PrescriptionRxNumber = prescriptionService.PrescriptionSpecific.RxNumber,
                                       PrescriptionIdentifier = prescriptionService.PrescriptionSpecific.PrescriptionIdentifier,
                                       TransferUniqueId = transferUniqueId,
                                       PrescriptionServiceUniqueId = prescriptionService.PrescriptionServiceSpecific.UniqueId,
                                       TransferType = transferType
                                   }
                       },
                       new WorkflowParameter { Name = "PrescriptionIdentifier", Value = prescriptionService.PrescriptionSpecific.PrescriptionIdentifier },
                       new WorkflowParameter { Name = WorkflowTagDefinition.RxNumber.Name, Value = prescriptionService.PrescriptionSpecific.RxNumber.ToString() },
                       new WorkflowParameter { Name = WorkflowTagDefinition.DispensedQuantity.Name, Value = prescriptionService.PrescriptionServiceSpecific.QtyIssued.GetValueOrDefault().ToStringNoScientificNotation() },
                       new WorkflowParameter { Name = WorkflowTagDefinition.ProductName.Name, Value = prescriptionService.Common.ProductName },
                       new WorkflowParameter { Name = WorkflowTagDefinition.MedicationStrength.Name, Value = prescriptionService.Common.MedicationStrength },
                       new WorkflowParameter { Name = WorkflowTagDefinition.MedicationForm.Name, Value = prescriptionService.Common.MedicationForm },
                       new WorkflowParameter { Name = WorkflowTagDefinition.TxNumber.Name, Value = prescriptionService.PrescriptionServiceSpecific.TxNumber.ToString() }
                   }
            );
        }

        /// <summary>
        /// Builds one parameter list per service, in list order, with the same shape as
        /// DeleteTransfer, then starts them all as one batch and returns nothing. A null services
        /// list makes Select throw ArgumentNullException, and an empty list produces an empty
        /// batch.
        /// </summary>
        public void BatchDeleteTransfer(WorkflowMasterIdentifier workflowMasterIdentifier, List<PrescriptionServiceDataContract> services, TransferType? transferType = null)
        {
            var batchWorkflowParameters = new List<List<WorkflowParameter>>();

            batchWorkflowParameters.AddRange(services.Select(service =>
            {
                // Same direction rule as DeleteTransfer, evaluated per service, so within one
                // batch some entries can get a real transfer id while others get Guid.Empty.
                var transferUniqueId = transferType.HasValue && transferType.Value == TransferType.Out && service.IsTransferOut()
                                    ? service.PrescriptionSpecific.Transfer.UniqueId
                                    : transferType.HasValue && transferType.Value == TransferType.In && service.IsTransferIn()
                                    ? service.PrescriptionSpecific.TransferIN.UniqueId
                                    : Guid.Empty;

                return new List<WorkflowParameter>
                       {
                           new WorkflowParameter
                           {
                               Name = "DeleteTransferContext",
                               Value = new WorkflowDeleteTransferPrescriptionContextDataContract
                                       {
                                           PrescriptionRxNumber = service.PrescriptionSpecific.RxNumber,
                                           PrescriptionIdentifier = service.PrescriptionSpecific.PrescriptionIdentifier,
                                           TransferUniqueId = transferUniqueId,
                                           PrescriptionServiceUniqueId = service.PrescriptionServiceSpecific.UniqueId,
                                           TransferType = transferType
                                       }
                           },
                           new WorkflowParameter { Name = "PrescriptionIdentifier", Value = service.PrescriptionSpecific.PrescriptionIdentifier },
                           new WorkflowParameter { Name = WorkflowTagDefinition.RxNumber.Name, Value = service.PrescriptionSpecific.RxNumber.ToString() },
                           new WorkflowParameter { Name = WorkflowTagDefinition.DispensedQuantity.Name, Value = service.PrescriptionServiceSpecific.QtyIssued.GetValueOrDefault().ToStringNoScientificNotation() },
                           new WorkflowParameter { Name = WorkflowTagDefinition.ProductName.Name, Value = service.Common.ProductName },
                           new WorkflowParameter { Name = WorkflowTagDefinition.MedicationStrength.Name, Value = service.Common.MedicationStrength },
                           new WorkflowParameter { Name = WorkflowTagDefinition.MedicationForm.Name, Value = service.Common.MedicationForm },
                           new WorkflowParameter { Name = WorkflowTagDefinition.TxNumber.Name, Value = service.PrescriptionServiceSpecific.TxNumber.ToString() }
                       };
            }));

            // AddRange has already enumerated the Select, so every service's parameters exist
            // before the batch is created.
            CreateBatchWorkflow(WorkflowType.DeleteTransferPrescription, workflowMasterIdentifier, false, batchWorkflowParameters);
        }

        /// <summary>
        /// Answers false for any context, so callers asking whether this workflow can save a
        /// prescription get a refusal.
        /// </summary>
        public bool CanSavePrescription(IWorkflowDataContext workflowDataContext)
        {
            return false;
        }

        /// <summary>
        /// Likewise answers false for every context.
        /// </summary>
        public bool CanCancelPrescription(IWorkflowDataContext workflowDataContext)
        {
            return false;
        }

        /// <summary>
        /// Takes no action for this workflow; the other void interface members below also have
        /// empty bodies.
        /// </summary>
        public void NmsSendWithDu(IWorkflowDataContext workflowDataContext)
        {
        }

        public void AddDurResults(IWorkflowDataContext workflowDataContext)
        {
        }

        public void SavePrescription(IWorkflowDataContext workflowDataContext)
        {

        }

        public void CancelSavePrescription(IWorkflowDataContext workflowDataContext)
        {
        }

        /// <summary>
        /// Returns null, so no request name is supplied for fetching the service; CheckDurRequest
        /// below also returns null.
        /// </summary>
        public string GetPrescriptionServiceDataContractRequest(IWorkflowDataContext workflowDataContext = null)
        {
            return null;
        }

        public string CheckDurRequest()
        {
            return null;
        }

        public void CheckDur(IWorkflowDataContext workflowDataContext, PrescriptionServiceDataContract prescriptionServiceDataContract)
        {

        }

        /// <summary>
        /// The price-code request names come back as empty strings rather than the null returned by
        /// the request getters above.
        /// </summary>
        public string EvaluatePriceCodeRequest()
        {
            return string.Empty;
        }

        public void EvaluatePriceCode(IWorkflowDataContext workflowDataContext)
        {
        }

        public string PutPriceCodeRequest()
        {
            return string.Empty;
        }

        public void PutPriceCode(IWorkflowDataContext workflowDataContext)
        {
        }
    }
}
