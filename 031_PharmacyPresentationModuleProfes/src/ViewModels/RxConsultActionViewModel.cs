/*
 * Hosts an embedded RxConsultAction web engine for a professional service and passes its results
 * on over the event bus. LoadProfessionalService picks a path by display mode. Display shows the
 * stored attachments without the engine. Create and Edit go through
 * LoadProfessionalServiceInEditMode to LoadRxConsultActionWebPage, which reuses or builds one
 * engine per active workflow instance, attaches its UI on the UI thread and requests input data
 * when the engine has none. The engine's save, saved-service, print and fax callbacks publish
 * stash events tagged with that workflow id, or a save event once the data is final. The fields
 * _loadingProfessionalServiceUniqueId, _displayedProfessionalService and
 * _professionalServiceEditDataContext stop the same service from being reloaded, and
 * _isIxbeniaLoaded drives IsInDisplayMode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Infrastructure.WPF;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.ProfessionalService.Enum;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.PrismEvents;
using Pharmacy.Presentation.Workflow;
using Ixbenia;
using Ixbenia.Data.RxConsultAction.Eco;
using Ixbenia.Data.RxConsultAction.Fax;
using Ixbenia.Data.RxConsultAction.Print;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    /// <summary>
    /// The constructor registers the event handlers, and the two public events let the view swap in
    /// the engine's control or close its popup.
    /// </summary>
    public class RxConsultActionViewModel : ProfessionalServiceBaseViewModel
    {
        /// <summary>
        /// The same name is passed to AttachUI and to LoadRxConsultAction, so the attached UI and
        /// the loaded data refer to one engine.
        /// </summary>
        private const string IxbeniaEngineName = "IxbeniaEngine";
        /// <summary>
        /// Set to true only after AttachUI returns a control, and reset to false in Display mode;
        /// while it is true, IsInDisplayMode is false.
        /// </summary>
        private bool _isIxbeniaLoaded = false;
        /// <summary>
        /// Raised on the UI thread with the attached control, or with null in Display mode so the
        /// view drops any engine control.
        /// </summary>
        public event Action<ControlIxbenia> ControlIxbeniaChanged;
        public event Action CloseIxbeniaPopup;


        /// <summary>
        /// Lazy, so the factory runs only when WorkflowClientController is first read, which
        /// happens in OnSavedService.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private IWorkflowClientController WorkflowClientController => _workflowClientControllerFactory.Value;
        /// <summary>
        /// Holds one engine per workflow instance id. An engine built while no workflow is active
        /// is never stored, so it is rebuilt on every load.
        /// </summary>
        private readonly ConcurrentDictionnary<ClassCtIxbenia> ListIxbeniaControl = new ConcurrentDictionnary<ClassCtIxbenia>();

        public RxConsultActionViewModel(
            Func<IProfessionalServiceBaseController> controller,
            Func<IWorkflowClientController> workflowClientControllerFactory
            )
            : base(controller, typeof(RxConsultActionViewModel).Name)
        {
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            // Retry is both disabled and hidden on the error display for this view model.
            VigilanceError.CanRetry = false;
            VigilanceError.ShowRetry = false;
            // Any save event resets the edit context, so the next edit-mode load for the same
            // service reloads the page.
            EventManager.Subscribe<SaveProfessionalServiceEvent>(OnVigilanceSaveButtonClicked);
            EventManager.Subscribe<GetProfessionalServiceForStashEvent>(OnGetProfessionalServiceForStashEvent);
            EventManager.Subscribe<ClearRxConsultActionIxbeniaEvent>(OnClearRxConsultActionIxbenia);            
            EventManager.Subscribe<CloseIxbeniaPopupRxConsultActionIxbeniaEvent>(OnCloseIxbeniaPopupRxConsultActionIxbenia);
        }

        #region Overriden Properties

        protected internal override ProfessionalServiceSource ProfessionalServiceSource => ProfessionalServiceSource.RxConsultAction;
        /// <summary>
        /// A null type is what DisplayProfessionalServiceEvent receives as ServiceType when a page
        /// is loaded.
        /// </summary>
        protected internal override ProfessionalServiceType? ProfessionalServiceType => null;
        protected internal override string ProfessionalServiceUrl => null;

        #endregion Overriden Properties

        #region Events
        private void OnVigilanceSaveButtonClicked(SaveProfessionalServiceEvent saveProfessionalServiceEvent)
        {
            // With the context null, the same-service check in LoadProfessionalServiceInEditMode
            // fails and the web page is loaded again.
            _professionalServiceEditDataContext = null;
        }
        #endregion

        #region Overriden Methods
        protected override void OnClearProfessionalService(ClearProfessionalServiceCompositeViewEvent e)
        {
            base.OnClearProfessionalService(e);
            // Resets dirty flags after the base clear, so a cleared view is not reported as
            // changed.
            this.ClearDirtyFlags();
        }

        protected override void OnWorkflowCompleted(WorkflowContext workflowContext)
        {
            base.OnWorkflowCompleted(workflowContext);
        }
        #endregion


       /// <summary>
       /// Handles only services that CanViewModelHandleProfessionnalService accepts. Any other
       /// service resets the displayed id and is passed to the base implementation.
       /// </summary>
       protected override void LoadProfessionalService(ProfessionalServiceDataContract professionalService, ProfessionalServiceDisplayMode displayMode, bool clearDirtyFlags)
        {
            if (CanViewModelHandleProfessionnalService(professionalService))
            {
                ViewDisplayMode = displayMode;
                // IsInDisplayMode is derived from ViewDisplayMode, so it must be refreshed as soon
                // as the mode changes.
                RaisePropertyChanged(() => this.IsInDisplayMode);
                if (clearDirtyFlags)
                {
                    this.ClearDirtyFlags();
                }

                switch (displayMode)
                {
                    case ProfessionalServiceDisplayMode.None:
                        // None returns early, skipping the details load and the save/cancel
                        // notification below.
                        return;

                    case ProfessionalServiceDisplayMode.Display:
                        // Loads the page only if this service is not already the displayed one.
                        StartDisplayProfessionalService(professionalService);
                        SetPatientAccount(professionalService);
                        break;

                    case ProfessionalServiceDisplayMode.Create:

                        //Only reload the special consideration if the professional service being loaded
                        //is not already the one being loaded
                        if (_loadingProfessionalServiceUniqueId != professionalService.UniqueId)
                        {
                            LoadSpecialConsideration(professionalService);
                        }

                        LoadProfessionalServiceInEditMode(professionalService);
                        // These flags can change while the service loads in edit mode, so the view
                        // is told to read them again.
                        RaisePropertyChanged(() => IsSpecialConsiderationEnabled);
                        RaisePropertyChanged(() => IsClinicalServiceAccountsEnabled);
                        RaisePropertyChanged(() => IsWorkflowSubmitted);
                        SetPatientAccount(professionalService);
                        break;

                    case ProfessionalServiceDisplayMode.Edit:

                        // For Edit, special considerations load only inside
                        // LoadProfessionalServiceInEditMode, under its workflow-update check.
                        LoadProfessionalServiceInEditMode(professionalService);
                        RaisePropertyChanged(() => IsSpecialConsiderationEnabled);
                        RaisePropertyChanged(() => IsClinicalServiceAccountsEnabled);
                        RaisePropertyChanged(() => IsWorkflowSubmitted);
                        break;
                }

                if (displayMode != ProfessionalServiceDisplayMode.None)
                {
                    LoadProfessionalServiceDetails(professionalService);
                }

                // Lets the save and cancel commands re-evaluate after the mode change.
                EventManager.Publish<ProfessionalServiceSaveCancelCanExecuteChangedEvent>(new ProfessionalServiceSaveCancelCanExecuteChangedEvent());
            }
            else
            {
                // Clear the displayed professional service so that next time we load this data it will reload correctly
                _displayedProfessionalService = Guid.Empty;

                base.LoadProfessionalService(professionalService, displayMode, clearDirtyFlags);
            }
        }
        /// <summary>
        /// In Display mode, only drops the engine control and shows the attachments. Otherwise the
        /// engine loads only when there is no earlier load error and
        /// _loadingProfessionalServiceUniqueId is empty. Any exception thrown here sets
        /// HasLoadError, which then blocks the engine branch on later calls.
        /// </summary>
        private void LoadRxConsultActionWebPage(ProfessionalServiceDataContract professionalService)
        {
            try
            {
                // Stored so that OnGetProfessionalServiceForStashEvent and HandleDirtyFlag can
                // check which service is open.
                this.ProfessionalServiceToUpdate = professionalService;

                if (this.ViewDisplayMode == ProfessionalServiceDisplayMode.Display)
                {
                    // Work that touches the view is sent to the UI thread.
                    Dispatcher.LaunchInUiThread(() =>
                    {
                        ControlIxbeniaChanged?.Invoke(null);
                        // The attachments are decoded from the stored ecos. GetAllAttachments
                        // returns null when the service has none.
                        ScannedImagesManagementViewModel.RefreshScannedImageSelection(GetAllAttachments(professionalService), true, Guid.Empty);
                        _isIxbeniaLoaded = false;
                        RaisePropertyChanged(() => IsInDisplayMode);
                    });
                    
                }
                else if (!HasLoadError && _loadingProfessionalServiceUniqueId == Guid.Empty)
                {
                    // The OAuth2 credentials and endpoints are read from configuration, and the
                    // scope is a fixed prefix followed by the current tenant id.
                    var clientId = this.ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.RxVigilanceOAuth2ClientId);
                    var clientSecret = this.ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.RxVigilanceOAuth2ClientSecret);
                    var scope = "SYRAFEN-" + this.ViewModelFactory.UserContextManager.Current.TenantId.ToString();
                    var oAuthBaseUrl = Ixbenia.Data.Util.RxVigilanceURLHelper.OAuth2(this.ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.RxVigilanceBaseUrl));
                    var baseUrl = Ixbenia.Data.Util.RxVigilanceURLHelper.GetRxConsultActionBasePath(this.ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.RxVigilanceBaseUrl));

                    ClassCtIxbenia ixbenia = null;

                    var workflow = this.ViewModelFactory.ApplicationContext.ActiveWorkflow;
                    // Reusing the engine for the same workflow keeps its state, including
                    // DataLoaded.
                    if (workflow != null && ListIxbeniaControl.ContainsKey(workflow.InstanceId))
                    {
                        ixbenia = ListIxbeniaControl[workflow.InstanceId];
                    }

                    if (ixbenia == null)
                    {
                        // A new engine is built with the client-credentials grant and the
                        // configured endpoints.
                        ixbenia = new ClassCtIxbenia(clientId, clientSecret, scope, "client_credentials", oAuthBaseUrl, baseUrl);

                        if (workflow != null)
                        {
                            ixbenia.Identifier = workflow?.InstanceId;
                            // Registered only when a workflow is active. The Identifier that the
                            // callbacks read is then the workflow instance id; otherwise it stays
                            // null.
                            ListIxbeniaControl.Add(workflow.InstanceId, ixbenia);
                        }

                        // Handlers are attached only when an engine is created, so a reused engine
                        // is not subscribed twice.
                        ixbenia.OnSave += OnSave;
                        ixbenia.OnSavedService += OnSavedService;
                        ixbenia.OnPrint += OnPrint;
                        ixbenia.OnFax += OnFax;
                    }

                    Dispatcher.LaunchInUiThread(() =>
                    {
                        // When AttachUI returns null, nothing changes and _isIxbeniaLoaded keeps
                        // its value.
                        var control = ixbenia.AttachUI(IxbeniaEngineName);

                        if (control != null)
                        {
                            _isIxbeniaLoaded = true;
                            RaisePropertyChanged(() => IsInDisplayMode);
                            control.LanguageChanged();
                            EoWebBrowserExtension.AttachInputContextSensitiveEvents(control.WebControl);
                            ControlIxbeniaChanged?.Invoke(control);
                        }
                    });

                    // Once this is set, later calls skip the engine branch until the field is
                    // reset to Guid.Empty. LoadProfessionalServiceInEditMode checks it right after
                    // this method returns to record the edit context.
                    _loadingProfessionalServiceUniqueId = professionalService.UniqueId;
                    // Input is requested only when the engine has no data yet; a reused engine
                    // keeps what it already loaded.
                    if (ixbenia.DataLoaded == false)
                    {
                        this.Controller.GetProfessionalServiceInput(GetProfessionalServiceInput(ProfessionalServiceOperation.RxConsultActionGet, professionalService.Subtype), p =>
                        {
                            // The reply is loaded into the engine on the UI thread, under the same
                            // engine name used by AttachUI.
                            Dispatcher.LaunchInUiThread(() => ixbenia.LoadRxConsultAction(p.Input, IxbeniaEngineName));
                        });
                    }
                }

                // Published on every path, Display included, unless an exception was thrown
                // earlier.
                EventManager.Publish<DisplayProfessionalServiceEvent>(new DisplayProfessionalServiceEvent() { ServiceType = this.ProfessionalServiceType, ProfessionalServiceSource = professionalService.ProfessionalServiceSource });
            }
            catch (Exception exception)
            {
                // The flag stays set and blocks the engine branch on later loads.
                HasLoadError = true;
                LogMessageToDiagnostic(exception);
            }
        }

        /// <summary>
        /// Adds the subtype and any stashed saved-service data to the base parameters. The data is
        /// read back from the same event object right after Publish, so only a value written by a
        /// subscriber during publishing is used.
        /// </summary>
        protected ProfessionalServiceInputParamDataContract GetProfessionalServiceInput(ProfessionalServiceOperation operation, ProfessionalServiceSubtype? subtype)
        {
            var parameters = base.GetProfessionalServiceInput(operation);
            // A null subtype keeps whatever the base method set.
            if (subtype != null)
            {
                parameters.Subtype = subtype.Value;
            }

            if (this.ViewModelFactory.ApplicationContext.ActiveWorkflow != null)
            {
                var data = new StashDataDocumentProfessionalServiceEvent()
                {
                    WorkflowInstanceId = this.ViewModelFactory.ApplicationContext.ActiveWorkflow.InstanceId,
                    RetrieveMode = true,
                    ProcessSavedServiceData = true
                };

                EventManager.Publish(data);

                // Blank or whitespace-only data is ignored, and the parameter keeps its base
                // value.
                if (!string.IsNullOrWhiteSpace(data.SavedServiceData))
                {
                    parameters.ProfessionalServiceSavedServiceData = data.SavedServiceData;
                }
            }

            return parameters;
        }

        private void OnClearRxConsultActionIxbenia(ClearRxConsultActionIxbeniaEvent clearRxConsultActionIxbenia)
        {
            // A null event is ignored.
            if (clearRxConsultActionIxbenia != null)
            {
                RemoveRxConsultActionIxbenia(clearRxConsultActionIxbenia.InstanceId);
            }
        }

        /// <summary>
        /// Closes the engine's form before dropping it. A null or unknown id does nothing.
        /// </summary>
        private void RemoveRxConsultActionIxbenia(Guid? instanceId)
        {
            if (instanceId != null && ListIxbeniaControl.ContainsKey(instanceId.Value))
            {
                ListIxbeniaControl[instanceId.Value].CloseForm();
                ListIxbeniaControl.Remove(instanceId.Value);
            }
        }

        private void OnCloseIxbeniaPopupRxConsultActionIxbenia(CloseIxbeniaPopupRxConsultActionIxbeniaEvent obj)
        {
            // Passes the request to the view through the CloseIxbeniaPopup event.
            CloseIxbeniaPopup?.Invoke();
        }

        /// <summary>
        /// First retrieves the ecos stashed for the sending engine's workflow. If there are any,
        /// they are saved together with savedService. Otherwise the saved data is stashed, the
        /// engine is closed, and patient file consultation may be started.
        /// </summary>
        private void OnSavedService(object sender, string savedService, bool calledManually)
        {
            var eventData = new StashDataDocumentProfessionalServiceEvent()
            {
                WorkflowInstanceId = (sender as ClassCtIxbenia)?.Identifier,
                RetrieveMode = true,
                ProcessEco = true
            };

            EventManager.Publish(eventData);

            if (eventData.RxConsultActionEcos != null && eventData.RxConsultActionEcos.Any())
            {
                // The stashed ecos and the saved-service data go out in one save event.
                PublishSaveProfessionalServiceEvent(eventData.RxConsultActionEcos, savedService);
            }
            else
                {
                // Mark the Ixbenia as Saved Service
                EventManager.Publish(new StashDataDocumentProfessionalServiceEvent()
                {
                    WorkflowInstanceId = (sender as ClassCtIxbenia)?.Identifier,
                    RetrieveMode = false,
                    ProcessSavedServiceData = true,
                    SavedServiceData = savedService
                });

                // The engine is removed after its data is stashed, so the next load for this
                // workflow builds a new engine with no data.
                RemoveRxConsultActionIxbenia((sender as ClassCtIxbenia)?.Identifier);
                // A manual call, or the lack of an active patient, skips opening the patient file.
                if (!calledManually && this.ViewModelFactory.ApplicationContext.ActivePatient != null)
                {
                    WorkflowClientController.StartConsultationPatientFile(new ConsultationPatientFileParameter(this.ViewModelFactory.ApplicationContext.ActivePatient.UniqueId));

                }
            }
        }

        /// <summary>
        /// Editable ecos are stashed for later under the engine's workflow id. Ecos that are not
        /// editable are saved at once, with no saved-service data.
        /// </summary>
        private void OnSave(object sender, RxConsultActionEco[] ecos)
        {
            if (ecos.IsEditable())
            {
                EventManager.Publish(new StashDataDocumentProfessionalServiceEvent()
                {
                    WorkflowInstanceId = (sender as ClassCtIxbenia)?.Identifier,
                    RetrieveMode = false,
                    ProcessEco = true,
                    RxConsultActionEcos = ecos
                });
            }
            else
            {
                PublishSaveProfessionalServiceEvent(ecos, null);
            }
        }

        /// <summary>
        /// Account wraps ClinicalServiceAccount when it has a value and is null otherwise. This
        /// instance is itself subscribed to SaveProfessionalServiceEvent, so the publish also
        /// reaches OnVigilanceSaveButtonClicked.
        /// </summary>
        private void PublishSaveProfessionalServiceEvent(RxConsultActionEco[] ecos, string savedServiceData)
        {
            EventManager.Publish(new SaveProfessionalServiceEvent
            {
                ProfessionalServiceEcoOutput = ecos,
                ProfessionalServiceSavedServiceData = savedServiceData,
                ProfessionalServiceSource = ProfessionalServiceSource.RxConsultAction,
                SpecialConsiderations = SpecialConsiderations,
                Account = ClinicalServiceAccount.HasValue ? new global::Infrastructure.DataContract.DataContractBase(ClinicalServiceAccount.Value) : null
            });
            RaisePropertyChanged(() => IsSpecialConsiderationEnabled);
            RaisePropertyChanged(() => IsClinicalServiceAccountsEnabled);
            RaisePropertyChanged(() => IsWorkflowSubmitted);
            // After the save, the view is no longer treated as changed.
            this.ClearDirtyFlags();
        }

        private void OnPrint(object sender, RxConsultActionPrint print)
        {
            // Print data is only stashed (RetrieveMode false), tagged with the engine's workflow
            // id.
            var eventData = new StashDataDocumentProfessionalServiceEvent()
            {
                WorkflowInstanceId = (sender as ClassCtIxbenia)?.Identifier,
                RetrieveMode = false,
                ProcessPrint = true,
                RxConsultActionPrint = print
            };

            EventManager.Publish(eventData);
        }

        private void OnFax(object sender, RxConsultActionFax[] faxes)
        {
            // Faxes are stashed the same way as print data, under the sending engine's workflow
            // id.
            var eventData = new StashDataDocumentProfessionalServiceEvent()
            {
                WorkflowInstanceId = (sender as ClassCtIxbenia)?.Identifier,
                RetrieveMode = false,
                ProcessFax = true,
                RxConsultActionFaxes = faxes
            };

            EventManager.Publish(eventData);
        }

        protected void StartDisplayProfessionalService(ProfessionalServiceDataContract professionalService)
        {
            // Skips reloading when this service is already the displayed one.
            if (_displayedProfessionalService != professionalService.UniqueId)
            {
                LoadRxConsultActionWebPage(professionalService);
            }

        }

        /// <summary>
        /// Flattens the attachments of all ecos, in order, into file entries with their content
        /// decoded from Base64. Indexes run from 0 across ecos; for example, ecos with 2 and then 1
        /// attachments give indexes 0, 1 and 2.
        /// </summary>
        private List<FileInfo> GetAllAttachments(ProfessionalServiceDataContract professionalService)
        {
            var ecos = professionalService.DeserializeRxConsultActionEcos();
            if (ecos == null)
            {
                return null;
            }

            List<FileInfo> allFormFiles = new List<FileInfo>();
            short attachmentIndex = 0;
            foreach (var eco in ecos)
            {
                foreach (var attachment in eco.Attachments)
                {
                    FileInfoDataContract contract = new FileInfoDataContract()
                    {
                        Name = attachment.Filename,
                        Type = FileType.Document,
                        FileData = new FileDataContract() { Data = Convert.FromBase64String(attachment.Base64Content) },
                        Index = attachmentIndex
                    };

                    allFormFiles.Add(new FileInfo() { FileInfoDataContract = contract });
                    attachmentIndex += 1;
                }
            }

            return allFormFiles;
        }


        protected void LoadProfessionalServiceInEditMode(ProfessionalServiceDataContract professionalService)
        {
            // With no active patient, nothing loads and the tracking fields are left untouched.
            if ((this.ViewModelFactory.ApplicationContext.ActivePatient?.UniqueId ?? Guid.Empty) == Guid.Empty)
            {
                return;
            }

            // Clear the displayed professional service so that next time we load this data it will reload correctly
            _displayedProfessionalService = Guid.Empty;
            // Special considerations load only for a service that is not already loading and only
            // during a workflow update.
            if (_loadingProfessionalServiceUniqueId != professionalService.UniqueId &&
                this.IsInWorkflowUpdateProfessional(professionalService))
            {
                LoadSpecialConsideration(professionalService);
            }

            // The page reloads when there is no edit context or the context belongs to another
            // service.
            if (_professionalServiceEditDataContext == null ||
                _professionalServiceEditDataContext.UniqueId != professionalService.UniqueId)
            {
                LoadRxConsultActionWebPage(professionalService);
                _professionalServiceEditDataContext = null;

                // The context is recorded only if the loading id matches this service after the
                // page load. If the engine branch was skipped, the context stays null and the next
                // call tries again.
                if (_loadingProfessionalServiceUniqueId == professionalService.UniqueId)
                {
                    _professionalServiceEditDataContext = new ProfessionalServiceInputDataContract
                    {
                        UniqueId = professionalService.UniqueId
                    };
                }
            }

            // Recorded even when the page was not reloaded.
            _loadingProfessionalServiceUniqueId = professionalService.UniqueId;
        }

        /// <summary>
        /// Acts only when this view model's source is active and the service being updated comes
        /// from RxConsultAction. It then asks the active workflow's engine to save, but only if
        /// that engine has its data loaded.
        /// </summary>
        private void OnGetProfessionalServiceForStashEvent(GetProfessionalServiceForStashEvent obj)
        {
            if (ActualProfessionalServiceSource != this.ProfessionalServiceSource)
            {
                return;
            }

            if (ProfessionalServiceToUpdate == null || ProfessionalServiceToUpdate.ProfessionalServiceSource != ProfessionalServiceSource.RxConsultAction)
            {
                return;
            }

            ClassCtIxbenia ixbenia = null;
            if (this.ViewModelFactory.ApplicationContext.ActiveWorkflow != null && ListIxbeniaControl.ContainsKey(this.ViewModelFactory.ApplicationContext.ActiveWorkflow.InstanceId))
            {
                ixbenia = ListIxbeniaControl[this.ViewModelFactory.ApplicationContext.ActiveWorkflow.InstanceId];
            }


            if (ixbenia != null && ixbenia.DataLoaded)
            {
                ixbenia.SaveServiceRxConsultAction();
            }
        }
        public override void HandleDirtyFlag(string propertyName)
        {
            // Property changes count as dirty only during a workflow update and not while the
            // account is loading.
            if (IsInWorkflowUpdateProfessional(this.ProfessionalServiceToUpdate) &&
                !_loadingAccount)
            {
                base.HandleDirtyFlag(propertyName);
            }
        }

        /// <summary>
        /// True for Display or Edit while no engine control is attached. Create mode is never
        /// treated as display mode.
        /// </summary>
        public bool IsInDisplayMode => (ViewDisplayMode == ProfessionalServiceDisplayMode.Display || ViewDisplayMode == ProfessionalServiceDisplayMode.Edit) && !_isIxbeniaLoaded;
    }
}
