/*
 * Drives the create-patient workflow from the client side. It registers the requests and messages
 * that the workflow can raise, and it starts new workflow instances with a patient source and
 * composite patient data. It also decides whether the pending patient data can be saved or
 * cancelled. Each local request handler raises an initialize event under its own key and then
 * raises a state refresh. The save and cancel checks both read the request data stored under
 * "Patient.CreatePatient.PatientCompositeDataContract", and SavePatient commits that same key.
 */
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Enums;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Patient;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Module.Patient.Proxy
{
    /// <summary>
    /// Derives from the master-entity base. The delete, merge and unmerge proxies derive from the
    /// slave base, and only they take a slave event provider factory.
    /// </summary>
    public class CreatePatientWorkflowProxy : WorkflowMasterEntityProxyBase, ICreatePatientWorkflowProxy
    {
        public CreatePatientWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        {

        }

        /// <summary>
        /// Binds seven keys to handlers in this class. The other names are registered by name
        /// alone, and two of those go through AddResponseRequest rather than AddMessageRequest. All
        /// of this happens before base.InitializeCore is called.
        /// </summary>
        public override void InitializeCore()
        {
            AddRequest("Patient.CreatePatient.PatientCompositeDataContract", RequestPatientCompositeDataContract);
            AddRequest("Printing.Printing.PrintingQueueDataContract", PrintingQueueRequest);
            AddRequest("PublishPatientSearchDisResultRequest", PublishPatientSearchDisResultRequest);
            AddRequest("StartPatientConsultationRequest", RequestStartPatientConsultationResult);
            AddRequest("DisplayUpdateFamilySelection", DisplayUpdateFamilySelection);
            // This key is handled by RequestPatientSearchDisResult. That handler raises its event
            // under this same parameters key, not under the result key registered two lines above.
            AddRequest("PublishPatientSearchDisParametersRequest", RequestPatientSearchDisResult);
            AddRequest("Patient.CreatePatient.SamePatientSelection", SimilarPatientSelectionRequest);


            AddMessageRequest("DisplayUpdateFamilyConfirmation");
            AddMessageRequest("Patient.CreatePatient.WorkflowMessage.CopyCoverage");
            AddMessageRequest("AddPatientPromptPatientRecordType");
            AddMessageRequest("Patient.WorkflowMessage.NmsAskLinkTypeRequest");
            AddMessageRequest("Patient.WorkflowMessage.TorsaTroErrorRequest");
            AddMessageRequest("Patient.WorkflowMessage.TorsaTroEmarErrorRequest");
            AddMessageRequest("Prescription.Notification.TorsaTroPatientVerbalConsent");
            AddMessageRequest("Patient.WorkflowMessage.TorsaTroDesactivationRequest");
            AddMessageRequest("Patient.WorkflowMessage.TorsaTroDesactivationConfirmationRequest");
            AddMessageRequest("Patient.WorkflowMessage.TorsaTroDesactivationOtherReasonRequest");
            AddMessageRequest("Patient.CreatePatient.WorkflowMessage.SimilarPatientFound");
            AddMessageRequest("Patient.PatientWorkflow.WorkflowMessage.CompleteExternalProviderInformation");
            AddResponseRequest("Patient.PatientWorkflow.WorkflowMessage.PrintPharmaConnectRegistrationLeaflet");
            AddMessageRequest("Patient.PatientWorkflow.WorkflowMessage.PharmacyLinkSyncPatientWaitAfterTaskRequest");
            AddMessageRequest("Patient.PatientWorkflow.WorkflowMessage.PharmacyLinkSyncPatientErrorRequest");
            AddMessageRequest("Patient.WorkflowMessage.UpdatePatientQuebecPhn");
            AddResponseRequest("Patient.WorkflowMessage.AskConsentRequest");
            // The slave proxies in this document call AddCompletedWithContextRequest instead. This
            // proxy uses AddCompletedRequest together with a workflow event handler.
            AddCompletedRequest();
            AddWorkflowEventHandler();

            base.InitializeCore();
        }

        /// <summary>
        /// Pairs the CreatePatient type with the Update view state. Update is neither Idle nor
        /// Read, and the save and cancel checks below require a view state that is neither.
        /// </summary>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.CreatePatient;
            viewState = ViewState.Update;
        }

        /// <summary>
        /// Raises the initialize event before the refresh, so listeners receive the patient
        /// composite data before the state refresh is raised.
        /// </summary>
        private void RequestPatientCompositeDataContract(WorkflowRequestDataContract requestPatientCompositeDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Patient.CreatePatient.PatientCompositeDataContract", requestPatientCompositeDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            // The refresh is raised before the created id is read and before completion is
            // reported.
            RaiseOnRefreshState(workflowDataContext);

            // patientGuid stays null when the instance or its Data is null. TryGetValue also
            // leaves it null when there is no "CreatedPatient" entry, so completion is still
            // raised in those cases, with a null DefaultValue.
            object patientGuid = null;
            if (workflowInstanceDataContract != null && workflowInstanceDataContract.Data != null)
            {
                workflowInstanceDataContract.Data.TryGetValue("CreatedPatient", out patientGuid);
            }
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = patientGuid }, workflowDataContext, true));
        }

        /// <summary>
        /// Starts a CreatePatient workflow with a null source. Both named parameters are always
        /// sent, even when their values are null. The callback and instanceId are passed straight
        /// to CreateWorkflow.
        /// </summary>
        public void Create(WorkflowPatientCompositeDataContract workflowPatientCompositeDataContract = null, Action<IWorkflowDataContext> callback = null, Guid? instanceId = null)
        {
            CreateWorkflow(WorkflowType.CreatePatient, null, new List<WorkflowParameter>
            {
                new WorkflowParameter {Name = "CreatePatientSource", Value = null },
                new WorkflowParameter {Name = "WorkflowPatientCompositeData", Value = workflowPatientCompositeDataContract },
            }, callback, instanceId);
        }

        /// <summary>
        /// Sends a CopyPatient source that points at patientUniqueId, with null patient data and no
        /// callback.
        /// </summary>
        public void CopyPatient(Guid patientUniqueId, Guid? instanceId = null)
        {
            CreateWorkflow(WorkflowType.CreatePatient, null, new List<WorkflowParameter>
            {
                new WorkflowParameter
                {
                    Name = "CreatePatientSource",
                    Value = new CreatePatientSourceDataContract
                    {
                        SourceType = CreatePatientSourceType.CopyPatient,
                        SourceUniqueId = patientUniqueId,
                    },
                },
                new WorkflowParameter
                {
                    Name = "WorkflowPatientCompositeData",
                    Value = null,
                },
            }, null, instanceId);
        }

        /// <summary>
        /// The caller chooses the source type. Unlike Create and CopyPatient, instanceId is
        /// required here, while patientLinkGuid may be null and is stored on the source contract as
        /// given.
        /// </summary>
        public void CreatePatientFromSource(CreatePatientSourceType sourceType, Guid sourceUniqueId, Guid instanceId, Guid? patientLinkGuid, WorkflowPatientCompositeDataContract workflowPatientCompositeDataContract = null)
        {
            CreateWorkflow(WorkflowType.CreatePatient, null, new List<WorkflowParameter>
            {
                new WorkflowParameter
                {
                    Name = "CreatePatientSource",
                    Value = new CreatePatientSourceDataContract
                    {
                        SourceType = sourceType,
                        SourceUniqueId = sourceUniqueId,
                        PatientLinkGuid = patientLinkGuid
                    },
                },
                new WorkflowParameter
                {
                    Name = "WorkflowPatientCompositeData",
                    Value = workflowPatientCompositeDataContract,
                },
            }, null, instanceId);
        }

        /// <summary>
        /// Returns true only when all of the following hold: the context is not null, it holds
        /// request data, its view state is active, no CopyCoverage notification is pending, and a
        /// patient composite contract is present.
        /// </summary>
        public bool CanSavePatient(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
            {
                return false;
            }

            // The view state comes from ManageWorkflow only when its key equals the context's
            // workflow type; any other type is treated as Idle. For example, a context whose type
            // does not match the key gets Idle, so the condition below fails and the method
            // returns false.
            ViewState currentViewState = ManageWorkflow.Key.Equals(workflowDataContext.WorkflowType) ? ManageWorkflow.Value : ViewState.Idle;

            if (workflowDataContext.RequestDataCount > 0 && currentViewState != ViewState.Idle && currentViewState != ViewState.Read)
            {
                // A pending CopyCoverage message blocks saving, even when valid patient data is
                // present.
                if (workflowDataContext.Notifications.Any(i => i.NotificationName == "Patient.CreatePatient.WorkflowMessage.CopyCoverage"))
                {
                    return false;
                }

                workflowDataContext.TryGetRequestData("Patient.CreatePatient.PatientCompositeDataContract", out object patientData);
                if (patientData != null)
                {
                    // The request data may arrive wrapped in a WorkingWorkflowDataContract, whose
                    // DataContract is unwrapped, or as a bare
                    // WorkflowPatientCompositeDataContract. Any other type yields null and falls
                    // through to false.
                    if ((patientData is WorkingWorkflowDataContract<WorkflowPatientCompositeDataContract> workingWorkflowPatientCompositeDataContract ? workingWorkflowPatientCompositeDataContract.DataContract : patientData as WorkflowPatientCompositeDataContract) != null)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the same view-state and request-count rule as CanSavePatient, but ignores
        /// notifications. Cancelling is refused when the patient data reports ReturnedEditMode.
        /// </summary>
        public bool CanCancelPatient(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
            {
                return false;
            }

            ViewState currentViewState = ManageWorkflow.Key.Equals(workflowDataContext.WorkflowType) ? ManageWorkflow.Value : ViewState.Idle;

            workflowDataContext.TryGetRequestData("Patient.CreatePatient.PatientCompositeDataContract", out object patientData);
            // Only a bare WorkflowPatientCompositeDataContract is tested for ReturnedEditMode.
            // Wrapped data skips this test and is judged by the final condition alone.
            if (patientData != null && patientData is WorkflowPatientCompositeDataContract workflowPatientCompositeDataContract && workflowPatientCompositeDataContract.ReturnedEditMode)
            {
                return false;
            }

            // For example, a context with two request data entries and a matching type in Update
            // state returns true. The same context in Read state returns false.
            return workflowDataContext.RequestDataCount > 0 && currentViewState != ViewState.Idle && currentViewState != ViewState.Read;
        }

        /// <summary>
        /// Commits the data stored under the same key that CanSavePatient inspects, then raises a
        /// refresh for this context.
        /// </summary>
        public void SavePatient(IWorkflowDataContext workflowDataContext)
        {
            workflowDataContext.SetData("Patient.CreatePatient.PatientCompositeDataContract");
            RaiseOnRefreshState(workflowDataContext);
        }
        /// <summary>
        /// The context must not be null, because Cancel is called on it directly. A refresh, with a
        /// null context, is raised only when Cancel returns true; otherwise nothing is raised.
        /// </summary>
        public void CancelSavePatient(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext.Cancel())
            {
                RaiseOnRefreshState(null);
            }
        }

        /// <summary>
        /// Returns the key that SavePatient commits and that the save and cancel checks read.
        /// </summary>
        public string GetPatientDataContractRequest()
        {
            return "Patient.CreatePatient.PatientCompositeDataContract";
        }
        /// <summary>
        /// This handler and the ones below follow the same pattern: raise the initialize event
        /// under the key registered for them, then raise a refresh for the same context.
        /// </summary>
        private void PrintingQueueRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Printing.Printing.PrintingQueueDataContract", requestDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        private void PublishPatientSearchDisResultRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("PublishPatientSearchDisResultRequest", requestDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);

        }
        private void RequestStartPatientConsultationResult(WorkflowRequestDataContract dataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("StartPatientConsultationRequest", dataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }
        private void DisplayUpdateFamilySelection(WorkflowRequestDataContract dataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("DisplayUpdateFamilySelection", dataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }
        private void RequestPatientSearchDisResult(WorkflowRequestDataContract dataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("PublishPatientSearchDisParametersRequest", dataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// Handles the similar-patient selection request under the "SamePatientSelection" key
        /// registered in InitializeCore.
        /// </summary>
        private void SimilarPatientSelectionRequest(WorkflowRequestDataContract dataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Patient.CreatePatient.SamePatientSelection", dataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }
    }
}
