/*
 * Sets up and handles the events of the patient detail screen, which keep the shown patient and
 * its sections in step with patient workflows and with application-wide messages. Initialize gets
 * nine workflow proxies for this instance's KeyIdentifier, attaches handlers to each through
 * SubscribeToEvent, initializes them, registers them with the workflow controller, and then
 * subscribes to keyed and unkeyed events. The handlers share _currentPatient, _workFlowDataContext
 * and _currentPatientLock. Several handlers reload the patient from the
 * "ConsultPatientRetrieveStash" stash and push the data into the child sections. Most handlers
 * first check that the event concerns the current patient.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Input;

using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.WPF;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Patient;
using Infrastructure.Workflow.Client.Interface.Torsatro;
using Infrastructure.Workflow.Client.Interface.Transaction;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;

using Pharmacy.DataContract;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container.Interface.Scan;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Patient.Enum;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Providers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
  public partial class PatientDetailCompositeViewModel : CompositeViewModel, IViewModelNavigationService, INavigationService, IFocusHandler, IPatientDetailCompositeViewModel, IDashboardEventProvider
  {
    /// <summary>
    /// Runs four passes over the same nine proxies in a fixed order: fetch, attach handlers,
    /// Initialize, register with the controller. The handlers are therefore attached before any
    /// proxy is initialized or registered. The event subscriptions come last.
    /// </summary>
    public override void Initialize()
    {
      // Every proxy is requested with this view model's KeyIdentifier, so each one belongs to this
      // patient instance and not to another open patient.
      _consultPatientWorkflowProxy = PharmacyServiceProvider.GetInstance().ProxyProvider.GetProxy<IConsultPatientWorkflowProxy>(KeyIdentifier);
      _createPatientWorkflowProxy = PharmacyServiceProvider.GetInstance().ProxyProvider.GetProxy<ICreatePatientWorkflowProxy>(KeyIdentifier);
      _updatePatientWorkflowProxy = PharmacyServiceProvider.GetInstance().ProxyProvider.GetProxy<IUpdatePatientWorkflowProxy>(KeyIdentifier);
      _mergePatientWorkflowProxy = PharmacyServiceProvider.GetInstance().ProxyProvider.GetProxy<IMergePatientWorkflowProxy>(KeyIdentifier);
      _unMergePatientWorkflowProxy = PharmacyServiceProvider.GetInstance().ProxyProvider.GetProxy<IUnMergePatientWorkflowProxy>(KeyIdentifier);
      _torsaTroSubscribePatientWorkflowProxy = PharmacyServiceProvider.GetInstance().ProxyProvider.GetProxy<ISubscribePatientWorkflowProxy>(KeyIdentifier);
      _torsaTroUnsubscribePatientWorkflowProxy = PharmacyServiceProvider.GetInstance().ProxyProvider.GetProxy<IUnsubscribePatientWorkflowProxy>(KeyIdentifier);
      _deletePatientWorkflowProxy = PharmacyServiceProvider.GetInstance().ProxyProvider.GetProxy<IDeletePatientWorkflowProxy>(KeyIdentifier);
      _transactionWorkflowProxy = PharmacyServiceProvider.GetInstance().ProxyProvider.GetProxy<ITransactionWorkflowProxy>(KeyIdentifier);

      // SubscribeToEvent attaches different handlers depending on the proxy's interface, so the
      // same call does not wire every proxy the same way.
      SubscribeToEvent(_consultPatientWorkflowProxy);
      SubscribeToEvent(_createPatientWorkflowProxy);
      SubscribeToEvent(_updatePatientWorkflowProxy);
      SubscribeToEvent(_mergePatientWorkflowProxy);
      SubscribeToEvent(_unMergePatientWorkflowProxy);
      SubscribeToEvent(_torsaTroSubscribePatientWorkflowProxy);
      SubscribeToEvent(_torsaTroUnsubscribePatientWorkflowProxy);
      SubscribeToEvent(_deletePatientWorkflowProxy);
      SubscribeToEvent(_transactionWorkflowProxy);

      _consultPatientWorkflowProxy.Initialize();
      _createPatientWorkflowProxy.Initialize();
      _updatePatientWorkflowProxy.Initialize();
      _mergePatientWorkflowProxy.Initialize();
      _unMergePatientWorkflowProxy.Initialize();
      _torsaTroSubscribePatientWorkflowProxy.Initialize();
      _torsaTroUnsubscribePatientWorkflowProxy.Initialize();
      _deletePatientWorkflowProxy.Initialize();
      _transactionWorkflowProxy.Initialize();

      WorkflowClientController.RegisterAssociatedWorkflowTypes(_consultPatientWorkflowProxy, KeyIdentifier);
      WorkflowClientController.RegisterAssociatedWorkflowTypes(_createPatientWorkflowProxy, KeyIdentifier);
      WorkflowClientController.RegisterAssociatedWorkflowTypes(_updatePatientWorkflowProxy, KeyIdentifier);
      WorkflowClientController.RegisterAssociatedWorkflowTypes(_mergePatientWorkflowProxy, KeyIdentifier);
      WorkflowClientController.RegisterAssociatedWorkflowTypes(_unMergePatientWorkflowProxy, KeyIdentifier);
      WorkflowClientController.RegisterAssociatedWorkflowTypes(_torsaTroSubscribePatientWorkflowProxy, KeyIdentifier);
      WorkflowClientController.RegisterAssociatedWorkflowTypes(_torsaTroUnsubscribePatientWorkflowProxy, KeyIdentifier);
      WorkflowClientController.RegisterAssociatedWorkflowTypes(_deletePatientWorkflowProxy, KeyIdentifier);
      WorkflowClientController.RegisterAssociatedWorkflowTypes(_transactionWorkflowProxy, KeyIdentifier);

      // These five subscriptions pass KeyIdentifier. The subscriptions further down are made
      // without a key.
      EventManager.SubscribeWithKeyIdentifier<PatientSyncDisEvent>(OnPatientSyncDisEvent, KeyIdentifier);
      EventManager.SubscribeWithKeyIdentifier<ShowPrescriberSearchEvent>(OnShowPrescriberSearchEvent, KeyIdentifier);
      EventManager.SubscribeWithKeyIdentifier<NmsAskOtherTypeRefreshPhnEvent>(OnRefreshPhnEvent, KeyIdentifier);
      EventManager.SubscribeWithKeyIdentifier<PatientImageUpdatedEvent>(OnPatientImageUpdated, KeyIdentifier);
      EventManager.SubscribeWithKeyIdentifier<PatientRefreshImageEvent>(OnPatientRefreshImageEvent, KeyIdentifier);

      EventManager.Subscribe<ApplicationInactiveEvent>(OnInactiveEvent);
      EventManager.Subscribe<ViewActivateEvent>(ViewActivateEventRaised);
      EventManager.Subscribe<PatientCloseSyncDisEvent>(OnPatientCloseSyncDisEvent);
      EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(OnShowShellRibbonMenuSmartPopupEvent);
      EventManager.Subscribe<DeleteTaskItemEvent>(OnDeleteTaskItem);
      EventManager.Subscribe<PatientRefreshSummaryEvent>(PatientRefreshSummary);
      // Any change in a workflow's closable state re-evaluates the CanExecute of both
      // pre-authorized refill commands, so their enabled state follows the workflows.
      EventManager.Subscribe<WorkflowIsClosableChangedEvent>((e) =>
      {
        _addPreAuthorizedRefillsCommand.RaiseCanExecuteChanged();
        _addPreAuthorizedRefillsPSCommand.RaiseCanExecuteChanged();
      });
      EventManager.Subscribe<PatientPreAuthorizedRefillsChangedEvent>((e) =>
      {
        // The null-conditional means a null event passes null to
        // RefreshPatientPreAuthorizedRefills instead of throwing here.
        this.RefreshPatientPreAuthorizedRefills(e?.PatientPreAuthorizedRefills);
      });
    }

    /// <summary>
    /// Acts only when a popup is closing (Show is false). A closing task item editor saves the task
    /// item. A closing patient incident popup is handled according to the type of its payload.
    /// </summary>
    private void OnShowShellRibbonMenuSmartPopupEvent(ShowShellRibbonMenuSmartPopupEvent e)
    {
      if (!e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.TaskItemEditor)
      {
        SaveTaskItem(e);
      }

      if (!e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PatientIncident)
      {
        if (e is ShowShellRibbonMenuSmartPopupEventWithData<ConsultationPatientFileParameter> data)
        {
          // A null payload gives null, which never equals the current patient's id. A popup for
          // another patient is ignored the same way.
          if (data.AdditionalData?.PatientIdentifier == CurrentPatient.UniqueId)
          {
            WorkflowClientController.StartConsultationPatientFile(data.AdditionalData);
          }
        }
        else if (e is ShowShellRibbonMenuSmartPopupEventWithData<PatientIncidentDataContract> incidentEvent)
        {
          var incidentReport = incidentEvent.AdditionalData;
          if (incidentReport?.PatientUniqueId == CurrentPatient.UniqueId)
          {
            // The second argument is true when the incident's UniqueId is Guid.Empty. For example,
            // a report that has never been saved still has Guid.Empty and is passed as true, while
            // a stored report is passed as false.
            PatientIncidents.DoSave(new ModalResult<PatientIncidentDataContract>(ModalResult<PatientIncidentDataContract>.Button.Save, incidentReport.UniqueId == Guid.Empty, incidentReport));
          }
        }
      }
    }

    private void PatientRefreshSummary(PatientRefreshSummaryEvent patientRefreshSummaryEvent)
    {
      // Every link in the chain must be non-null, and the patient id must be non-empty and match
      // _currentPatient. Only then is the compliance pack summary replaced, so summaries for other
      // patients are dropped.
      if (patientRefreshSummaryEvent != null && patientRefreshSummaryEvent.PatientDataContract != null &&
          patientRefreshSummaryEvent.PatientDataContract.UniqueId != Guid.Empty &&
          _currentPatient.UniqueId == patientRefreshSummaryEvent.PatientDataContract.UniqueId)
      {
        this.PatientCompliancePackOutputs.SetCurrentCompliancePackOutputSummary(patientRefreshSummaryEvent.PatientDataContract.CompliancePackOutputSummaries,
          patientRefreshSummaryEvent.PatientDataContract.HasCompliancePackOutput);
      }
    }

    /// <summary>
    /// Updates the image only when FileGuid has a value other than Guid.Empty and the current
    /// patient's UniqueId equals this instance's KeyIdentifier. Any other event is ignored.
    /// </summary>
    private void OnPatientImageUpdated(PatientImageUpdatedEvent patientImageUpdatedEvent)
    {
      if (patientImageUpdatedEvent != null)
      {
        if (patientImageUpdatedEvent.FileGuid.HasValue)
        {
          if (patientImageUpdatedEvent.FileGuid.Value != Guid.Empty && _currentPatient.UniqueId == KeyIdentifier)
          {
            DemographicDetail.OnPatientImageUpdated(patientImageUpdatedEvent.FileGuid.Value, patientImageUpdatedEvent.ThumbnailData);
            // Runs after the demographic section has taken the new file, so the shell picture is
            // rebuilt from the patient as GetCurrentPatient now returns it.
            ShellPatientDetailViewModel.RefreshPatientPicture(GetCurrentPatient());
          }
        }
      }
    }

    private void OnPatientRefreshImageEvent(PatientRefreshImageEvent obj)
    {
      // The event's content is not used. The scanned image browser is always rebuilt from the data
      // contract of _currentPatient.
      ScannedImages.SetPatientScannedImagesBrowserData(_currentPatient.ToDataContractBase());
    }

    public ViewportIdType CurrentState { get; set; }

    /// <summary>
    /// Handler for el evento view activate event
    /// </summary>
    /// <param name="eventArg">Argumento del evento view activate event</param>
    private void ViewActivateEventRaised(ViewActivateEvent eventArg)
    {
      // The second argument to GetCurrentState is true. CurrentState is set before the can-execute
      // refreshes because CanAttachScannedImage requires CurrentState to be Patient.
      this.CurrentState = this.GetCurrentState(eventArg.ViewKey, true);
      
      _attachScannedImageCommand.RaiseCanExecuteChanged();
      this.ScannedImages.RaiseAddCommandCanExecuteChanged();
    }

    /// <summary>
    /// Needs both an active workflow and an active patient. Reloads the patient from the
    /// "ConsultPatientRetrieveStash" stash, but takes only PhnCollection and DisPatient from it.
    /// This happens only when the reloaded patient has at least one PHN and is the active patient.
    /// The sections are then refreshed, and a PatientRefreshSummaryEvent is published.
    /// PatientRefreshSummary handles that event and updates the compliance pack summary.
    /// </summary>
    public void OnRefreshPhnEvent(NmsAskOtherTypeRefreshPhnEvent e )
    {
      if (ViewModelFactory.ApplicationContext.ActiveWorkflow != null && ViewModelFactory.ApplicationContext.ActivePatient != null)
      {
        _workFlowDataContext.RetrieveStash("ConsultPatientRetrieveStash");
        var reloadedPatient = _workFlowDataContext.GetPatientDataContract().DataContract;
        if (reloadedPatient != null)
        {
          if (reloadedPatient.PhnCollection != null && reloadedPatient.PhnCollection.Any() && ViewModelFactory.ApplicationContext.ActivePatient.UniqueId == reloadedPatient.UniqueId)
          {
            // The lock covers only the two assignments. The section refreshes below run outside it
            // and read CurrentPatient after the lock is released.
            lock (_currentPatientLock)
            {
              CurrentPatient.PhnCollection = reloadedPatient.PhnCollection;
              CurrentPatient.DisPatient = reloadedPatient.DisPatient;
            }
            this.DemographicDetail.SetCurrentPatient(CurrentPatient, true);
            this.ConsentDetail.SetPatientConsentData(CurrentPatient);
            this.PillboxJustificationGrid.SetPatient(CurrentPatient);
            this.ChronicServiceJustificationGrid.SetPatient(CurrentPatient);
            this.EventManager.Publish<PatientRefreshSummaryEvent>(new PatientRefreshSummaryEvent() { PatientDataContract = CurrentPatient });
          }
        }
      }
    }

    private void OnShortcutKeyEvent(ShortcutKeyEvent e)
    {
      // Reacts only to a Ctrl key-down while no popup is open. Other modifiers, key-ups and null
      // events return at once.
      if (e == null || e.PopupsOpen || e.Modifiers != ModifierKeys.Control || !e.IsKeyDown)
      {
        return;
      }

      switch (e.Key)
      {
        case Key.G:
        {
          // Ctrl+G attaches notes only from the patient command context and only when the attach
          // notes command can run. Otherwise it does nothing.
          if (e.CommandContext != ButtonCommandContext.Patient || !AttachNotesCommandCanExecute())
          {
            break;
          }

          AttachNotesCommandExecute();
        }
          break;
        case Key.S:
        {
          // The contact binding is updated before SaveCancel(false), so the saved data includes
          // the contact values. Ctrl+Q calls SaveCancel(true) without this step. Other keys fall
          // through the switch and do nothing.
          this.DemographicDetail.UpdateContactBinding();
          this.SaveCancel(false);
        }
          break;
        case Key.Q:
        {
          this.SaveCancel(true);
        }
          break;
      }

    }

    private void DoAttachScannedImage()
    {
      // Publishes an attach-scanned-images popup for the Patient file table. Images are attached
      // in the response callback, not here.
      var smartPopup = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<AttachScannedImagesAdditionalData,AttachScannedImagesResponse>()
      {
        Show = true,
        AdditionalData = new AttachScannedImagesAdditionalData()
                         {FileAssociationTableReference = FileAssociationTableReference.Patient},
        ResponseCallback = (SmartPopupResponse<AttachScannedImagesResponse> response) =>
                           {
                             if (!response.IsCancelled)
                             {
                               if (response.Value?.Images != null && response.Value.Images.Any())
                               {
                                 // Images already attached are removed by UniqueId before the
                                 // call. For example, if the popup returns images A and B and A is
                                 // already attached, only B is passed, together with true.
                                 this.ScannedImages.AttachScannedImages(response.Value.Images.Where((i) => !this.ScannedImages.IsAttachedImageAlreadyAttached(i.UniqueId)).ToList(), true);
                               }
                             }
                           },
        SmartPopupType = ShellRibbonMenuSmartPopupType.AttachScannedImages
      };
      EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(smartPopup);
    }

    private void OnScannedImageDetached(ScannedImageDetachedEvent scannedImageDetachedEvent)
    {
      // Ignores events with an empty patient id and events for another patient.
      if (!scannedImageDetachedEvent.PatientId.Equals(Guid.Empty))
      {
        if (scannedImageDetachedEvent.PatientId.Equals(CurrentPatient.UniqueId))
        {
          this.ScannedImages.DetachImage(new FileInfoDataContract(){UniqueId = scannedImageDetachedEvent.ImageUniqueId});
          // When the detached file was the patient's picture, the demographic image is removed. A
          // PatientImageUpdatedEvent with Clear set is then published so other listeners can clear
          // it too.
          if (CurrentPatient.Picture != null && scannedImageDetachedEvent.ImageUniqueId == CurrentPatient.Picture.UniqueId)
          {
            DemographicDetail.RemovePatientImage();
            EventManager.Publish(new PatientImageUpdatedEvent() {Clear = true});
          }
          // If the Picture tab was showing and no attached images remain, the selection moves to
          // Summary so an empty picture tab is not left open.
          if (this.DetailsSelectedTabIndex == (int) PatientInfobarType.Picture && !ScannedImages.HasAttachedImages)
          {
            this.DetailsSelectedTabIndex = (int) PatientInfobarType.Summary;
          }
        }
      }
    }

    private bool CanAttachScannedImage()
    {
      // All four conditions must hold. ViewActivateEventRaised refreshes the command's state
      // whenever CurrentState changes.
      return
        (CurrentPatient != null &&
         this.Visible &&
         this.IsEnabled &&
         this.CurrentState == ViewportIdType.Patient);
    }

    private void UpdateWorkflowDataContext()
    {
      // Does nothing when there is no workflow data context. Any workflow type other than the two
      // below, such as create, is also left untouched.
      if (_workFlowDataContext == null)
        return;

      switch (this._workFlowDataContext.WorkflowType)
      {
        case WorkflowType.ConsultPatient:
        {
          var dataContractPatient = new WorkingWorkflowDataContract<PatientDataContract>(GetCurrentPatient());
          // For a consult workflow, the current patient is written under
          // "ConsultPatientUpdateStash" with SetData. No request data is added and no stash call
          // is made.
          _workFlowDataContext.SetData("ConsultPatientUpdateStash", dataContractPatient);
          break;
        }
        case WorkflowType.UpdatePatient:
        {
          var dataContractPatientComposite = new WorkingWorkflowDataContract<WorkflowPatientCompositeDataContract>(GetCurrentPatientComposite());
          // For an update workflow, the composite is added as request data and then stashed under
          // the same key. The stash follows the add so that it can include the added composite.
          _workFlowDataContext.TryAddRequestData("Patient.UpdatePatient.PatientCompositeDataContract", dataContractPatientComposite);
          _workFlowDataContext.Stash("Patient.UpdatePatient.PatientCompositeDataContract");
          break;
        }
      }
      // nop for create
    }

    private void OnWorkflowSlaveChanged(WorkflowSlaveArgument e)
    {
      // RefreshEnable runs for every slave change, whatever the workflow type or state.
      RefreshEnable();

      // Only this instance's own workflow counts here. If it ended cancelled, closed or
      // uncomplete, the required-field visibility is raised again.
      if (_workFlowDataContext != null && _workFlowDataContext.InstanceId == e.WorkflowItem.InstanceId && IsCancelled(e.WorkflowItem.State))
      {
        RaisePropertyChangedIsRequiredFieldVisible();
      }

      switch (e.WorkflowItem.WorkflowType)
      {
        case WorkflowType.TorsaTroSubscribePatient:
        case WorkflowType.TorsaTroUnsubscribePatient:
         {
          // Applies only to a completed child of this consult workflow, identified by
          // MasterUniqueId equal to our InstanceId. Only the consent section is refreshed from the
          // TorsaTro patient in the reloaded data.
          if ((_workFlowDataContext != null) && (_workFlowDataContext.WorkflowType == WorkflowType.ConsultPatient)
              && (_workFlowDataContext.InstanceId == e.WorkflowItem.MasterUniqueId) && (e.WorkflowItem.State == WorkflowState.Completed))
          {
            _workFlowDataContext.RetrieveStash("ConsultPatientRetrieveStash");

            var retrievedDataContract = _workFlowDataContext.GetPatientDataContract().DataContract;

            RefreshPatientConsentSection(retrievedDataContract.TorsaTroPatient);
          }
          break;
        }
        case WorkflowType.UpdatePatient:
        {
          // Uses the same completed-child test as above, but a completed patient update reloads
          // the whole patient through SetCurrentPatient.
          if ((_workFlowDataContext != null) && (_workFlowDataContext.WorkflowType == WorkflowType.ConsultPatient) &&
              (_workFlowDataContext.InstanceId == e.WorkflowItem.MasterUniqueId) && (e.WorkflowItem.State == WorkflowState.Completed))
          {
            _workFlowDataContext.RetrieveStash("ConsultPatientRetrieveStash");

            var retrievedDataContract = _workFlowDataContext.GetPatientDataContract().DataContract;

            // The tab index is saved before SetCurrentPatient and written back afterwards, so the
            // user stays on the tab they had open.
            var selectedTabIndex = DetailsSelectedTabIndex;
            SetCurrentPatient(retrievedDataContract, _workFlowDataContext);
            //refresh the details selected tab index to current patient
            this.DetailsSelectedTabIndex = selectedTabIndex;
            RaisePropertyChanged(()=> DetailsSelectedTabIndex);
						
          }
          break;
        }
      }
    }

    /// <summary>
    /// Treats three states as not successful: Cancelled, Closed and UnComplete. Completed and every
    /// other state return false.
    /// </summary>
    private static bool IsCancelled(WorkflowState state)
    {
      return state == WorkflowState.Cancelled 
        || state == WorkflowState.Closed
        || state == WorkflowState.UnComplete;
    }

    private void SubscribeToEvent(IWorkflowEntityProxyBase proxy)
    {
      // All proxies get these handlers.
      proxy.OnRefreshState.Event += OnRefreshState;
      proxy.OnCreateDataContext.Event += OnDataContextCreated;
      proxy.OnInitializeDataContext.Event += InitializeDataContext;
      proxy.OnInitializeRequestData.Event += OnInitializePatientRequestData;
      proxy.OnMessageRequest.Event += OnMessageRequest;
      proxy.OnCreated.Event += OnWorkflowCreated;
      proxy.OnCancel.Event += OnWorkflowCancelled;
      // Completion is marshalled onto the UI thread through the Dispatcher, so OnWorkflowCompleted
      // can update bound properties. The other handlers run on whichever thread raises them.
      proxy.OnComplete.Event += (sender, e) =>
                                DispatcherExtensions.RunInUiThread(Dispatcher, () => OnWorkflowCompleted(sender, e));

      // Only the consult, update and create proxies forward workflow events. Every proxy except
      // consult gets the stash handler.
      if (proxy is IConsultPatientWorkflowProxy ||
          proxy is IUpdatePatientWorkflowProxy || proxy is ICreatePatientWorkflowProxy)
        proxy.OnWorkflowEvent.Event += OnWorkflowEvent;
      if (!(proxy is IConsultPatientWorkflowProxy))
        proxy.OnStash.Event += OnStash;

      // Only the consult and create proxies are also subscribed on the workflow controller. Only
      // the consult proxy's end triggers OnEnded.
      if (proxy is IConsultPatientWorkflowProxy || proxy is ICreatePatientWorkflowProxy )
        WorkflowClientController.SubscribeProxy(proxy);

      if (proxy is IConsultPatientWorkflowProxy)
        proxy.OnEnded.Event += OnProxyEnded;

    }

    private void OnProxyEnded(object sender, WorkflowEnd e)
    {
      // The sender and the WorkflowEnd argument are ignored. Every end of the consult proxy leads
      // to the same OnEnded call.
      this.OnEnded();
    }

  }
}
