/*
 * Client-side proxy for the delete-prescription workflow. InitializeCore registers the requests,
 * messages and responses it handles, and InitializeManageWorkflow declares the workflow type with
 * Update view state. On completion it refreshes state and then raises a complete event carrying
 * the deleted prescription service. BatchDelete starts a single batch workflow for many services
 * and builds each service's parameter list through the static GetParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Infrastructure.Client.Security;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition;
using Pharmacy.Presentation.Module.Prescription.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class DeletePrescriptionWorkflowProxy : ClaimingWorkflowProxyBase, IDeletePrescriptionWorkflowProxy
    {
        #region Constructor

        public DeletePrescriptionWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory) : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        #endregion

        #region Initialize

        public override void InitializeCore()
        {
            // This is the only registration by name that has a local handler; the entries below
            // are registered by name alone.
            AddRequest("Prescription.Print.PrintingQueueDataContract", PrintingQueueRequest);

            // The names are plain string keys, so renaming one here needs the same change wherever
            // that name is raised.
            AddResponseRequest("GetDisCertificateCredentialForPrescriptionDetailsRequest");
            AddResponseRequest("GetDisCertificateCredentialForContinuePrescriptionSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForContinueProfileSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForPatientMedicationSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForMedicationPrescriptionFillSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForMedicationDispenseDetailRequest");
            AddResponseRequest("GetDisCertificateCredentialForContinueMedicationPrescriptionFillSummaryRequest");

            AddMessageRequest("Prescription.TorsaTro.WorkflowMessage.DeclineComment");
            AddMessageRequest("Prescription.UpdatePrescription.WorkflowMessage.DispenseReversalReason");
            AddMessageRequest("DeletePrescriptionPromptRetractAbort");
            AddMessageRequest("Prescription.WorkflowMessage.ConfirmPrescriptionDeletionRequest");

            AddMessageRequest("CannotDeleteStoppedRxMessage");

            AddResponseRequest("Prescription.Print.PrintPatientLabel");
            AddResponseRequest("Prescription.Print.PrintBalanceOwing");

            // Uses the completed-with-context request, whereas the update-transfer proxy uses
            // AddCompletedRequest.
            AddWorkflowEventHandler();
            AddCompletedWithContextRequest();

            // Base initialization runs last, after every registration above has been added.
            base.InitializeCore();
        }

        /// <summary>
        /// Update view state here, whereas the update-transfer proxy declares Save.
        /// </summary>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.DeletePrescription;
            viewState = ViewState.Update;
        }

        /// <summary>
        /// Forwards the printing-queue request as an initialize-request-data event under the same
        /// key, passing the notification along.
        /// </summary>
        private void PrintingQueueRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.Print.PrintingQueueDataContract", requestDataContract, workflowDataContext, workflowNotification));
        }

        #endregion

        #region Workflow Call Back

        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            // The state refresh is raised before the complete event.
            RaiseOnRefreshState(workflowDataContext);

            // v stays null when the instance, its Data or the DeletedPrescriptionService entry is
            // absent, because TryGetValue writes null on a miss.
            object v = null;
            if (workflowInstanceDataContract != null && workflowInstanceDataContract.Data != null)
            {
                workflowInstanceDataContract.Data.TryGetValue("DeletedPrescriptionService", out v);
            }

            // The deleted service, or null, travels as DefaultValue.
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = v }, workflowDataContext, true));
        }

        #endregion

        #region BatchDelete

        /// <summary>
        /// Builds eight parameters for one service in a fixed order: identifier, Rx unique id, Rx
        /// number, dispensed quantity, product name, strength, form and Tx number.
        /// PrescriptionSpecific, Common and PrescriptionServiceSpecific are all dereferenced, so
        /// each must be non-null.
        /// </summary>
        public static List<WorkflowParameter> GetParameters(PrescriptionServiceDataContract prescriptionService)
        {
            return new List<WorkflowParameter>
                   {
                       new WorkflowParameter
                       {
                           // The first two names are literals and the rest come from
                           // WorkflowTagDefinition. Dispensed quantity is empty for a deferred
                           // service; otherwise a null QtyIssued counts as 0, so a non-deferred
                           // service with no quantity sends 0.
                           Name = "PrescriptionIdentifier",
                           Value = prescriptionService.PrescriptionSpecific.PrescriptionIdentifier
                       },
                       new WorkflowParameter
                       {
                           Name = "PrescriptionRxUniqueId",
                           Value = prescriptionService.PrescriptionSpecific.UniqueId
                       },
                       new WorkflowParameter
                       {
                           Name = WorkflowTagDefinition.RxNumber.Name,
                           Value = prescriptionService.PrescriptionSpecific.RxNumber.ToString()
                       },
                       new WorkflowParameter
                       {
                           Name = WorkflowTagDefinition.DispensedQuantity.Name,
                           Value = (prescriptionService.IsDeferred() ? string.Empty : prescriptionService.PrescriptionServiceSpecific.QtyIssued.GetValueOrDefault().ToStringNoScientificNotation())
                       },
                       new WorkflowParameter
                       {
                           Name = WorkflowTagDefinition.ProductName.Name,
                           Value = prescriptionService.Common.ProductName
                       },
                       new WorkflowParameter
                       {
                           Name = WorkflowTagDefinition.MedicationStrength.Name,
                           Value = prescriptionService.Common.MedicationStrength
                       },
                       new WorkflowParameter
                       {
                           Name = WorkflowTagDefinition.MedicationForm.Name,
                           Value = prescriptionService.Common.MedicationForm
                       },
                       new WorkflowParameter
                       {
                           Name = WorkflowTagDefinition.TxNumber.Name,
                           Value = prescriptionService.PrescriptionServiceSpecific.TxNumber.ToString()
                       }
                   };
        }

        /// <summary>
        /// Builds one parameter list per service, in input order. A null services list throws from
        /// Select, and an empty one passes an empty set of parameter lists.
        /// </summary>
        public virtual void BatchDelete(WorkflowMasterIdentifier workflowMasterIdentifier, bool setActiveService, List<PrescriptionServiceDataContract> services)
        {
            var parameters = new List<List<WorkflowParameter>>();
            parameters.AddRange(services.Select(GetParameters));

            CreateBatchWorkflow(WorkflowType.DeletePrescription, workflowMasterIdentifier, setActiveService, parameters, false);
        }

        #endregion
    }
}
