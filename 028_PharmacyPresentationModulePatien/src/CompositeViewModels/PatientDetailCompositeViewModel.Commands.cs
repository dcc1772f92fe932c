/*
 * Partial view model for the patient detail screen that holds its command guards and actions, its
 * dashboard workflow callbacks and its incident and task-item handlers. Most commands come in
 * Can/Do pairs. The guards check the shared CurrentPatient, Visible, IsEnabled and the active
 * workflow held in ViewModelFactory.ApplicationContext. The actions either select a details tab
 * and hand off to a child view model, publish an event through EventManager for the shell to
 * handle, or persist through Controller. Milestone and refresh callbacks from the workflow client
 * watch the ImportLinkedPharmacy milestone and drive IsImportingFromLinkedPharmacy, which disables
 * the view and refreshes the command bar. Task-item saves and deletes end by reloading the task
 * tab and publishing PatientTaskItemsChangedEvent.
 */
namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Workflow;
    using Infrastructure.DataContract.Workflow.Notification;
    using Infrastructure.WPF.ViewModelService;
    using Infrastructure.WPF.ViewModelService.DirtyFlag;
    using Infrastructure.WPF.ViewModelService.Event;
    using Infrastructure.WPF.ViewModelService.Validation;
    using Infrastructure.Workflow.Client;
    using Infrastructure.Workflow.Client.Event;
    using Infrastructure.Workflow.Client.Interface;
    using Microsoft.Practices.Prism.Regions;
    using Pharmacy.DataContract;
    using Pharmacy.DataContract.Agenda;
    using Pharmacy.DataContract.Common;
    using Pharmacy.DataContract.Note;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Patient.Enum;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.Presentation.Composite;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.Presentation.Container.Interface.Patient;
    using Pharmacy.Presentation.Module.Patient.CompositeViewModels.Resources;
    using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
    using Pharmacy.Presentation.Module.Patient.Interface;
    using Pharmacy.Presentation.Module.Patient.PrismEvents;
    using Pharmacy.Presentation.PrismEvent;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.ViewportManager;
    using Pharmacy.Presentation.Workflow;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    public partial class PatientDetailCompositeViewModel
        : CompositeViewModel,
            IViewModelNavigationService,
            INavigationService,
            IFocusHandler,
            IPatientDetailCompositeViewModel,
            IViewModel,
            IEventSourceIdentifier,
            IDirtyFlagAware,
            IValidationErrorAware,
            INavigationAware,
            IValidationNotyfierAware,
            IDashboardEventProvider
    {
        /// <summary>
        /// Can use when CanAdd
        /// </summary>
        /// <returns>True when there is no new pillboxJustificationDataContract has status Pending
        /// (which can't be changed) </returns>
        private bool CanAddPillboxJustification()
        {
            // CanAdd is checked first, so CurrentPatient is only read once that check passes. A
            // null collection does not block the command. Entries whose SyncStatus is Added are
            // skipped, so only entries that are not newly added and are in InReevaluation make
            // this false. Example: one synced entry InReevaluation plus one Added entry gives
            // false, while an Added entry InReevaluation alone gives true.
            if (CanAdd())
            {
                if (CurrentPatient.PillboxJustificationCollection != null)
                    return CurrentPatient.PillboxJustificationCollection
                        .Where(s => s.SyncStatus != ConsentSyncStatus.Added)
                        .All(s => s.Status != PatientConsentStatus.InReevaluation);
                return true;
            }
            else
            {
                return false;
            }
        }

        private void DoAddChronicServiceJustification()
        {
            // Details tab index 1 is selected before delegating to the grid, so the tab that holds
            // it is shown. DoAddGroup selects the same index before creating a group.
            DetailsSelectedTabIndex = 1;
            ChronicServiceJustificationGrid.DoAddChronicServiceJustification();
        }

        /// <summary>
        /// Same rule as the pillbox guard, applied to chronic service justifications. An empty
        /// collection also passes, because All over no elements is true.
        /// </summary>
        private bool CanAddChronicServiceJustification()
        {
            if (CanAdd())
            {
                if (CurrentPatient.ChronicServiceJustificationCollection != null)
                    return CurrentPatient.ChronicServiceJustificationCollection
                        .Where(s => s.SyncStatus != ConsentSyncStatus.Added)
                        .All(s => s.Status != PatientConsentStatus.InReevaluation);
                return true;
            }
            else
            {
                return false;
            }
        }

        private void DoAddPreAuthorizedRefills()
        {
            // The ExperimentalModule configuration is a flags value. When the
            // PreAuthRefillPlatform bit is set, the consent popup helper receives the event
            // manager, the workflow controller and the current patient. Otherwise the older path
            // starts the pre-authorized refills patient view in the workflow client.
            if (ViewModelFactory.ApplicationContext
                .GetConfiguration<ExperimentalModule>(ConfigurationProperty.ExperimentalModule)
                .HasFlag(ExperimentalModule.PreAuthRefillPlatform))
            {
                Pharmacy.Presentation.Helpers.PreAuthorizedRefillsHelper.ShowNewPreAuthorizedRefillPopupWithConsent(EventManager,WorkflowClientController, CurrentPatient);
            }
            else
            {
                WorkflowClientController.StartPreAuthorizedRefillsPatientView();
            }
        }

        private bool CanAddPreAuthorizedRefills()
        {
            // Short-circuit order matters: IsDeceased is only called on a non-null patient.
            // Refills are refused while a patient is being created, or when
            // ConsultPatientWorkflowIsClosable reports false.
            return CurrentPatient != null &&
                  !CurrentPatient.IsDeceased() &&
                  !IsInPatientCreationWorkflow() &&
                  ConsultPatientWorkflowIsClosable();
        }

        private void DoAddPreAuthorizedRefillsPS()
        {
            // Unlike DoAddPreAuthorizedRefills, this variant ignores the experimental flag and
            // always starts the workflow patient view. Its guard below applies exactly the same
            // conditions.
            WorkflowClientController.StartPreAuthorizedRefillsPatientView();
        }

        private bool CanAddPreAuthorizedRefillsPS()
        {
            return CurrentPatient != null &&
                  !CurrentPatient.IsDeceased() &&
                  !IsInPatientCreationWorkflow() &&
                  ConsultPatientWorkflowIsClosable();
        }

        private void DoAddGroup()
        {
            DetailsSelectedTabIndex = 1;
            PatientGroup.CreatePatientDetailGroup();
        }

        private bool CanAddGroup()
        {
            // Group creation is offered only when the patient has no groups yet: a null list and
            // an empty list both count as none. Example: with CanAdd true and one existing group,
            // the command is disabled.
            return CanAdd() && (CurrentPatient.PatientGroups == null || !CurrentPatient.PatientGroups.Any());
        }

        private void DoAddCareProvider()
        {
            DetailsSelectedTabIndex = 1;
            PatientGroup.CreatePatientDetailGroup();
        }

        /// <summary>
        /// Same pattern as CanAddGroup, here checking PatientCareProviders for null or empty.
        /// </summary>
        private bool CanAddCareProvider() => CanAdd() && (CurrentPatient.PatientCareProviders == null || !CurrentPatient.PatientCareProviders.Any());

        private void DoAddPatientPicture()
        {
            DemographicDetail.DoAssignPatientPicture();
        }

        private void DoAddCoverage()
        {
            Coverage.AddCoverage();
        }

        protected bool IsInPatientCreationWorkflow()
        {
            // ActiveWorkflow lives on the application context shared by all view models. With no
            // active workflow, both this check and IsInPatientUpdateWorkflow return false.
            var wf = ViewModelFactory.ApplicationContext.ActiveWorkflow;
            return wf != null &&
                   wf.WorkflowType == WorkflowType.CreatePatient;
        }

        protected bool IsInPatientUpdateWorkflow()
        {
            var wf = ViewModelFactory.ApplicationContext.ActiveWorkflow;
            return wf != null &&
                   wf.WorkflowType == WorkflowType.UpdatePatient;
        }

        /// <summary>
        /// Merge and unmerge share this one condition. They need a loaded, visible and enabled
        /// patient view, no patient-creation workflow, and a consult workflow that can be closed.
        /// </summary>
        private bool IsMergeEnabled => CurrentPatient != null &&
                                       Visible &&
                                       IsEnabled &&
                                       !IsInPatientCreationWorkflow() &&
                                       ConsultPatientWorkflowIsClosable();

        private bool CanDoMerge()
        {
            return IsMergeEnabled;
        }

        private void DoMerge()
        {
            // Merging is driven from a shell smart popup, so this only asks the shell to open the
            // PatientMerge popup. The preview steps then come back through OnPreviewMerge.
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PatientMerge
            });
        }

        /// <summary>
        /// Each open preview step maps to its own smart popup type. A step not listed in the switch
        /// publishes nothing. When e.IsOpen is false, one hide event is published, and it always
        /// carries the PatientMergeDemographic type whatever step was showing.
        /// </summary>
        private void OnPreviewMerge(PatientMergePreviewEvent e)
        {
            if (e.IsOpen)
            {
                switch (e.Step)
                {
                    case PatientMergePreviewStep.PreviewDemographic:
                        EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
                        {
                            Show = true,
                            SmartPopupType = ShellRibbonMenuSmartPopupType.PatientMergeDemographic
                        });
                        break;

                    case PatientMergePreviewStep.PreviewInsuranceCoverage:
                        EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
                        {
                            Show = true,
                            SmartPopupType = ShellRibbonMenuSmartPopupType.PatientMergeInsuranceCoverage
                        });
                        break;

                    case PatientMergePreviewStep.PreviewClinicalInformation:
                        EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
                        {
                            Show = true,
                            SmartPopupType = ShellRibbonMenuSmartPopupType.PatientMergeClinicalInformation
                        });
                        break;

                    case PatientMergePreviewStep.PreviewClinicalNotes:
                        EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
                        {
                            Show = true,
                            SmartPopupType = ShellRibbonMenuSmartPopupType.PatientMergeClinicalNotes
                        });
                        break;

                    case PatientMergePreviewStep.PreviewPrescriptionsInformation:
                        EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
                        {
                            Show = true,
                            SmartPopupType = ShellRibbonMenuSmartPopupType.PatientMergePrescriptionsInformation
                        });
                        break;

                    case PatientMergePreviewStep.PreviewClinicalServicesInformation:
                        EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
                        {
                            Show = true,
                            SmartPopupType = ShellRibbonMenuSmartPopupType.PatientMergeClinicalServicesInformation
                        });
                        break;
                }
            }
            else
                EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
                {
                    Show = false,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.PatientMergeDemographic
                });
        }

        private bool CanDoUnmerge()
        {
            return IsMergeEnabled;
        }

        private void DoUnmerge()
        {
            // Like DoMerge, this only asks the shell to show the PatientUnmerge popup.
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PatientUnmerge
            });
        }

        /// <summary>
        /// Returns one (Name, KeyIdentifier as text) pair per child, in ChildViewModelCollection
        /// order. The foreach casts each child to IContainerViewModel, so a child not implementing
        /// it throws InvalidCastException.
        /// </summary>
        public IList<Tuple<string, string>> ViewModelChildsKeyIdentifiers()
        {
            var childsKeyIdentifier = new List<Tuple<string, string>>();

            foreach (IContainerViewModel child in ChildViewModelCollection)
            {
                childsKeyIdentifier.Add(new Tuple<string, string>(child.Name, child.KeyIdentifier.ToString()));
            }
            return childsKeyIdentifier;
        }


        private void AttachNotesCommandExecute()
        {
            // The note is filed under the Patient module and keyed by the current patient's
            // UniqueId as a Normal note, with no module-specific type and empty text parameters.
            // CurrentPatient must be non-null here, which AttachNotesCommandCanExecute requires
            // before the command can run.
            var addNotesEvent = new AttachNotesEvent();
            addNotesEvent.NoteData.Module = ModuleType.Patient;
            addNotesEvent.NoteData.PatientUniqueId = CurrentPatient.UniqueId;
            addNotesEvent.NoteData.AddParameter(NoteType.Normal, CurrentPatient.UniqueId, ModuleSpecificType.None, string.Empty, string.Empty, string.Empty);
            EventManager.Publish(addNotesEvent);
        }

        private bool AttachNotesCommandCanExecute()
        {
            // A hidden view disables the command first. After that, a null patient or one whose
            // UniqueId equals Guid.Empty also disables it.
            if (!Visible)
            {
                return false;
            }
            if (CurrentPatient != null)
            {
                return !CurrentPatient.UniqueId.Equals(Guid.Empty);
            }
            return false;
        }

        private bool CreateAppointmentCanExecute()
        {
            if (!Visible)
            {
                return false;
            }
            if (CurrentPatient != null)
            {
                // Same gate as notes, with deceased patients also excluded. The virtual visit
                // guard below applies the same rule.
                return !CurrentPatient.UniqueId.Equals(Guid.Empty) && !CurrentPatient.IsDeceased();
            }
            return false;
        }

        private void CreateAppointmentExecute()
        {
            // Opens the appointment window preset to a general consultation in person.
            // CreateVirtualVisitExecute differs only in the communication method.
            var showAppointmentWindowEvent =
                new ShowAppointmentWindowEvent
                {
                    ShowAppointmentWindowParam =
                        new ShowAppointmentWindowParamDataContract
                        {
                            Patient = CurrentPatient,
                            AppointmentType = AppointmentType.GeneralConsultation,
                            AppointmentCommunicationMethod = AppointmentCommunicationMethod.InPerson
                        }
                };
            EventManager.Publish(showAppointmentWindowEvent);
        }

        private void CreateVirtualVisitExecute()
        {
            var showAppointmentWindowEvent =
                new ShowAppointmentWindowEvent
                {
                    ShowAppointmentWindowParam =
                        new ShowAppointmentWindowParamDataContract
                        {
                            Patient = CurrentPatient,
                            AppointmentType = AppointmentType.GeneralConsultation,
                            AppointmentCommunicationMethod = AppointmentCommunicationMethod.VirtualVisit
                        }
                };
            EventManager.Publish(showAppointmentWindowEvent);
        }

        private bool CreateVirtualVisitCanExecute()
        {
            if (!Visible)
            {
                return false;
            }
            if (CurrentPatient != null)
            {
                return !CurrentPatient.UniqueId.Equals(Guid.Empty) && !CurrentPatient.IsDeceased();
            }
            return false;
        }

        public void CreateAppointment()
        {
            // Public entry point that reuses the in-person path directly, without running
            // CreateAppointmentCanExecute first.
            CreateAppointmentExecute();
        }

        public void DeleteAppointment(AppointmentSummaryDataContract appointment)
        {
            // Deletion is fully delegated to Controller; nothing on this view model changes here.
            Controller.DeleteAppointment(appointment);
        }

        private bool CreateTaskItemCanExecute()
        {
            if (!Visible)
            {
                return false;
            }
            if (CurrentPatient != null)
            {
                return !CurrentPatient.UniqueId.Equals(Guid.Empty);
            }
            return false;
        }


        private void CreateTaskItemExecute()
        {
            // The patient id is taken from ApplicationContext.ActivePatient, not from
            // CurrentPatient. The task starts as a FollowUp item.
            var taskItem = new TaskItemDataContract
            {
                PatientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient.UniqueId,
                Type = Pharmacy.DataContract.TaskItem.TaskItemType.FollowUp
            };

            var showPopup = new ShowShellRibbonMenuSmartPopupEventWithData<TaskItemDataContract>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.TaskItemEditor,
                AdditionalData = taskItem
            };

            // The event is published under the base ShowShellRibbonMenuSmartPopupEvent type, so
            // base-type subscribers receive it. SaveTaskItem later casts back to the generic
            // subclass to read AdditionalData.
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showPopup);
        }

        public bool IsImportingFromLinkedPharmacy
        {
            get => _isImportingFromLinkedPharmacy;
            set
            {
                // The equality check returns early, so repeated milestone updates with the same
                // state do not recompute enablement or refresh the command bar again.
                if (_isImportingFromLinkedPharmacy == value)
                {
                    return;
                }

                _isImportingFromLinkedPharmacy = value;
                if (_isImportingFromLinkedPharmacy == true)
                {
                    // While an import runs the whole view is disabled. When it ends,
                    // RefreshEnable(false) recomputes enablement instead of simply setting
                    // IsEnabled back to true.
                    IsEnabled = false;
                }
                else
                {
                    RefreshEnable(false);
                }

                // The command bar is refreshed after the enable state changes, and the property
                // notification is raised last.
                RefreshCommandBar();
                RaisePropertyChanged(() => IsImportingFromLinkedPharmacy);
            }
        }

        #region SubscribeDashboardEvent

        public bool Subscribed { get; set; } = false;

        /// <summary>
        /// Identifies this provider as a patient dashboard subscriber to the workflow client.
        /// </summary>
        public Pharmacy.Presentation.Workflow.SubscriptionType SubscriptionType => Pharmacy.Presentation.Workflow.SubscriptionType.Patient;

        public void OnWorkflowItemCollectionUpdated(object sender, List<IWorkflowDataContext> workflowDataContexts)
        {
        }

        public void OnMilestoneUpdated(object sender, MilestoneUpdateArgument milestoneUpdateArgument)
        {
            // Once a workflow context is held, updates for other workflow instances are ignored.
            // While _workFlowDataContext is null, every update goes on to the lookup below.
            if (_workFlowDataContext != null && !_workFlowDataContext.InstanceId.Equals(milestoneUpdateArgument.MilestoneUpdate.InstanceId))
            {
                return;
            }

            var workflowDataContext = WorkflowClientController.FindWorkflow(milestoneUpdateArgument.MilestoneUpdate.InstanceId);

            // Only ConsultPatient workflows are handled. The milestone is matched by name ignoring
            // case, and its state is copied from the update.
            if (workflowDataContext != null && workflowDataContext.WorkflowType == WorkflowType.ConsultPatient)
            {
                var milestone = workflowDataContext.Milestones.FirstOrDefault(i => i.Name.Equals(milestoneUpdateArgument.MilestoneUpdate.Milestone.Name, StringComparison.InvariantCultureIgnoreCase));

                if (milestone != null)
                {
                    milestone.State = milestoneUpdateArgument.MilestoneUpdate.Milestone.State;
                    if (milestone.Name.Equals(NotificationStep.ImportLinkedPharmacy.ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Waiting on the ImportLinkedPharmacy milestone means an import is in
                        // progress. Example: Waiting sets IsImportingFromLinkedPharmacy true and
                        // disables the view, and a later update to any other state re-enables it.
                        IsImportingFromLinkedPharmacy = milestone.State == MilestoneState.Waiting;
                    }
                }
            }
        }

        public void OnWorkflowCreated(object sender, WorkflowCreateEventArgs e)
        {
        }

        public void OnWorkflowDeleted(object sender, WorkflowDeleteEventArgs e)
        {
        }

        public void OnWorkflowRefresh(object sender, WorkflowRefreshEventArgs e)
        {
            // Only ConsultPatient refreshes that carry milestones and whose master instance id
            // equals this view model's KeyIdentifier are handled.
            if (e.DataContext.WorkflowType != WorkflowType.ConsultPatient
                || e.DataContext.Milestones == null
                || !e.DataContext.MasterIdentifier.MasterInstanceId.Equals(KeyIdentifier))
            {
                return;
            }

            // The milestone list is rebuilt from the workflow definition's names.
            // AssignStatesToMilestonesDefinition then copies states from the refreshed context
            // onto that list before the import milestone is looked up by name.
            var milestoneDefinitions = WorkflowDefinitionResolver.Resolve(e.DataContext.WorkflowType).Milestones;

            var milestones = milestoneDefinitions.Select(milestoneDefinition => new Milestone()
            {
                Name = milestoneDefinition.Name
            }).ToList();

            Milestone.AssignStatesToMilestonesDefinition(milestones, e.DataContext.Milestones);

            var milestoneImport = milestones.FirstOrDefault(m => m.Name.Equals(NotificationStep.ImportLinkedPharmacy.ToString(), StringComparison.InvariantCultureIgnoreCase));

            if (milestoneImport != null)
            {
                IsImportingFromLinkedPharmacy = milestoneImport.State == MilestoneState.Waiting;
            }
        }

        public void OnWorkflowRefreshNotifications(object sender, WorkflowRefreshEventArgs e)
        {
            // Returns on a null event, a null data context, a different master instance or no
            // notifications.
            if (e == null || e.DataContext == null ||
                (!e.DataContext.MasterIdentifier.MasterInstanceId.Equals(KeyIdentifier) || e.DataContext.Notifications == null))
                return;

            var notification = e.DataContext.Notifications.FirstOrDefault(n => n.NotificationIdentifier == NotificationIdentifier.EnableDashboardViews);

            // Only an EnableDashboardViews notification raised by an UpdatePatient workflow
            // counts. The patient is reloaded from the event's data context only when this view
            // model is dirty and the update-patient view is not active for the held workflow
            // context.
            if (notification != null && notification.WorkflowType == WorkflowType.UpdatePatient)
            {
                var isUpdatePatientViewActive = WorkflowClientController.IsPatientEnable(_workFlowDataContext);
                if (!isUpdatePatientViewActive && IsDirty)
                {
                    var workingPatient = e.DataContext.GetPatientDataContract().DataContract;
                    SetCurrentPatient(workingPatient, e.DataContext);
                }
            }
        }

        #endregion SubscribeDashboardEvent

        public void OnPrescriptionServicePersisted(object sender, PrescriptionServiceDataContract prescriptionService)
        {
        }


        #region DIS

        public void ShowPatientViewFromSearchDIS()
        {
            WorkflowClientController.ShowView(ViewportViews.PatientRead, null, new Guid());
        }

        #endregion

        #region Incidents

        private bool CreateIncidentCanExecute()
        {
            if (!Visible)
            {
                return false;
            }
            if (CurrentPatient != null)
            {
                return !CurrentPatient.UniqueId.Equals(Guid.Empty);
            }
            return false;
        }


        private void CreateIncidentExecute()
        {
            PatientIncidents.CreatePatientIncident();
        }

        public Guid CreateOrUpdatePatientIncident(PatientIncidentDataContract patientIncident)
        {
            // Tab index 7 is selected first. A PatientUniqueId is filled in only when it equals
            // Guid.Empty, so an incident that already carries a patient id keeps it. The id
            // returned by Controller is passed back to the caller.
            DetailsSelectedTabIndex = 7;
            if (patientIncident.PatientUniqueId == Guid.Empty)
            {
                patientIncident.PatientUniqueId = CurrentPatient.UniqueId;
            }

            return Controller.CreateOrUpdatePatientIncident(patientIncident);
        }

        public void DeletePatientIncident(PatientIncidentDataContract patientIncident)
        {
            Controller.DeletePatientIncident(patientIncident);
        }

        #endregion Incidents

        public void UpdatePatientIncidentsInStash(PatientIncidentDataContract[] patientIncidents)
        {
            // Writes the incident array onto the _currentPatient field, then calls
            // UpdateWorkflowDataContext so the workflow context picks up the new incidents.
            _currentPatient.Incidents = patientIncidents;
            UpdateWorkflowDataContext();
        }

        #region TaskItems

        private void SaveTaskItem(ShowShellRibbonMenuSmartPopupEvent e)
        {
            // The as-cast yields null for popups that carry no task item. Those, and task items
            // for another patient, are ignored.
            var additionalData = (e as ShowShellRibbonMenuSmartPopupEventWithData<TaskItemDataContract>)?.AdditionalData;
            if (additionalData != null && CurrentPatient != null && additionalData.PatientUniqueId == CurrentPatient.UniqueId)
            {
                PublishPatientTaskItemsChanged();
            }
        }

        private void PublishPatientTaskItemsChanged()
        {
            // Returns when there is no patient or its UniqueId equals Guid.Empty.
            if (_currentPatient == null || _currentPatient.UniqueId == Guid.Empty)
            {
                return;
            }

            PatientTaskItems.IsTaskItemsTabVisible = true;

            // Index 6 is the tab CreateOrUpdatePatientTaskItem selects. The list is reloaded only
            // while that tab is showing. The change event is published either way, so other
            // listeners can refresh.
            if (DetailsSelectedTabIndex == 6)
            {
                PatientTaskItems.LoadPatientTaskItems(_currentPatient.UniqueId);
            }

            EventManager.Publish(new PatientTaskItemsChangedEvent
            {
                PatientUniqueId = _currentPatient.UniqueId
            });
        }

        private void OnDeleteTaskItem(DeleteTaskItemEvent e)
        {
            // Ignores events with no task item, no current patient, or a task item for another
            // patient (a null PatientUniqueId counts as another patient).
            if (e?.TaskItem == null || CurrentPatient == null)
            {
                return;
            }

            var taskItem = e.TaskItem;

            if (taskItem.PatientUniqueId == null || taskItem.PatientUniqueId != CurrentPatient.UniqueId)
            {
                return;
            }

            // The deletion time is stamped in UTC before branching, so both the exception path and
            // the delete path see it.
            taskItem.Deleted = DateTime.UtcNow;

            // A task item with an ExceptionDate is not deleted. It is converted by
            // ToTaskItemException and saved as an exception record instead.
            if (taskItem.ExceptionDate != null)
            {
                var exception = taskItem.ToTaskItemException();
                // A new exception must be saved twice. The first save, with Deleted cleared,
                // returns the identifier. The second save writes that identifier and the deletion
                // time onto the same record.
                if (exception.UniqueId.Equals(Guid.Empty))
                {
                    exception.Deleted = null;
                    var id = Controller.CreateOrUpdateTaskItemException(exception);
                    exception.Deleted = DateTime.UtcNow;
                    exception.UniqueId = id;
                    Controller.CreateOrUpdateTaskItemException(exception);
                }
                else
                {
                    Controller.CreateOrUpdateTaskItemException(exception);
                }
            }
            else
            {
                Controller.DeletePatientTaskItem(taskItem);
            }

            // Every branch ends by reloading or notifying through PublishPatientTaskItemsChanged.
            PublishPatientTaskItemsChanged();
        }

        public Guid CreateOrUpdatePatientTaskItem(TaskItemDataContract data, bool isTabSelected = true)
        {
            // isTabSelected defaults to true and switches to the task items tab (index 6). Unlike
            // incidents, PatientUniqueId is always overwritten with the current patient's id.
            if (isTabSelected)
            {
                DetailsSelectedTabIndex= 6;
            }
            data.PatientUniqueId = CurrentPatient.UniqueId;

            return Controller.CreateOrUpdateTaskItem(data);
        }

        #endregion TaskItems

        #region LabTest

        /// <summary>
        /// Check if it can create new Lab test
        /// Conditions: Patient is in Update workflow => Cannot create
        /// Change commandBar label to Patient in Update message
        /// </summary>
        private bool LabTestCreateCanExecute()
        {
            // Creation needs a patient with a UniqueId other than Guid.Empty, for which
            // CanHaveLabResult is true, and which has no existing update-patient workflow.
            var canCreateNewLabTest =
                CurrentPatient  != null && //Have select a patient
                !CurrentPatient.UniqueId.Equals(System.Guid.Empty) && 
                CurrentPatient.CanHaveLabResult() &&  //not being a visitor 
                !WorkflowClientController.IsUpdatePatientWorkflowExists(CurrentPatient.UniqueId);//Not being in UpdatePtWf

            var isPatientInUpdateWorkflow =
                CurrentPatient != null &&
                WorkflowClientController.IsUpdatePatientWorkflowExists(CurrentPatient.UniqueId);

            // Each time this guard is evaluated it also publishes a button update for the lab test
            // button. Example: a patient in an update workflow returns false and sets the
            // PatientInUpdate tooltip to show on the disabled button. Without such a workflow, the
            // tooltip is cleared to null.
            EventManager.Publish(new ChangeMegaMenuButtonPropertyEvent()
            {
                TargetButtonUniqueId = ViewModelFactory.ApplicationContext.GetButtonHardCodedCollection().LabTestCreateUniqueId,
                ToolTipShowOnDisabled = isPatientInUpdateWorkflow,
                ToolTip = isPatientInUpdateWorkflow ? Resources.PatientDetailCompositeViewModel.PatientInUpdate : null,
            });


            return canCreateNewLabTest;
        }

        #endregion LabTest
    }
}
