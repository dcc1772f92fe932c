/*
 * Opens a consult-prescription workflow for one prescription and relays DIS query, history, detail
 * and location data between the workflow and the screen. InitializeCore binds handlers to request
 * names and registers the seven credential response names, two message names, the workflow event
 * handler and completion with context, with base initialization last. Handlers that receive a
 * payload cast it, store it in the workflow data context under a request name, and then raise an
 * initialize-request-data event, whether or not anything was stored. Cancel and close both ignore
 * a null context: cancel ends the instance by its id, while close sends a Complete message.
 * Completion raises complete, carrying the workflow type, and then refresh.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class ConsultPrescriptionWorkflowProxy : WorkflowSlaveEntityProxyBase, IConsultPrescriptionWorkflowProxy
    {
        public ConsultPrescriptionWorkflowProxy(Func<Infrastructure.Client.Security.IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {

        }

        public override void InitializeCore()
        {
            // The history request is handled by PrescriptionHistory, which stores a flag under
            // this same name.
            AddRequest("Prescription.ConsultPrescription.WorkflowMessage.PrescriptionHistory", PrescriptionHistory);
            AddResponseRequest("GetDisCertificateCredentialForPrescriptionDetailsRequest");
            AddResponseRequest("GetDisCertificateCredentialForContinuePrescriptionSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForContinueProfileSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForPatientMedicationSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForMedicationPrescriptionFillSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForMedicationDispenseDetailRequest");
            AddResponseRequest("GetDisCertificateCredentialForContinueMedicationPrescriptionFillSummaryRequest");
            // The detail-display handler stores its payload under "DisPrescriptionQueryResponse",
            // not under its own name, so it shares that slot with OnConsultPrescriptionData.
            AddRequest("ConsultPrescription.DisDisplayPrescriptionDetailInformation", DisplayPrescriptionDetail);
            AddRequest("DisPrescriptionQueryResponse", OnConsultPrescriptionData);
            AddRequest("DisMedicationPrescriptionHistResponse", OnDisMedicationPrescriptionHistResponse);
            AddRequest("ConsultPrescription.DisShowLocationDetailRequest", DisShowLocationDetail);

            // Both message names are registered without a local handler; CloseConsultPrescription
            // answers the first by setting data under that name.
            AddMessageRequest("Prescription.ConsultPrescription.WorkflowMessage.CloseConsultPrescription");
            AddMessageRequest("Prescription.ConsultPrescription.WorkflowMessage.NoConsentConsultPrescription");
            // Here the event handler is registered before completion with context, the reverse of
            // the other two proxies; base initialization still comes last.
            AddWorkflowEventHandler();           //WorkflowManagerCacheDataChangeEvent
            AddCompletedWithContextRequest();    //consent workflow complete, to determine the workflow context

            base.InitializeCore();
        }


        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.ConsultPrescription;
            viewState = ViewState.NonPersistent;      //can create multiple consult prescription screen
        }

        public void CancelConsultPrescription(IWorkflowDataContext workflowDataContext)
        {
            // A null context makes the call return without doing anything.
            if (workflowDataContext == null)
                return;

            // Cancels the instance by its id, while CloseConsultPrescription ends the workflow by
            // sending a message instead.
            CancelWorkflow(workflowDataContext.InstanceId);
        }

        public void CloseConsultPrescription(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
                return;

            // Sends a WorkflowMessage whose response type is Complete under the close message
            // name, with null as the last argument.
            workflowDataContext.SetDataAsync("Prescription.ConsultPrescription.WorkflowMessage.CloseConsultPrescription", new WorkflowMessage { MessageTypeResponse = WorkflowMessageTypeResponse.Complete }, null);
        }

        private void PrescriptionHistory(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Records false under the same name the request was registered with; the request
            // contract is not read.
            workflowDataContext.TryAddRequestData("Prescription.ConsultPrescription.WorkflowMessage.PrescriptionHistory", false);
        }

        /// <summary>
        /// The location details that the dispenses editor asked for come back to the screen.
        /// </summary>
        private void DisShowLocationDetail(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Nothing is stored here: the request contract is passed on unchanged in the event,
            // under the name it arrived with.
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("ConsultPrescription.DisShowLocationDetailRequest", requestDataContract, workflowDataContext));
        }

        private void DisplayPrescriptionDetail(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            // The "as" cast gives null for any other payload type, and the inner DataContract is
            // checked as well. Either kind of miss skips storage but still raises the event below.
            var prescriptionServiceDataContract = requestDataContract.DefaultValue as WorkingWorkflowDataContract<PrescriptionServiceDataContract>;

            if (prescriptionServiceDataContract != null && prescriptionServiceDataContract.DataContract != null)
            {
                // Stored under the query-response name, so a detail display and a query response
                // write to the same entry.
                workflowDataContext.TryAddRequestData("DisPrescriptionQueryResponse", prescriptionServiceDataContract);
            }

            // Raised even when nothing was stored, under the detail-information name rather than
            // the storage name.
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("ConsultPrescription.DisDisplayPrescriptionDetailInformation", requestDataContract, workflowDataContext));
        }

        private void OnConsultPrescriptionData(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            // The same cast and check as DisplayPrescriptionDetail. The only difference is the
            // name the event is raised with.
            var prescriptionServiceDataContract = requestDataContract.DefaultValue as WorkingWorkflowDataContract<PrescriptionServiceDataContract>;

            if (prescriptionServiceDataContract != null && prescriptionServiceDataContract.DataContract != null)
            {
                workflowDataContext.TryAddRequestData("DisPrescriptionQueryResponse", prescriptionServiceDataContract);
            }

            // Raised under "DisPrescriptionQueryResponse" whether or not the payload was stored.
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("DisPrescriptionQueryResponse", requestDataContract, workflowDataContext));
        }

        private void OnDisMedicationPrescriptionHistResponse(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Only the payload itself is null-checked here; unlike the prescription handlers,
            // there is no inner data contract to test.
            var response = requestDataContract.DefaultValue as DisMedicationPrescriptionHistResponseDataContract;

            if (response != null)
            {
                workflowDataContext.TryAddRequestData("DisMedicationPrescriptionHistResponse", response);
            }

            // Raised under the history response name even when the cast failed and nothing was
            // stored.
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("DisMedicationPrescriptionHistResponse", requestDataContract, workflowDataContext));
        }

        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Complete is raised before refresh, the reverse of the abort proxy. Its DefaultValue
            // carries WorkflowType.ConsultPrescription, so a handler can read which workflow
            // ended.
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = WorkflowType.ConsultPrescription }, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        #region IService
        public void ConsultPrescription(WorkflowMasterIdentifier workflowMasterIdentifier, long rxNumber, string rxDisNumber, string txDisNumber, bool isDevice, PrescriptionServiceDataContract prescriptionSource, bool getDetailOnly, bool displayImportOptionMode)
        {
            // Seven parameters are passed, and the master identifier goes only as the
            // CreateWorkflow argument. Values are not checked: a call such as
            // ConsultPrescription(id, 1234, null, null, false, null, true, false) still sends all
            // seven entries, including the null RxDisNumber, TxDisNumber and PrescriptionSource.
            CreateWorkflow(WorkflowType.ConsultPrescription, workflowMasterIdentifier, new List<WorkflowParameter>
             {
                    new WorkflowParameter{Name = "RxNumber", Value = rxNumber},
                    new WorkflowParameter{Name = "RxDisNumber", Value = rxDisNumber},
                    new WorkflowParameter{Name = "TxDisNumber", Value = txDisNumber},
                    new WorkflowParameter{Name = "IsDevice", Value = isDevice},
                    new WorkflowParameter{Name = "PrescriptionSource", Value = prescriptionSource},
                    new WorkflowParameter{Name = "GetDetailOnly", Value = getDetailOnly},
                    new WorkflowParameter{Name = "DisplayImportOptionMode", Value = displayImportOptionMode},
             });
        }
        #endregion IService
    }
}
