/*
 * Loads the patient detail view, answers data requests raised by the running patient workflow,
 * reacts to DIS profile events and sends add commands to the child views. On load, when the view
 * is not yet visible, it registers commands, swaps this view's save and cancel commands into the
 * shared composite commands, subscribes to events and to the workflow controller, then refreshes
 * its state. Each workflow request arrives as InitializeRequestDataEventArgs and is answered
 * through e.WorkflowDataContext.SetData(e.RequestName, ...). Some requests are answered at once;
 * others publish an event whose callbacks write the answer later. IsDisSearchEnabled and
 * _disPatientSearchRequest track a pending DIS search: they are set when a search starts and
 * cleared by its callbacks or by OnInactiveEvent.
 */
using System;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Communication;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Patient;
using CommonServiceLocator;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Search;
using Pharmacy.DataContract.Workflow;
using static Pharmacy.Presentation.Commands.PatientCommands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Event.Argument;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Extension;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Workflow.Event;
using SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType;
using OperationLogger = Pharmacy.Presentation.Log.OperationLogger;

namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    public partial class PatientDetailCompositeViewModel : CompositeViewModel, IPatientDetailCompositeViewModel, IFocusHandler, IDashboardEventProvider
    {
        #region Overriden Methods

        protected override void OnLoad()
        {
            // When the view is already visible, none of the registration, subscription or refresh
            // steps below run.
            if (Visible)
            {
                return;
            }

            base.OnLoad();

            RegisterCommands(this, ButtonCommandContext.Patient);

            // Only the entry at index 0 is removed before this view's own command is added, so
            // after a single earlier registration the shared save command routes only to
            // _savePatientCommand.
            if (SavePatientCompositeCommand.RegisteredCommands.Any())
            {
                SavePatientCompositeCommand.UnregisterCommand(SavePatientCompositeCommand.RegisteredCommands[0]);
            }

            // Same swap for the shared cancel command, leaving _cancelSavePatientCommand in place
            // of the first earlier entry.
            if (CancelSavePatientCompositeCommand.RegisteredCommands.Any())
            {
                CancelSavePatientCompositeCommand.UnregisterCommand(CancelSavePatientCompositeCommand.RegisteredCommands[0]);
            }

            SavePatientCompositeCommand.RegisterCommand(_savePatientCommand);
            CancelSavePatientCompositeCommand.RegisterCommand(_cancelSavePatientCommand);

            EventManager.Subscribe<RefreshPatientDetailHeaderEvent>(RefreshPatientDetailHeader);
            EventManager.Subscribe<ShortcutKeyEvent>(OnShortcutKeyEvent);
            EventManager.Subscribe<DisplayDisProfileEvent>(OnDisplayDisProfileEvent);
            EventManager.Subscribe<PatientNotFoundOnDisEvent>(OnPatientNotFoundOnDisEvent);
            EventManager.Subscribe<PatientFoundOnDisEvent>(OnPatientFoundOnDisEvent);
            EventManager.Subscribe<DisDisplaySecondaryPhnRxEvent>(OnDisDisplaySecondaryRxEvent);
            EventManager.Subscribe<DisCloseSecondaryPhnRxEvent>(OnCloseSecondaryPhnRxEvent);
            EventManager.Subscribe<WorkflowIsClosableChangedEvent>(OnWorkflowIsClosableChangedEvent);
            EventManager.Subscribe<AlertsDisplayedEvent>(OnPatientAlertsClosed);
            EventManager.Subscribe<ScannedImageDetachedEvent>(OnScannedImageDetached);
            EventManager.Subscribe<PatientMergePreviewEvent>(OnPreviewMerge);

            // Registers this view with the workflow controller both as a composite and as a
            // dashboard provider, before the refresh below.
            WorkflowClientController.SubscribeComposite(this);
            WorkflowClientController.SubscribeDashboard(this);

            Refresh();
        }

        private void Refresh()
        {
            RefreshEnable(true);
            RefreshCommandBar();
            RefreshProvince();
        }

        private void RefreshProvince()
        {
            // DisplayBasedOnProvince is false only for Saskatchewan; for example, a Manitoba
            // configuration sets it to true.
            var province = ViewModelFactory.ApplicationContext.GetConfiguration<EnumCanadaProvince>(ConfigurationProperty.Province);
            DisplayBasedOnProvince = !province.Equals(EnumCanadaProvince.Saskatchewan);
        }

        private void SaveCancel(bool isCancel)
        {
            // Routes the shared flag to one of the two actions: true runs DoCancel, false runs
            // DoSave.
            if (isCancel)
            {
                DoCancel();
            }
            else
            {
                DoSave();
            }
        }

        protected bool CanStartUpdateWorkflow(object viewModel)
        {
            // An update can start only when three checks pass: there is an active patient, the
            // view is in Normal or Update state, and the active workflow is not a transfer from
            // another province. For example, a view in Update state under a CreatePrescription
            // workflow returns true.
            if (ViewModelFactory.ApplicationContext.ActivePatient == null)
            {
                return false;
            }

            if (ViewState != ViewState.Normal && ViewState != ViewState.Update)
            {
                return false;
            }

            if (ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.TransferFromOtherProvince)
            {
                return false;
            }

            return true;
        }

        protected void StartUpdateWorkflow(object viewModel)
        {
            // The id of the patient being edited is recorded before the update workflow starts, so
            // the modify source is set by the time the proxy call runs.
            _modifySourcePatient = _currentPatient.UniqueId;

            // Starts the update against the current master workflow's identifier, with the other
            // two arguments left null.
            _updatePatientWorkflowProxy.UpdatePatient(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, null, null);

            // The view state is taken from the proxy after the call, so it reflects the state the
            // update workflow put in place.
            ViewState = _updatePatientWorkflowProxy.AssociatedViewState;
        }

        private void OnSimilarPatientFound(InitializeRequestDataEventArgs e)
        {
            // The answer waits for the user only when the default value is a similar-patient
            // search result. Any other value is answered false at once.
            if (e.RequestDataContract.DefaultValue is PatientSearchResultsDataContract searchResult)
            {
                EventManager.Publish(new ShowSimilarPatientSelectionEvent
                {
                    SimilarPatients = searchResult,
                    ResponseCallback = delegate (SimilarPatientResponseDataContract responseCallback)
                    {
                        // The request is answered true whether the user picked a patient or
                        // cancelled.
                        e.WorkflowDataContext.SetData(e.RequestName, true);

                        if (!responseCallback.IsCancel && responseCallback.PatientSelected != null)
                        {
                            // The saved patient composite is read from the master workflow's
                            // stash. If it is missing or of another type, the as/?. chain passes
                            // null for TransferFromOtherPharmacy.
                            IMasterWorkflowDataContext masterWorkflowDataContext = WorkflowClientController.CurrentMasterWorkflowDataContext;
                            masterWorkflowDataContext.RetrieveStash("WorkflowPatientCompositeData");
                            masterWorkflowDataContext.TryGetRequestData("WorkflowPatientCompositeData", out object savedPatientComposite);

                            // Drops the patient file being created and opens the selected patient
                            // for consultation instead.
                            WorkflowClientController.CancelCreatePatientFileAndStartConsultationPatientFile(responseCallback.PatientSelected,
                                (savedPatientComposite as WorkflowPatientCompositeDataContract)?.TransferFromOtherPharmacy);
                        }
                    }
                });
            }
            else
            {

                e.WorkflowDataContext.SetData(e.RequestName, false);
            }
        }

        private void OnDisPatientSearchDisAdd(InitializeRequestDataEventArgs e)
        {
            // While a DIS search is already open, a new request is neither shown nor answered. The
            // flag is set before publishing so that repeated requests are ignored.
            if (!IsDisSearchEnabled)
            {
                IsDisSearchEnabled = true;
                EventManager.Publish(new PatientDisSearchRefreshEvent
                {
                    SearchString = ((WorkflowPatientDisSearchResultRequest)e.RequestDataContract.DefaultValue).SearchParameters.Keywords,
                    PatientDisSearchContext = true,
                    CancelCallback = delegate (bool isCancelSelected)
                    {
                        ((WorkflowPatientDisSearchResultRequest)e.RequestDataContract.DefaultValue).DataContract = null;
                        ((WorkflowPatientDisSearchResultRequest)e.RequestDataContract.DefaultValue).IsSearchCancelled = isCancelSelected;
                        // Cancelling answers the request with no data and the user's cancel
                        // choice. It then clears the flag and switches to consulting
                        // CurrentPatient with no transfer data.
                        e.WorkflowDataContext.SetData(e.RequestName, e.RequestDataContract.DefaultValue);
                        IsDisSearchEnabled = false;
                        WorkflowClientController.CancelCreatePatientFileAndStartConsultationPatientFile(CurrentPatient, null);
                    }
                });
            }
        }

        private void OnInactiveEvent(ApplicationInactiveEvent e)
        {
            // When the application goes inactive, any pending DIS search request is answered with
            // a null result and forgotten, so the workflow is not left waiting on it. The command
            // bar is then refreshed.
            IsDisSearchEnabled = false;
            if (_disPatientSearchRequest != null)
            {
                ((WorkflowPatientDisSearchResultRequest)_disPatientSearchRequest.RequestDataContract.DefaultValue).DataContract = null;
                _disPatientSearchRequest.WorkflowDataContext.SetData(_disPatientSearchRequest.RequestName, _disPatientSearchRequest.RequestDataContract.DefaultValue);
                _disPatientSearchRequest = null;
                RefreshCommandBar();
            }
        }

        private void OnDisPatientSearch(InitializeRequestDataEventArgs e)
        {
            if (!IsDisSearchEnabled)
            {
                // The request is kept so that OnInactiveEvent can answer it if the application
                // goes inactive before a callback runs.
                _disPatientSearchRequest = e;

                // The master context is captured before navigating, so every callback below
                // switches back to the workflow that was active when the request arrived.
                IMasterWorkflowDataContext currentMasterWfContext = WorkflowClientController.CurrentMasterWorkflowDataContext;

                // Navigates to the DIS search view. When there is no current patient, the id falls
                // back to its default value.
                ViewportManager.RequestNavigate(ViewportViews.PatientDisSearch, null, CurrentPatient?.UniqueId ?? default);

                // The modal overlay is turned on before the search event is published.
                WaitModalOverlayActivate();

                IsDisSearchEnabled = true;
                EventManager.Publish(new PatientDisSearchRefreshEvent
                {
                    PatientCreationContext = true,
                    SearchString = ((WorkflowPatientDisSearchResultRequest)e.RequestDataContract.DefaultValue).SearchParameters.Keywords,
                    IsPatientLinkConfirmationMode = ((WorkflowPatientDisSearchResultRequest)e.RequestDataContract.DefaultValue).IsPatientLinkConfirmationMode,
                    CurrentWorkflow = _workFlowDataContext,
                    SuccessCallback = delegate (PatientDisSearchResultDataContract patientSearchResult)
                    {
                        // On success, the workflow is restored by master type. CreatePrescription
                        // switches back to the workflow and then to the patient file. The two
                        // transfer types reactivate the master without the extra step. All other
                        // types only switch back.
                        switch (currentMasterWfContext.WorkflowType)
                        {
                            case WorkflowType.CreatePrescription:
                                WorkflowClientController.SwitchBackToWorkflow(currentMasterWfContext);
                                WorkflowClientController.SwitchBackToPatientFile();
                                break;
                            case WorkflowType.TransferPharmacyIn:
                            case WorkflowType.TransferFromOtherProvince:
                                WorkflowClientController.SetActiveWorkflow(currentMasterWfContext, false);
                                break;
                            default:
                                WorkflowClientController.SwitchBackToWorkflow(currentMasterWfContext);
                                break;
                        }

                        ((WorkflowPatientDisSearchResultRequest)e.RequestDataContract.DefaultValue).DataContract = patientSearchResult;
                        // The result is written to the request only after the workflow is
                        // restored. Then the search flag, visibility and the pending request are
                        // reset.
                        e.WorkflowDataContext.SetData(e.RequestName, e.RequestDataContract.DefaultValue);
                        IsDisSearchEnabled = false;
                        Visible = true;
                        _disPatientSearchRequest = null;
                    },
                    CancelCallback = delegate (bool isCancelSelected)
                    {
                        // This branch is chosen by the request's own workflow context type, unlike
                        // the success path, but every case still targets the captured master
                        // context.
                        switch (e.WorkflowDataContext.WorkflowType)
                        {
                            case WorkflowType.CreatePrescription:
                                WorkflowClientController.SwitchBackToWorkflow(currentMasterWfContext);
                                WorkflowClientController.SwitchBackToPatientFile();
                                break;
                            case WorkflowType.TransferPharmacyIn:
                            case WorkflowType.TransferFromOtherProvince:
                                WorkflowClientController.SetActiveWorkflow(currentMasterWfContext, false);
                                break;
                            default:
                                WorkflowClientController.SwitchBackToWorkflow(currentMasterWfContext);
                                break;
                        }

                        ((WorkflowPatientDisSearchResultRequest)e.RequestDataContract.DefaultValue).DataContract = null;
                        ((WorkflowPatientDisSearchResultRequest)e.RequestDataContract.DefaultValue).IsSearchCancelled = isCancelSelected;
                        // Answers with a null result and the user's cancel choice, then resets the
                        // same state as on success.
                        e.WorkflowDataContext.SetData(e.RequestName, e.RequestDataContract.DefaultValue);
                        IsDisSearchEnabled = false;
                        Visible = true;
                        _disPatientSearchRequest = null;
                    },
                    CancelPatientWorkflowCallback = delegate
                    {
                        // The master workflow is made active before being cancelled. The request
                        // is then answered as cancelled so the waiting request is still resolved.
                        WorkflowClientController.SetActiveWorkflow(currentMasterWfContext, false);
                        WorkflowClientController.ActiveWorkflow.Cancel();
                        ((WorkflowPatientDisSearchResultRequest)e.RequestDataContract.DefaultValue).DataContract = default;
                        ((WorkflowPatientDisSearchResultRequest)e.RequestDataContract.DefaultValue).IsSearchCancelled = true;
                        e.WorkflowDataContext.SetData(e.RequestName, e.RequestDataContract.DefaultValue);
                        IsDisSearchEnabled = false;
                        Visible = true;
                        _disPatientSearchRequest = null;
                    }
                });
            }
        }

        private void OnStartPatientConsultation(InitializeRequestDataEventArgs e)
        {
            // Clears the consultation request entry first, then starts the consultation for the
            // patient carried in the request's default value.
            e.WorkflowDataContext.SetData("StartPatientConsultationRequest", null);

            // The default value is cast through object to DataContractBase; a value of any other
            // type throws InvalidCastException here.
            Guid patientID = ((DataContractBase)(object)e.RequestDataContract.DefaultValue).UniqueId;
            // The parameter is built with the patient id, fixed flags and three null values, and
            // is marked as started from adding a patient.
            ConsultationPatientFileParameter parameter = new ConsultationPatientFileParameter(patientID, true, false, false, null, null, null) { InstantiatedFromAddPatient = true };
            WorkflowClientController.StartConsultationPatientFile(parameter);
        }

        private void OnDisConsentRequest(InitializeRequestDataEventArgs e)
        {
            IDisInteractionService disConsentService = ViewModelFactory.ViewModelContainer.Resolve<IDisInteractionService>();
            // The consent view returns its DisConsent result here, and that result becomes the
            // request's answer.
            DisConsent disConsent = disConsentService.ShowConsentView();

            // When the application has gone inactive by the time the view returns, the request is
            // left unanswered.
            if (ServiceLocator.Current.GetInstance<Context.IApplicationContext>().IsApplicationInactive)
            {
                return;
            }

            e.WorkflowDataContext.SetData(e.RequestName, disConsent);
        }

        private void OnAskConsentRequest(InitializeRequestDataEventArgs e)
        {
            // The answer is not written with SetData. The popup response is sent back as a
            // workflow notification response tied to the request's NotificationId. AdditionalData
            // is null when the default value is not an AskConsentEventDataContract.
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<AskConsentEventDataContract, AskConsentEventResponseDataContract>
            {
                Show = true,
                SmartPopupType = SmartPopupType.AskConsent,
                AdditionalData = e.RequestDataContract.DefaultValue as AskConsentEventDataContract,
                ResponseCallback = delegate (SmartPopupResponse<AskConsentEventResponseDataContract> response)
                {
                    e.WorkflowDataContext.ManageNotificationAsync(new WorkflowManageNotificationRequest
                    {
                        WorkflowInstanceId = e.WorkflowDataContext.InstanceId,
                        DataContract = new WorkflowNotificationResponse<AskConsentEventResponseDataContract>(response.Value)
                        {
                            NotificationId = e.WorkflowNotification.NotificationId
                        }
                    }, null);
                }
            });
        }

        #endregion

        #region Dis

        public bool IsDisSearchEnabled
        {
            get => _isDisSearchEnabled;
            set
            {
                // Change notification is raised only when the value actually changes, so setting
                // the same value again does nothing.
                if (_isDisSearchEnabled == value)
                {
                    return;
                }

                _isDisSearchEnabled = value;
                RaisePropertyChanged(() => IsDisSearchEnabled);
            }
        }

        private void UpdatePatientDisConsent(DisProfileDataContract disProfile)
        {
            // Runs only when the profile has a demographic patient key, DisIncluded is false and
            // the active workflow is CreatePrescription.
            if (disProfile != null && !DisIncluded && disProfile.Demographic != null && !string.IsNullOrEmpty(disProfile.Demographic.PatientKey)
                                  && WorkflowClientController.ActiveWorkflow != null && WorkflowClientController.ActiveWorkflow.WorkflowType == WorkflowType.CreatePrescription)
            {
                // The stash is retrieved before the patient contract is read from the active
                // workflow.
                WorkflowClientController.ActiveWorkflow.RetrieveStash("ConsultPatientRetrieveStash");
                PatientDataContract patient = WorkflowClientController.ActiveWorkflow.GetPatientDataContract(true, false).DataContract;
                // The consent section is refreshed from the stashed patient's DisPatient, not from
                // the profile, and only when that patient is the one this view shows.
                if (patient != null && patient.UniqueId == KeyIdentifier)
                {
                    RefreshPatientConsentSection(patient.DisPatient);
                }
            }
        }

        private void OnDisplayDisProfileEvent(DisplayDisProfileEvent disProfileEvent)
        {
            DisProfileDataType? disProfileDataType = disProfileEvent?.DisProfileDataType;
            // Secondary profiles are ignored here; secondary data goes only to the consent detail,
            // through OnDisDisplaySecondaryInformation.
            if (disProfileDataType.HasValue && disProfileDataType == DisProfileDataType.Secondary)
            {
                return;
            }

            DisProfileDataContract disProfile = disProfileEvent?.DisProfile;

            // A profile for another patient is dropped. A null profile, including one from a null
            // event, passes on and the child views are refreshed with null.
            if (disProfile != null && disProfile.UniqueId != KeyIdentifier)
            {
                return;
            }

            UpdatePatientDisConsent(disProfile);

            // A queued DIS add is copied onto the active patient, with a DisPatient created if
            // missing. For example, a profile with DisAddPatientIsQueued true and an active
            // patient without DisPatient ends with a new DisPatient whose flag is true. A null or
            // false flag copies nothing.
            if (disProfile != null && disProfile.DisAddPatientIsQueued.HasValue && disProfile.DisAddPatientIsQueued.Value
                                  && ViewModelFactory.ApplicationContext.ActivePatient != null)
            {
                if (ViewModelFactory.ApplicationContext.ActivePatient.DisPatient == null)
                {
                    ViewModelFactory.ApplicationContext.ActivePatient.DisPatient = new ExternalPatientDataContract();
                }

                ViewModelFactory.ApplicationContext.ActivePatient.DisPatient.DisAddPatientIsQueued = disProfile.DisAddPatientIsQueued;
            }

            // The same profile is pushed to each child section. The professional service grid gets
            // null as its first argument.
            ConsentDetail.RefreshDisPatient(disProfile);
            ClinicalInformation.RefreshDisProfile(disProfile);
            PatientVaccinations.RefreshDisProfile(disProfile);
            DemographicDetail.RefreshDisProfile(disProfile);
            ProfessionalServiceGrid.ProfessionalServiceGridRefresh(null, disProfile);

            // Synchronization with the DIS profile runs only while the difference view is shown,
            // and it passes false.
            if (IsDisDifferenceVisible)
            {
                DisStartSynchronize(disProfile, false);
            }
        }

        private void OnDisDisplaySecondaryInformation(DisPatientSecondaryInfoDataContract obj)
        {
            // Secondary DIS information updates only the consent detail.
            ConsentDetail.RefreshDisPatientSecondary(obj);
        }

        private void OnDisDisplaySecondaryRxEvent(DisDisplaySecondaryPhnRxEvent obj)
        {
            // The secondary PHN Rx area is shown when this event arrives and hidden by the close
            // event below.
            IsPatientSecondaryPhnRxVisible = true;
        }

        private void OnCloseSecondaryPhnRxEvent(DisCloseSecondaryPhnRxEvent disEvent)
        {
            IsPatientSecondaryPhnRxVisible = false;
        }

        public bool IsPatientSecondaryPhnRxVisible
        {
            get => _isPatientSecondaryPhnRxVisible;
            set
            {
                // Change notification is raised only when the value actually changes.
                if (_isPatientSecondaryPhnRxVisible == value)
                {
                    return;
                }

                _isPatientSecondaryPhnRxVisible = value;
                RaisePropertyChanged(() => IsPatientSecondaryPhnRxVisible);
            }
        }

        #endregion

        /// <summary>
        /// Displays a message box and raise an event
        /// </summary>
        /// <param name="messageBoxArgument"></param>
        public void ShowMessageBox(MessageBoxArgument messageBoxArgument)
        {
            {
                // Nothing is shown directly here. The message box view model and its workflow id
                // are handed off through UIMessageBoxIsRaisedEvent.
                EventManager.Publish(new UIMessageBoxIsRaisedEvent()
                {
                    MessageBox = messageBoxArgument.MessageBoxViewModel,
                    WorkflowInstanceID = messageBoxArgument.WorkflowIdentifier
                });
            }
        }

        public override void OnRefreshState(object sender, WorkflowRefreshEventArgs e)
        {
            // Refreshes only for this view's own workflow instance. A null context on either side,
            // or an event from another instance, is ignored.
            if (_workFlowDataContext == null || e.DataContext == null || _workFlowDataContext.InstanceId != e.DataContext.InstanceId)
            {
                return;
            }

            RefreshCommandBar();
        }

        /// <summary>
        /// Read from configuration on each get, and true only for Manitoba. No change notification
        /// is raised for it here.
        /// </summary>
        public bool IsPatientAuthorizationsVisible => ViewModelFactory.ApplicationContext.GetConfiguration<EnumCanadaProvince>(ConfigurationProperty.Province).Equals(EnumCanadaProvince.Manitoba);

        #region Logging

        protected void OnDataContextCreated(object sender, WorkflowDataContextEventArgs workflowDataContextEventArgs)
        {
            // When a workflow data context is created, the DisplaySelectedPatient metrics entry is
            // completed as successful.
            OperationLogger.MetricsLogger.CompleteMetricsLog(MetricsType.DisplaySelectedPatient, true);
        }

        #endregion

        #region Command Dispatch

        /// <summary>
        /// Adding is allowed only when there is a current patient who is not deceased and the view
        /// is both visible and enabled. For example, a deceased patient makes every add command
        /// that uses this rule unavailable.
        /// </summary>
        public bool CanAdd() => CurrentPatient != null && Visible && IsEnabled && !CurrentPatient.IsDeceased();

        /// <summary>
        /// Adds the allergy.
        /// </summary>
        private void DoAddAllergy()
        {
            // Selects the first details tab (index 0) before handing off to the clinical
            // information view.
            DetailsSelectedTabIndex = 0;
            ClinicalInformation.DoAddAllergy();
        }

        /// <summary>
        /// Adds the medical condition.
        /// </summary>
        private void DoAddMedicalCondition()
        {
            // Uses the same tab as allergies (index 0), then hands off to clinical information.
            DetailsSelectedTabIndex = 0;
            ClinicalInformation.DoAddMedicalCondition();
        }

        /// <summary>
        /// Adds the consent.
        /// </summary>
        private void DoAddConsent()
        {
            // Consent work happens on the second details tab (index 1).
            DetailsSelectedTabIndex = 1;
            ConsentDetail.RefreshAddConsent();
        }

        /// <summary>
        /// Determines whether this instance [can add consent].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance [can add consent]; otherwise, <c>false</c>.
        /// </returns>
        private bool CanAddConsent()
        {
            // Consent follows the same rule as the other add commands.
            return CanAdd();
        }

        /// <summary>
        /// Adds the customized options.
        /// </summary>
        private void DoAddCustomizedOptions()
        {
            // Customized dispensing options also live on the second details tab.
            DetailsSelectedTabIndex = 1;
            DispensingOptionGrid.DoAddCustomizedOptions();
        }

        /// <summary>
        /// Adds the pillbox justification.
        /// </summary>
        private void DoAddPillboxJustification()
        {
            // Pillbox justifications are added on the second details tab, through their own grid.
            DetailsSelectedTabIndex = 1;
            PillboxJustificationGrid.DoAddPillboxJustification();
        }

        #endregion
    }
}
