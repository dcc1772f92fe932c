/*
 * Reacts to workflow and UI events for the professional-service screen. It creates, updates,
 * saves, cancels and selects services, moves document data into and out of workflow request data,
 * and settles the view once a workflow finishes. Create, update, save and cancel go through either
 * the create or the update workflow proxy, and CurrentProfessionalService holds the service being
 * worked on. The workflow data context in _currentContext gates stash, save and workflow-event
 * handling, and it is reset to null on selection and on completion. Completion publishes follow-up
 * events, navigates the service list, and then recomputes command bindings and ViewState.
 */
using Infrastructure.DataContract.ProfessionalService;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.ProfessionalService;
using Unity;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.PrismEvents;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using Ixbenia.Data.RxConsultAction.Eco;
using Ixbenia.Data.RxConsultAction.Fax;
using Ixbenia.Data.RxConsultAction.Print;
using System;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Module.ProfessionalService.Commands;
using Pharmacy.RichDocument;
using Microsoft.Practices.ObjectBuilder2;
using Infrastructure.Common;

namespace Pharmacy.Presentation.Module.ProfessionalService.CompositeViewModels
{
    public partial class ProfessionalServiceCompositeViewModel : WorkflowViewModel, IViewModelNavigationService, INavigationService, IDashboardEventProvider
    {
        /// <summary>
        /// Handles a finished workflow in three ways. A create adds the service to the list, an
        /// update refreshes it, and any other workflow type, including delete, clears the current
        /// service and refreshes the list. It always ends with no current context, refreshed
        /// command bindings, and Read or Idle view state.
        /// </summary>
        internal void InternalWorkflowCompleted(object sender, CompleteWorkflowEventArgs e)
        {
            // Runs first for every workflow type, so RxConsultAction state tied to this instance
            // is cleared even when the request contract is not a professional service.
            EventManager.Publish(new ClearRxConsultActionIxbeniaEvent
            {
                InstanceId = e.WorkflowDataContext.InstanceId
            });

            // Null when the request's default value is not a ProfessionalServiceDataContract. A
            // null here sends create and update workflows into the final else branch.
            var professionalService = e.RequestDataContract.DefaultValue as ProfessionalServiceDataContract;
            if(professionalService != null && e.WorkflowDataContext.WorkflowType == WorkflowType.CreateProfessionalService)
            {
                // A create that ended with a cancelled record only clears the composite view. It
                // is never added to the list and its faxes are not processed.
                if (professionalService.Status == RecordStatus.Cancelled)
                    EventManager.Publish(new ClearProfessionalServiceCompositeViewEvent());
                else
                {
                    // The list is updated before any faxes are handled, so the new service is
                    // already shown when fax processing publishes its own events.
                    OnProfessionalServiceAdded(professionalService);

                    object faxes;
                    // Fax documents are read from the same request-data key that
                    // OnStashDataDocumentProfessionalServiceEvent writes, so faxes stashed during
                    // the workflow are sent on completion.
                    e.WorkflowDataContext.TryGetRequestData("ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionFaxDocument", out faxes);
                    if (faxes != null)
                    {
                        var faxArray = faxes as RxConsultActionFax[];
                        if (faxArray != null)
                        {
                            // Fax processing needs the active patient and user plus the dispatcher
                            // and event manager, and it is only reached when the stored value
                            // really is an RxConsultActionFax array.
                            FaxHelper.ProcessFax(faxArray, ViewModelFactory.ApplicationContext.ActivePatient, ViewModelFactory.ApplicationContext.ActiveUser, Dispatcher, EventManager);
                        }
                    }
                }

                // Runs for cancelled and saved creates alike. The null check on Outputs lets a
                // create that produced no outputs skip this step quietly.
                object outputCompletedTasksObj;
                if (e.WorkflowDataContext.Outputs != null && e.WorkflowDataContext.Outputs.TryGetValue("CompletedTaskItems", out outputCompletedTasksObj))
                {
                    var outputCompletedTasks = outputCompletedTasksObj as TaskItemCollectionDataContract;

                    // The null-conditional comparison treats a missing or wrongly typed value the
                    // same as an empty collection. For example, two completed tasks trigger one
                    // refresh, and zero tasks trigger none.
                    if (outputCompletedTasks?.Any() == true)
                    {
                        EventManager.Publish(new RefreshWorkOrderStatusesEvent());
                    }
                }

            }
            else if(professionalService != null && e.WorkflowDataContext.WorkflowType == WorkflowType.UpdateProfessionalService)
            {
                // Clearing the context before OnProfessionalServiceUpdated keeps later stash or
                // save events from acting on the finished update workflow.
                _currentContext = null;
                OnProfessionalServiceUpdated(professionalService);
            }
            else
            {
                // Only a delete that returned the deleted record under the "ProfessionalService"
                // output key announces AfterDeleteProfessionalServiceEvent. The clearing below
                // runs either way.
                if(e.WorkflowDataContext.WorkflowType == WorkflowType.DeleteProfessionalService && e.WorkflowDataContext.Outputs.ContainsKey("ProfessionalService"))
                {
                    var professionalServiceDelete = e.WorkflowDataContext.Outputs["ProfessionalService"] as ProfessionalServiceDataContract;
                    EventManager.Publish(new AfterDeleteProfessionalServiceEvent { ProfessionalService = professionalServiceDelete });
                }
                // Dropping the current service before the Refresh navigation stops the list from
                // reselecting a record that may no longer exist.
                CurrentProfessionalService = null;
                RequestNavigate(ProfessionalServiceList, NavigationRequestType.Refresh);
                EventManager.Publish(new ClearProfessionalServiceCompositeViewEvent());
            }
            // Every branch ends with no current context, so the next workflow has to set it again
            // before stash, save or workflow events take effect.
            _currentContext = null;

            // Covers a delete whose request contract still matches the service held as current,
            // clearing it and the composite view.
            if(e.WorkflowDataContext.WorkflowType == WorkflowType.DeleteProfessionalService && professionalService != null && CurrentProfessionalService != null && professionalService.UniqueId == CurrentProfessionalService.UniqueId)
            {
                CurrentProfessionalService = null;
                EventManager.Publish(new ClearProfessionalServiceCompositeViewEvent());
            }

            // Command bindings are refreshed before ViewState changes so the commands match the
            // cleared or updated selection.
            RefreshCommandBinding();
            // Read while a service remains selected, otherwise Idle. Completion never leaves the
            // view in Update state.
            ViewState = CurrentProfessionalService != null || CurrentProfessionalService != null
                ? ViewState.Read
                : ViewState.Idle;
        }

        /// <summary>
        /// Forwards a stash request only for the workflow this view model is editing, and only
        /// while a patient is active. Other instances' stash notifications are ignored.
        /// </summary>
        private void OnStash(object sender, WorkflowDataContextEventArgs e)
        {
            if (_currentContext == null || ActivePatient == null)
            {
                return;
            }

            if (_currentContext != null)
            {
                if (!_currentContext.InstanceId.Equals(e.DataContext.InstanceId))
                {
                    return;
                }
            }

            // Subscribers receive the workflow data context to stash the professional service
            // into. The event carries the context from the notification, which the previous check
            // has matched against _currentContext.
            EventManager.Publish(new GetProfessionalServiceForStashEvent { StashworkflowDataContext = e.DataContext });
        }

        /// <summary>
        /// Drops events that carry no payload, then moves the work onto the UI thread, where the
        /// current-context check happens under the _currentContextLoad lock.
        /// </summary>
        private void OnWorkflowEvent(object sender, WorkflowEventArgs workflowEventArgs)
        {
            if (workflowEventArgs == null || workflowEventArgs.WorkflowEvent == null || workflowEventArgs.WorkflowEvent.Data == null)
            {
                return;
            }

            Dispatcher.LaunchInUiThread(
                () =>
                {
                    lock (_currentContextLoad)
                    {
                        // The check sits inside the lock and on the UI thread, so the context
                        // cannot be swapped between the check and the handling. Events from any
                        // other workflow instance are ignored.
                        if (_currentContext == null || !IsCurrentContext(workflowEventArgs.WorkflowDataContext))
                        {
                            return;
                        }

                        InternalWorkflowEvent(workflowEventArgs);
                    }
                });
        }

        /// <summary>
        /// Handles only ModifyRxAfterClaimRefusalRequest events. The request payload is copied into
        /// the workflow's request data under the same key name for later workflow steps.
        /// </summary>
        private void InternalWorkflowEvent(WorkflowEventArgs workflowEventArgs)
        {
            if (workflowEventArgs.WorkflowEvent.Type == WorkflowEventType.ModifyRxAfterClaimRefusalRequest)
            {
                var modifyDataContract = workflowEventArgs.WorkflowEvent.Data as ModifyRxAfterClaimRefusalDataContract;
                // A payload of another type is ignored, so nothing is added to the request data.
                if (modifyDataContract == null)
                    return;

                workflowEventArgs.WorkflowDataContext.TryAddRequestData("ModifyRxAfterClaimRefusalRequest", modifyDataContract);
            }
        }

        /// <summary>
        /// Unlike OnStash, no instance match is needed. Whatever workflow is current when the shell
        /// closes is offered for stashing, provided a patient is active.
        /// </summary>
        private void OnShellClosing(ShellClosingEvent obj)
        {
            if (_currentContext == null || ActivePatient == null)
            {
                return;
            }

            EventManager.Publish(new GetProfessionalServiceForStashEvent { StashworkflowDataContext = _currentContext });
        }

        /// <summary>
        /// Announces the new service and then asks the list to insert it in sorted order, passing
        /// it under the "NewService" parameter.
        /// </summary>
        private void OnProfessionalServiceAdded(ProfessionalServiceDataContract professionalService)
        {
            EventManager.Publish(new ProfessionalServiceAddedEvent { ProfessionalService = professionalService });
            var viewParamerters = new ViewParameterCollection
            {
                {"NewService", professionalService}
            };
            RequestNavigate(ProfessionalServiceList, NavigationRequestType.AddAndSort, viewParamerters);
        }

        /// <summary>
        /// Picks how the list reflects an updated service. If the active workflow is still the
        /// update of this same service, the item is re-inserted in sorted order. Otherwise the
        /// whole list is refreshed.
        /// </summary>
        private void OnProfessionalServiceUpdated(ProfessionalServiceDataContract professionalService)
        {
            IWorkflowDataContext currentWorkflow = WorkflowClientController.ActiveWorkflow;
            var viewParamerters = new ViewParameterCollection { { "UpdateService", professionalService } };
            // The key comparison uses the service's UniqueId. Another active workflow, or an
            // update of a different service, falls to Refresh.
            if (currentWorkflow != null && currentWorkflow.Key == professionalService.UniqueId && currentWorkflow.WorkflowType == WorkflowType.UpdateProfessionalService)
            {
                RequestNavigate(ProfessionalServiceList, NavigationRequestType.AddAndSort, viewParamerters);
            }
            else
            {
                RequestNavigate(ProfessionalServiceList, NavigationRequestType.Refresh, viewParamerters);
            }

            // Replaces the current service only when it is the same record, so an update of
            // another service does not change the selection.
            if (CurrentProfessionalService != null && CurrentProfessionalService.UniqueId == professionalService.UniqueId)
            {
                CurrentProfessionalService = professionalService;
            }
        }

        /// <summary>
        /// Makes the selected service current. If the service has its own open workflow, that
        /// workflow becomes active. If it has none and some other unrelated workflow is active, a
        /// patient-file consultation is started.
        /// </summary>
        internal void OnProfessionalServiceSelected(ProfessionalServiceSelectedEvent professionalServiceSelectedEvent)
        {
            if (professionalServiceSelectedEvent.ProfessionalService != null)
            {
                // The service's UniqueId is used as the workflow key, matching the key check in
                // OnProfessionalServiceUpdated.
                var workflowDataContext = WorkflowClientController.FindWorkflowByKey(professionalServiceSelectedEvent.ProfessionalService.UniqueId, null);
                // A consultation is started only when no workflow belongs to the service and the
                // active workflow is a real, non-consultation workflow that is not a note
                // workflow. Selecting while already consulting does not restart it.
                if (workflowDataContext == null
                    && ViewModelFactory.ApplicationContext.ActiveWorkflow != null
                    && ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType != WorkflowType.Unknown
                    && ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType != WorkflowType.ConsultPatient
                    && ViewModelFactory.ApplicationContext.ActiveWorkflow.IsProfessionalServiceNoteWorkflow == false)
                {
                    WorkflowClientController.StartConsultationPatientFile(new ConsultationPatientFileParameter(ActivePatientUniqueId));
                }

                // Any proxy and context left from the previous selection are dropped, so save,
                // cancel and stash cannot reach the old service's workflow.
                _currentProfessionalServiceProxy = null;
                _currentContext = null;

                if (workflowDataContext != null)
                {
                    WorkflowClientController.SetActiveWorkflow(workflowDataContext);
                    CurrentProfessionalService = professionalServiceSelectedEvent.ProfessionalService;
                }
                else
                {
                    CurrentProfessionalService = professionalServiceSelectedEvent.ProfessionalService;
                }
            }
            // Runs even when the event carries no service. For example, a service with 3 attached
            // images gives a count of 3, and a null service or null image array gives 0.
            EventManager.Publish(new SetScannedImagesTabVisibilityEvent
            {
                ImagesCount = professionalServiceSelectedEvent.ProfessionalService != null && professionalServiceSelectedEvent.ProfessionalService.AttachedImages != null ? professionalServiceSelectedEvent.ProfessionalService.AttachedImages.Length : 0
            });
            RefreshCommandBinding();
            // Update wins over Read when an update workflow is selected. Idle applies only when
            // nothing is current.
            ViewState = IsUpdateWorkflowSelected() ? ViewState.Update : (CurrentProfessionalService != null ? ViewState.Read : ViewState.Idle);
        }

        /// <summary>
        /// Passes the new patient on to the module's own event before command bindings are
        /// re-evaluated for that patient.
        /// </summary>
        private void OnPatientChanged(PatientSelectionChangedEvent patientSelectionEvent)
        {
            EventManager.Publish(new PatientChangedProfessionalServiceEvent() { Patient = patientSelectionEvent.ActivePatient });
            RefreshCommandBinding();
        }
        /// <summary>
        /// Prescription service checks and selections only affect which commands can run, so both
        /// handlers just refresh the bindings.
        /// </summary>
        private void OnPrescriptionServiceCheckedChanged(PrescriptionServiceCheckedChangedEvent e)
        {
            RefreshCommandBinding();
        }
        private void OnPrescriptionServiceSelection(PrescriptionServiceSelectionEvent e)
        {
            RefreshCommandBinding();
        }

        /// <summary>
        /// Builds a new, unsaved service from the create request by copying each field across
        /// unchanged.
        /// </summary>
        private void OnCreateProfessionalService(CreateProfessionalServiceEvent createProfessionalServiceEvent)
        {
            var ps = new ProfessionalServiceDataContract
            {
                HealthProfessionalUniqueId = createProfessionalServiceEvent.HealthProfessionalUniqueId,
                ProductUniqueId = createProfessionalServiceEvent.ProductUniqueId,
                Type = createProfessionalServiceEvent.ServiceType,
                PrescriptionUniqueId = createProfessionalServiceEvent.PrescriptionUniqueId,
                RxNumber = createProfessionalServiceEvent.RxNumber,
                DisProduct = createProfessionalServiceEvent.DisProduct,
                DisHealthProfessional = createProfessionalServiceEvent.DisHealthProfessional,
                DisRxNumber = createProfessionalServiceEvent.DisRxNumber,
                IsRxDis = createProfessionalServiceEvent.IsDisRx,
                IsElectronicRx = createProfessionalServiceEvent.IsElectronicRx,
                SelectedPrescriptionServices = createProfessionalServiceEvent.SelectedPrescriptionServices,
                SelectedElectronicPrescriptionServices = createProfessionalServiceEvent.SelectedElectronicPrescriptionServices,
                ProfessionalServiceSource = createProfessionalServiceEvent.ProfessionalServiceSource,
                Subtype = createProfessionalServiceEvent.ServiceSubtype,
                Payload = createProfessionalServiceEvent.Payload
            };
            // The service is made current before the workflow starts, so handlers that run during
            // Create already see it.
            CurrentProfessionalService = ps;
            _createProfessionalServiceWorkflowProxy.Create(WorkflowClientController.CurrentMasterWorkflowDataContext, ps);
            // The create proxy becomes the current one only after Create has been called on it.
            _currentProfessionalServiceProxy = _createProfessionalServiceWorkflowProxy;
        }

        /// <summary>
        /// Starts an update workflow under a copy of the current master identifier. Nothing happens
        /// without a master workflow, with an empty master or service id, or with a cancelled
        /// service.
        /// </summary>
        private void OnUpdateProfessionalService(UpdateProfessionalServiceEvent updateProfessionalServiceEvent)
        {
            IMasterWorkflowDataContext currentMasterWorkflowDataContext = WorkflowClientController.CurrentMasterWorkflowDataContext;
            // The cloned identifier is passed to the proxy instead of the master context's own
            // instance.
            WorkflowMasterIdentifier masterIdentifier = currentMasterWorkflowDataContext != null && currentMasterWorkflowDataContext.MasterIdentifier != null ? currentMasterWorkflowDataContext.MasterIdentifier.Clone() as WorkflowMasterIdentifier : null;

            if (masterIdentifier == null || masterIdentifier.MasterInstanceId == Guid.Empty || updateProfessionalServiceEvent.ProfessionalService == null || updateProfessionalServiceEvent.ProfessionalService.UniqueId == Guid.Empty || updateProfessionalServiceEvent.ProfessionalService.Status == RecordStatus.Cancelled)
            {
                return;
            }
            // An explicit AutoUpdate on the event wins. When it is null, the source decides. For
            // example, null with source Workflow gives true, and false gives false whatever the
            // source.
            bool autoUpdate = updateProfessionalServiceEvent.AutoUpdate ?? updateProfessionalServiceEvent.ProfessionalService.ProfessionalServiceSource == ProfessionalServiceSource.Workflow;
            CurrentProfessionalService = updateProfessionalServiceEvent.ProfessionalService;
            _updateProfessionalServiceWorkflowProxy.Update(updateProfessionalServiceEvent.ProfessionalService, masterIdentifier, autoUpdate, false);
            _currentProfessionalServiceProxy = _updateProfessionalServiceWorkflowProxy;
        }

        /// <summary>
        /// Writes the screen's output into the current workflow's professional data contract, marks
        /// it submitted, and hands the context to the create or update proxy to save.
        /// </summary>
        private void OnSaveProfessionalService(SaveProfessionalServiceEvent saveProfessionalServiceEvent)
        {
            if (_currentContext == null)
            {
                return;
            }

            object dataContract;
            // The contract is read from the context's professional data context, so the edits
            // below change the object the proxy will save.
            var professionalDataContract = _currentContext.GetProfessionalDataContext(out dataContract).DataContract as ProfessionalServiceDataContract;

            // Eco output is serialized into Payload along with its saved service data. Any other
            // source stores its output string directly.
            if (saveProfessionalServiceEvent.ProfessionalServiceSource == ProfessionalServiceSource.Eco)
            {
                professionalDataContract.Payload = saveProfessionalServiceEvent.ProfessionalServiceEcoOutput.Serialize();
                professionalDataContract.ProfessionalServiceSavedServiceData = saveProfessionalServiceEvent.ProfessionalServiceSavedServiceData;
            }
            else
            {
                professionalDataContract.Payload = saveProfessionalServiceEvent.ProfessionalServiceOutput;
            }
            professionalDataContract.Account = saveProfessionalServiceEvent.Account;
            professionalDataContract.SpecialConsiderations = saveProfessionalServiceEvent.SpecialConsiderations;

            // Only an update of an existing record asks whether pricing should be reset. The
            // answer is read right after Publish, so only a subscriber that sets the flag during
            // the publish call changes it.
            if (_currentContext.WorkflowType == WorkflowType.UpdateProfessionalService && CurrentProfessionalService.UniqueId != Guid.Empty)
            {
                var getIsResetDetailPricingPricingPolicyEvent = new GetIsResetDetailPricingPricingPolicyEvent();
                EventManager.Publish(getIsResetDetailPricingPricingPolicyEvent);
                if (getIsResetDetailPricingPricingPolicyEvent.IsResetDetailPricingPricingPolicy)
                {
                    // A reset blanks the price code and description and removes the total cost.
                    professionalDataContract.PriceCode = string.Empty;
                    professionalDataContract.PriceCodeDescription = string.Empty;
                    professionalDataContract.TotalCost = null;
                }
            }

            // Marked submitted after all payload and pricing changes are in place, and before the
            // proxy saves.
            _currentContext.GetProfessionalDataContext(out dataContract).IsSubmitted = true;

            // The update proxy saves only a non-Workflow update of an existing record. Anything
            // else, including a Workflow-sourced update, is saved through the create proxy.
            if (_currentContext.WorkflowType == WorkflowType.UpdateProfessionalService && saveProfessionalServiceEvent.ProfessionalServiceSource != ProfessionalServiceSource.Workflow && CurrentProfessionalService.UniqueId != Guid.Empty)
            {
                _updateProfessionalServiceWorkflowProxy.SaveProfessionalService(_currentContext);
            }
            else
            {
                _createProfessionalServiceWorkflowProxy.SaveProfessionalService(_currentContext);
            }
        }

        /// <summary>
        /// Moves document data between the event and the target workflow's request data.
        /// RetrieveMode reads each requested item into the event. Otherwise each requested
        /// non-empty item is written and stashed under its key.
        /// </summary>
        private void OnStashDataDocumentProfessionalServiceEvent(StashDataDocumentProfessionalServiceEvent stashDataDocumentProfessionalServiceEvent)
        {
            IWorkflowDataContext currentWorkflow = GetWorkflowDataContextFromWorkflowInstanceId(stashDataDocumentProfessionalServiceEvent.WorkflowInstanceId);
            // An unknown or missing instance id leaves the event untouched.
            if (currentWorkflow == null)
            {
                return;
            }

            if (stashDataDocumentProfessionalServiceEvent.RetrieveMode)
            {
                // In RetrieveMode each Process flag selects one key. A value of the wrong type
                // leaves the event's existing value in place.
                if (stashDataDocumentProfessionalServiceEvent.ProcessSavedServiceData)
                {
                    object savedServicesObj;
                    currentWorkflow.TryGetRequestData("ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionSavedServiceData", out savedServicesObj);
                    if (savedServicesObj != null)
                    {
                        var savedService = savedServicesObj as string;
                        if (savedService != null)
                        {
                            stashDataDocumentProfessionalServiceEvent.SavedServiceData = savedService;
                        }
                    }
                }

                if (stashDataDocumentProfessionalServiceEvent.ProcessEco)
                {
                    object ecosObj;
                    currentWorkflow.TryGetRequestData("ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionEcoDocument", out ecosObj);
                    if (ecosObj != null)
                    {
                        var ecos = ecosObj as RxConsultActionEco[];
                        if (ecos != null)
                        {
                            stashDataDocumentProfessionalServiceEvent.RxConsultActionEcos = ecos;
                        }
                    }
                }

                if (stashDataDocumentProfessionalServiceEvent.ProcessPrint)
                {
                    object printObj;
                    currentWorkflow.TryGetRequestData("ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionPrintedDocument", out printObj);
                    if (printObj != null)
                    {
                        var rxConsultActionPrint = printObj as RxConsultActionPrint;
                        if (rxConsultActionPrint != null)
                        {
                            stashDataDocumentProfessionalServiceEvent.RxConsultActionPrint = rxConsultActionPrint;
                        }

                    }
                }

                if (stashDataDocumentProfessionalServiceEvent.ProcessFax)
                {
                    object faxesObj;
                    currentWorkflow.TryGetRequestData("ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionFaxDocument", out faxesObj);
                    if (faxesObj != null)
                    {
                        var faxes = faxesObj as RxConsultActionFax[];
                        if (faxes != null)
                        {
                            stashDataDocumentProfessionalServiceEvent.RxConsultActionFaxes = faxes;
                        }
                    }
                }

                if (stashDataDocumentProfessionalServiceEvent.ProcessPayload)
                {
                    object payloadObj;
                    currentWorkflow.TryGetRequestData("ProfessionalService.ProfessionalServiceWorkflow.ProfessionalServicePayload", out payloadObj);
                    if (payloadObj != null)
                    {
                        var payload = payloadObj as string;
                        if (payload != null)
                        {
                            stashDataDocumentProfessionalServiceEvent.Payload = payload;
                        }
                    }
                }
            }
            else
            {
                // Strings are written only when not blank and objects only when not null, so an
                // empty value never overwrites data already stashed under that key.
                if (stashDataDocumentProfessionalServiceEvent.ProcessSavedServiceData && !string.IsNullOrWhiteSpace(stashDataDocumentProfessionalServiceEvent.SavedServiceData))
                {
                    currentWorkflow.TryAddRequestData("ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionSavedServiceData", stashDataDocumentProfessionalServiceEvent.SavedServiceData);
                    // Each key is stashed right after its value is added, one key per call, so
                    // only the items requested in this event are stashed.
                    currentWorkflow.Stash("ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionSavedServiceData");
                }

                if (stashDataDocumentProfessionalServiceEvent.ProcessEco && stashDataDocumentProfessionalServiceEvent.RxConsultActionEcos != null)
                {
                    currentWorkflow.TryAddRequestData("ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionEcoDocument", stashDataDocumentProfessionalServiceEvent.RxConsultActionEcos);
                    currentWorkflow.Stash("ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionEcoDocument");
                }

                if (stashDataDocumentProfessionalServiceEvent.ProcessPrint && stashDataDocumentProfessionalServiceEvent.RxConsultActionPrint != null)
                {
                    currentWorkflow.TryAddRequestData("ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionPrintedDocument", stashDataDocumentProfessionalServiceEvent.RxConsultActionPrint);
                    currentWorkflow.Stash("ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionPrintedDocument");
                }

                if (stashDataDocumentProfessionalServiceEvent.ProcessFax && stashDataDocumentProfessionalServiceEvent.RxConsultActionFaxes != null)
                {
                    currentWorkflow.TryAddRequestData("ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionFaxDocument", stashDataDocumentProfessionalServiceEvent.RxConsultActionFaxes);
                    currentWorkflow.Stash("ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionFaxDocument");
                }

                if (stashDataDocumentProfessionalServiceEvent.ProcessPayload && !string.IsNullOrWhiteSpace(stashDataDocumentProfessionalServiceEvent.Payload))
                {
                    currentWorkflow.TryAddRequestData("ProfessionalService.ProfessionalServiceWorkflow.ProfessionalServicePayload", stashDataDocumentProfessionalServiceEvent.Payload);
                    currentWorkflow.Stash("ProfessionalService.ProfessionalServiceWorkflow.ProfessionalServicePayload");
                }
            }
        }

        /// <summary>
        /// A null id gives null. The id of the context being edited returns _currentContext without
        /// a lookup, and any other id is looked up through the workflow controller.
        /// </summary>
        private IWorkflowDataContext GetWorkflowDataContextFromWorkflowInstanceId(Guid? workflowInstanceId)
        {
            if (workflowInstanceId.HasValue)
            {
                if (_currentContext != null && _currentContext.InstanceId == workflowInstanceId)
                {
                    return _currentContext;
                }
                else
                {
                    return WorkflowClientController.FindWorkflow(new KeyIdentifier(workflowInstanceId.Value));
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the update proxy for a non-Workflow service that already has an id, otherwise the
        /// create proxy, and clears the composite view either way.
        /// </summary>
        private void OnCancelProfessionalService(CancelProfessionalServiceEvent cancelProfessionalServiceEvent)
        {
            if (CurrentProfessionalService.ProfessionalServiceSource != ProfessionalServiceSource.Workflow && CurrentProfessionalService.UniqueId != Guid.Empty)
            {
                _updateProfessionalServiceWorkflowProxy.CancelProfessionalService(_currentContext);
            }
            else
            {
                _createProfessionalServiceWorkflowProxy.CancelProfessionalService(_currentContext);
            }

            EventManager.Publish(new ClearProfessionalServiceCompositeViewEvent());
        }

        /// <summary>
        /// No work is done here before a workflow is selected.
        /// </summary>
        protected override void OnBeforeWorkflowSelected(IApplicationContext applicationContext, WorkflowContext workflowContext)
        {
        }

        /// <summary>
        /// Logs the script failure with the active user under the IPL free-view journey error code.
        /// </summary>
        private void OnInvokeScriptErrorEvent(InvokeScriptErrorEvent obj)
        {
            // Built from the script name when present, then the first parameter only when the
            // array is not empty, then the current stack trace.
            var stackTrace = string.IsNullOrEmpty(obj.ScriptName) ? string.Empty : string.Format("InvokeScript : {0} \n", obj.ScriptName);
            if (obj.Parameter != null && obj.Parameter.Length != 0)
            {
                stackTrace += string.Format("Paramaters : {0} \n", obj.Parameter[0]);
            }
            stackTrace += Environment.StackTrace;

            ApplicationLoggerController.LogError(obj.Exception, ErrorCode.IPLFreeViewJourneyFailure, ViewModelFactory.ApplicationContext.ActiveUser);
        }

        /// <summary>
        /// The list is refreshed only when a patient is active and it differs from the patient the
        /// list last loaded. Re-entering with the same patient keeps the existing list.
        /// </summary>
        protected override void InitializeFromContext(IApplicationContext applicationContext, WorkflowContext workflowContext)
        {
            var activePatientUniqueId = ActivePatientUniqueId;

            if (activePatientUniqueId != Guid.Empty && activePatientUniqueId != ProfessionalServiceList.LastRefreshedPatientUniqueId)
            {
                RequestNavigate(ProfessionalServiceList, NavigationRequestType.Refresh);
            }

            // Runs after any refresh request, handing the workflow context to every command
            // registered on the composite command.
            ProfessionalServiceCommands.InitializeFromWorkflowContextCompositeCommand.Execute(workflowContext);
        }

        protected override void OnWorkflowCompleted(WorkflowDataContract workflow, WorkflowContext workflowContext)
        {
            // Completion and cancellation are both forwarded unchanged to their composite
            // commands.
            ProfessionalServiceCommands.OnWorkflowCompletedCompositeCommand.Execute(workflowContext);
        }

        protected override void OnWorkflowCanceled(WorkflowDataContract workflow, WorkflowContext workflowContext)
        {
            ProfessionalServiceCommands.OnWorkflowCanceledCompositeCommand.Execute(workflowContext);
        }

        
        protected override void OnLoad()
        {
            base.OnLoad();

            // We don't want to clear anything when the VM is shown because of a Professional service CUD
            if (ViewModelFactory.ApplicationContext.ActiveWorkflow != null)
            {
                if (ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.CreateProfessionalService || 
                    ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.UpdateProfessionalService ||
                    ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.DeleteProfessionalService ||
                    ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.CreateProfessionalNote)
                {
                    return;
                }
            }

            // Reached only when no professional-service create, update, delete or note workflow is
            // active, so the view starts without a selected service.
            ClearProfessionalService(true);
            
            // The command bar is refreshed after the clear so it reflects the empty selection.
            RefreshCommandBar();
        }

        protected override void OnUnload()
        {
            base.OnUnload();
            // The base unload runs first, then the command bar is refreshed without this view.
            RefreshCommandBar();
        }
    }
}
