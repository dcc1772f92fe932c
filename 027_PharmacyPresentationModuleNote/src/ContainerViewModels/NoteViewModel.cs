/*
 * Base view model for the note panel. It keeps the loaded notes in one array and rebuilds a flat
 * list with one row per note detail, filtered by subject and by the show-deleted flag. That list
 * feeds grouped and sorted collection views. The editor is reached through navigation requests,
 * and save, delete and print are sent as workflows through three proxies. When a note workflow
 * completes, its notification comes back through OnWorkflowComplete, the changed note is re-read
 * from the controller and the views are rebuilt. Changes to the note array are serialized on
 * _noteLock. _currentNoteWorkflowDataContextInstanceId ties an open editor session to its draft
 * create-note workflow.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Message.Patient;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Module.Note.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Note.Converters;
using Pharmacy.Presentation.Module.Note.Interface;
using Pharmacy.Presentation.Module.Note.ViewModels;
using Pharmacy.Presentation.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Infrastructure.Common;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.DataContract.Message;

namespace Pharmacy.Presentation.Module.Note.ContainerViewModels
{
    /// <summary>
    /// Base class containing UI behavors and processing for modules with Note functionality.
    /// </summary>
    public partial class NoteViewModel : ContainerViewModel, IViewModelNavigationService, IDashboardEventProvider
    {
        #region Fields

        /// <summary>
        /// The create note workflow proxy.
        /// </summary>
        protected readonly ICreateNoteWorkflowProxy _createNoteWorkflowProxy;

        /// <summary>
        /// The delete note workflow proxy.
        /// </summary>
        protected readonly IDeleteNoteWorkflowProxy _deleteNoteWorkflowProxy;

        /// <summary>
        /// The print workflow proxy.
        /// </summary>
        protected readonly IPrintingWorkflowProxy _printWorkflowProxy;

        /// <summary>
        /// The edit command
        /// </summary>
        protected readonly DelegateCommand _editCommand;

        /// <summary>
        /// The new command
        /// </summary>
        protected readonly DelegateCommand _newCommand;

        /// <summary>
        /// The save command
        /// </summary>
        protected readonly DelegateCommand _saveCommand;

        /// <summary>
        /// The cancel command
        /// </summary>
        protected readonly DelegateCommand _cancelCommand;

        /// <summary>
        /// The note draft command
        /// </summary>
        protected readonly DelegateCommand _draftCommand;

        /// <summary>
        /// The delete command
        /// </summary>
        protected readonly DelegateCommand<NoteDataModel> _deleteCommand;

        /// <summary>
        /// The close alerts command
        /// </summary>
        protected readonly DelegateCommand _closeAlertsCommand;

        /// <summary>
        /// The print note command
        /// </summary>
        protected readonly DelegateCommand _printNoteCommand;

        /// <summary>
        /// Prints every detail in the current row list, so it follows the subject filter and the
        /// show-deleted flag. Its can-execute is re-evaluated in UpdateActiveCollectionViews.
        /// </summary>
        protected readonly DelegateCommand _printAllVisibleNotesCommand;

        /// <summary>
        /// The restore note command
        /// </summary>
        protected readonly DelegateCommand _restoreNoteCommand;

        /// <summary>
        /// The print note group command
        /// </summary>
        protected readonly DelegateCommand<object> _printNoteGroupCommand;

        /// <summary>
        /// The notes
        /// </summary>
        protected NoteDataContract[] _notes = new NoteDataContract[] { };

        /// <summary>
        /// The subjects filter
        /// </summary>
        protected List<SubjectDataContract> _subjectsFilter;

        /// <summary>
        /// The filter
        /// </summary>
        protected SubjectDataContract _filter;

        /// <summary>
        /// The module
        /// </summary>
        protected ModuleType _module = ModuleType.None;

        /// <summary>
        /// The current note
        /// </summary>
        protected NoteDataModel _currentNote;

        /// <summary>
        /// The show edit new
        /// </summary>
        protected bool _showEditNew;

        /// <summary>
        /// The show edit new on other module
        /// </summary>
        protected bool _showEditNewOnOtherModule;

        /// <summary>
        /// The show deleted
        /// </summary>
        protected bool _showDeleted;

        /// <summary>
        /// The show alerts
        /// </summary>
        protected bool _showAlerts;

        /// <summary>
        /// The alerted workflows
        /// </summary>
        protected readonly HashSet<Guid> _alertedWorkflows = new HashSet<Guid>();

        /// <summary>
        /// Whether unread notes have been received
        /// </summary>
        protected bool _isNewNotes;

        /// <summary>
        /// Read by LookForPatientNoteAlerts. The alerts panel opens for a patient-creation workflow
        /// only while this flag is true.
        /// </summary>
        protected bool _isPatientNotesHaveBeenRead;

        /// <summary>
        /// SetNoteReferenceData copies it into the editor parameters. When SourceId is Guid.Empty,
        /// RefreshNote keeps only the details whose DisNumber equals this value.
        /// </summary>
        protected string _disNumber = string.Empty;

        /// <summary>
        /// Copied by SetNoteReferenceData into the TxDisNumber editor parameter.
        /// </summary>
        protected string _txDisNumber = string.Empty;

        protected bool _canAddSingleNote = true;

        /// <summary>
        /// While true, NotesHasAlert counts patient-module alerts even though this instance is in
        /// the Prescription module. CheckIfRxNoteRefreshNeeded clears it together with SourceId.
        /// </summary>
        protected bool _patientNotesLoadingDuringPrescription;

        /// <summary>
        /// Collection for Open notes
        /// </summary>
        protected ICollectionView _noteCollectionView;

        /// <summary>
        /// The controller
        /// </summary>
        protected readonly Lazy<INoteBrowserController> _controller;

        /// <summary>
        /// The dis data handler
        /// </summary>
        protected readonly Lazy<IDisDataHandler> _disDataHandler;

        /// <summary>
        /// The note editor
        /// </summary>
        protected readonly Lazy<INoteEditorViewModel> _noteEditor;

        /// <summary>
        /// The viewport manager factory
        /// </summary>
        protected readonly Lazy<IViewportManager> _viewportManagerFactory;

        /// <summary>
        /// The workflow client controller factory
        /// </summary>
        protected readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        /// <summary>
        /// The workflow message manager
        /// </summary>
        protected readonly IWorkflowMessageManager _workflowMessageManager;

        /// <summary>
        /// Set by ViewActivateEventRaised from the activated view key. It falls back to None when
        /// the key is not a ViewportViews name.
        /// </summary>
        protected ViewportViews _viewportView = ViewportViews.None;

        // default subject if no subject is selected
        protected readonly SubjectDataContract _emptySubject = new SubjectDataContract
        {
            UniqueId = Guid.NewGuid(),
            Name = string.Empty
        };

        // show all null subject notes
        protected readonly SubjectDataContract _nullSubject = new SubjectDataContract
        {
            UniqueId = Guid.NewGuid(),
            Name = Resources.NoteViewModel.NoSubjet
        };

        /// <summary>
        /// Serializes changes to Notes made from notifications (OnNoteChangeNotification), from
        /// loading (AddNotes) and from deletion (DoDelete).
        /// </summary>
        protected readonly object _noteLock = new object();

        /// <summary>
        /// Property path on NoteDataModel used for subject grouping. ActiveWarningNoteCollection
        /// also groups by it, whatever grouping option is selected.
        /// </summary>
        protected const string GroupBySubjectPropertyName = "NoteHeader";

        /// <summary>
        /// Because this is a property path ending in .Date, grouping and sorting use the calendar
        /// day, not the full timestamp. BuildGroupingSorting also uses it as the secondary sort in
        /// every grouped mode.
        /// </summary>
        protected const string GroupByModificationDatePropertyName = "ModificationDate.Date";

        protected const string GroupByAuthorPropertyName = "Author";

        /// <summary>
        /// Written only by SetGroupingForNotes. It is null when the grouping option is None or
        /// unknown; BuildGroupingSorting does not read it in that case.
        /// </summary>
        protected string _selectedGroupByPropertyName = GroupBySubjectPropertyName;

        /// <summary>
        /// Guards _alertedWorkflows. That set is touched from LookForPatientNoteAlerts, ResetAlerts
        /// and the dashboard callback OnWorkflowDeleted.
        /// </summary>
        protected readonly object _lockPatientAlert = new object();

        /// <summary>
        /// Backs IsPatientSelected, which is all that DisplayNotes returns in this class.
        /// </summary>
        protected bool _isPatientSelected;

        protected bool _isNoteButtonEnabled;
        
        /// <summary>
        /// Backs HasWarningLoaded. OnNoteChangeNotification recomputes it with NotesHasAlert, and
        /// ClearBrowser resets it.
        /// </summary>
        protected bool _hasWarningLoaded;

        /// <summary>
        /// Instance id of the draft create-note workflow for the note now in the editor, or
        /// Guid.Empty when there is none. StartDraftCreateNoteWorkflow sets it. Setting CurrentNote
        /// to null resets it. DoSave stamps it on the outgoing data so the save completes that
        /// draft workflow.
        /// </summary>
        protected Guid _currentNoteWorkflowDataContextInstanceId = Guid.Empty;

        /// <summary>
        /// Backing fields for SourceId, PrescriptionServiceId and ProfessionalServiceId. Any change
        /// through those setters re-evaluates NewCommand.
        /// </summary>
        protected Guid? _sourceId;

        protected Guid? _serviceId;

        protected Guid? _professionalServiceId;

        /// <summary>
        /// Backing fields for IsPrinting and IsEditingOrDeleting. Both disable commands while a
        /// workflow is in flight.
        /// </summary>
        protected bool _isPrinting;

        protected bool _isEditingOrDeleting;

        #endregion

        /// <summary>
        /// Gets or sets the date of the last synchronization.
        /// </summary>
        protected DateTime? LastDateSync { get; set; }

        /// <summary>
        /// Gets the note browser controller.
        /// </summary>
        protected INoteBrowserController Controller
        {
            get
            {
                // The first access runs the factory passed to the constructor; later accesses
                // reuse that instance. The other lazy properties below behave the same way.
                return _controller.Value;
            }
        }

        /// <summary>
        /// Gets the dis data handler.
        /// </summary>
        protected IDisDataHandler DisDataHandler
        {
            get
            {
                return _disDataHandler.Value;
            }
        }

        /// <summary>
        /// Gets the note editor.
        /// </summary>
        public INoteEditorViewModel NoteEditor
        {
            get
            {
                return _noteEditor.Value;
            }
        }

        /// <summary>
        /// Gets the viewport manager.
        /// </summary>
        public IViewportManager ViewportManager
        {
            get
            {
                return _viewportManagerFactory.Value;
            }
        }

        /// <summary>
        /// Gets the workflow client controller.
        /// </summary>
        public IWorkflowClientController WorkflowClientController
        {
            get
            {
                return _workflowClientControllerFactory.Value;
            }
        }

        #region Constructors
 
        /// <summary>
        /// Initializes a new instance of the <see cref="NoteViewModel"/> class.
        /// </summary>
        /// <param name="viewModelName">Name of the view model.</param>
        /// <param name="createNoteWorkflowProxy">The create note workflow proxy.</param>
        /// <param name="deleteNoteWorkflowProxy">The delete note workflow proxy.</param>
        /// <param name="workflowMessageManager">The workflow message manager.</param>
        /// <param name="viewportManagerFactory">The viewport manager factory.</param>
        /// <param name="controller">The controller.</param>
        /// <param name="workflowClientControllerFactory">The workflow client controller factory.</param>
        /// <param name="disDataHandler">The dis data handler.</param>
        /// <param name="printWorkflowProxy">The print workflow proxy.</param>
        public NoteViewModel(
            string viewModelName,
            ICreateNoteWorkflowProxy createNoteWorkflowProxy,
            IDeleteNoteWorkflowProxy deleteNoteWorkflowProxy,
            IWorkflowMessageManager workflowMessageManager,
            Func<IViewportManager> viewportManagerFactory,
            Func<INoteBrowserController> controller,
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IDisDataHandler> disDataHandler,
            IPrintingWorkflowProxy printWorkflowProxy)
            : base(viewModelName)
        {
            _workflowMessageManager = workflowMessageManager;
            _createNoteWorkflowProxy = createNoteWorkflowProxy;
            // Each proxy gets the same six handlers, so completion, cancel, message and
            // data-context events from create, delete and print workflows all flow into this
            // instance.
            SubscribeToEvent(_createNoteWorkflowProxy);
            _deleteNoteWorkflowProxy = deleteNoteWorkflowProxy;
            SubscribeToEvent(_deleteNoteWorkflowProxy);
            _printWorkflowProxy = printWorkflowProxy;
            SubscribeToEvent(_printWorkflowProxy);

            _controller = new Lazy<INoteBrowserController>(controller);

            // Must be assigned before the next call. Reading WorkflowClientController forces the
            // lazy value, so the controller factory runs during construction rather than on first
            // use.
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            // Get the Service adapter for dashboard update
            WorkflowClientController.SubscribeDashboard(this);

            _disDataHandler = new Lazy<IDisDataHandler>(disDataHandler);

            // Delete Command definition
            _deleteCommand =
                new DelegateCommand<NoteDataModel>(DoDelete, CanDeleteExecute);

            // The command always passes false, so an edit counts as a draft resume only when
            // TrySelectCreateNoteWorkflow reports Success.
            _editCommand = new DelegateCommand(() => DoEdit(false), CanEditExecute);
            _newCommand = new DelegateCommand(DoNew, CanNewExecute);
            // Save, cancel, draft and close-alerts have no can-execute predicate. DoSave checks
            // NoteEditor.SaveIsEnable itself instead.
            _saveCommand = new DelegateCommand(DoSave);
            _cancelCommand = new DelegateCommand(DoCancel);
            _draftCommand = new DelegateCommand(DoDraft);
            _closeAlertsCommand = new DelegateCommand(DoCloseAlerts);
            _printNoteCommand = new DelegateCommand(DoPrintNote, CanPrintNoteExecute);
            _printAllVisibleNotesCommand = new DelegateCommand(DoPrintAllVisibleNotes, CanPrintAllVisibleNotesExecute);
            _restoreNoteCommand = new DelegateCommand(DoRestoreNote, CanRestoreNoteExecute);
            _printNoteGroupCommand = new DelegateCommand<object>(DoPrintNoteGroup, CanPrintNoteGroupExecute);
            _viewportManagerFactory = new Lazy<IViewportManager>(viewportManagerFactory);

            // The editor comes from the base class view model factory and is wrapped lazily like
            // the other collaborators.
            _noteEditor = GetViewModelFactory<INoteEditorViewModel>(true);
            // Each of these values matches the field's initial value. Setters that compare first
            // return without raising events; SourceId, Filter and ShowEditNew are among them.
            SourceId = null;
            _disNumber = string.Empty;
            _txDisNumber = string.Empty;
            _noteCollectionView = null;
            _canAddSingleNote = true;
            Filter = null;
            ShowEditNew = false;

            // Used for synchronization between notes contained into pharmacy and notes under revision
            // date added or updated
            LastDateSync = null;
            _isNewNotes = false;
            _notes = new NoteDataContract[] { };

            EventManager.Subscribe<ViewActivateEvent>(ViewActivateEventRaised);

            // Closing the print preview ends the printing state. The IsPrinting setter then
            // re-enables the print commands.
            EventManager.Subscribe<PrintPreviewClosedEvent>(
                printPreviewClosedEvent =>
                {
                    IsPrinting = false;
                }
                );

            EventManager.Subscribe<NoteShowEditNewEvent>(
                noteShowEditNewEvent =>
                {
                    // Only events from other instances are mirrored. Without this test, the event
                    // this instance publishes from its own ShowEditNew setter would also flip its
                    // ShowEditNewOnOtherModule.
                    if (noteShowEditNewEvent.SourceViewModel != this)
                    {
                        ShowEditNewOnOtherModule = noteShowEditNewEvent.ShowEditNew;
                    }
                }
                );

            EventManager.Subscribe<BeforeLeavingPatientConsultationEvent>(
                e =>
                {
                    // Before leaving the consultation, an open editor is resolved: it is saved
                    // when the editor allows saving, and cancelled otherwise. The in-flight flag
                    // is then cleared so edit and delete become available again.
                    if (ShowEditNew)
                    {
                        if (NoteEditor.SaveIsEnable)
                        {
                            DoSave();
                        }
                        else
                        {
                            DoCancel();
                        }
                        IsEditingOrDeleting = false;
                    }
                });

            // Registers UiMessageBoxResourcesFactory as the text provider for this one workflow
            // message request name.
            _workflowMessageManager.RegisterUiMessageBoxResourcesFactory(
                new[]
                {
                    "Pharmacy.Note.WorkflowMessage.DeprecatedReasonRequestActionRequest"
                },
                UiMessageBoxResourcesFactory);

            // _currentGroupingOption starts as null, so this assignment passes the setter's change
            // test. It runs SetGroupingForNotes and raises NoteCollection once at startup.
            CurrentGroupingOption = NoteGroupingType.GroupBySubject;
        }

        protected static void UiMessageBoxResourcesFactory(string requestName, out SoftwareLanguageDictionary detailMessage, out SoftwareLanguageDictionary message)
        {
            // The detail text is empty for every request. The main message is localized only for
            // the registered request name and is empty for any other name.
            detailMessage = new SoftwareLanguageDictionary(string.Empty, string.Empty);
            if (requestName == "Pharmacy.Note.WorkflowMessage.DeprecatedReasonRequestActionRequest")
            {
                message = GetLocalizedMessage("DeprecatedReasonRequestActionRequest");
            }
            else
            {
                message = new SoftwareLanguageDictionary(string.Empty, string.Empty);
            }
        }

        protected static SoftwareLanguageDictionary GetLocalizedMessage(string resourceName)
        {
            // Looks the resource up by name in the note view model resources and wraps it as a
            // SoftwareLanguageDictionary.
            return SoftwareLanguageDictionary.GetLocalizedMessage(Resources.NoteViewModel.ResourceManager, resourceName);
        }

        #endregion

        #region Events Subscription

        /// <summary>
        /// Subscribe to proxy event
        /// </summary>
        protected void SubscribeToEvent(IWorkflowEntityProxyBase proxy)
        {
            // Every handler here is an instance or static method of this class, and none is
            // unsubscribed in the shown code.
            proxy.OnRefreshState.Event += OnRefreshState;
            proxy.OnInitializeDataContext.Event += InitializeDataContext;
            proxy.OnInitializeRequestData.Event += OnInitializePatientRequestData;
            proxy.OnMessageRequest.Event += OnMessageRequest;
            proxy.OnComplete.Event += OnWorkflowComplete;
            proxy.OnCancel.Event += OnWorkflowCancel;
        }

        /// <summary>
        /// Initializes the data context.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="workflowDataContextEventArgs">The <see cref="WorkflowDataContextEventArgs" /> instance containing the event data.</param>
        protected void InitializeDataContext(object sender, WorkflowDataContextEventArgs workflowDataContextEventArgs)
        {
            // Copies the state carried by the workflow data context into this view model's
            // ViewState.
            ViewState = workflowDataContextEventArgs.State;
        }

        /// <summary>
        /// Called when [initialize request data].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="InitializeRequestDataEventArgs"/> instance containing the event data.</param>
        protected void OnInitializePatientRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            // DIS credential requests are handled first, whatever the workflow type. When the
            // request asks for a login retry, the working-offline flag is cleared before the
            // request goes to the DIS data handler.
            if (e.RequestName == "GetDisUserCredentials")
            {
                var disCredentialContextDataContract = e.RequestDataContract.DefaultValue as DisCredentialContextDataContract;
                if (disCredentialContextDataContract != null && disCredentialContextDataContract.RetryLogin)
                {
                    ViewModelFactory.ApplicationContext.DisUserWorkingOffline = false;
                }

                _disDataHandler.Value.AuthenticationRequestedEvent(e);
            }
            else if (e.WorkflowDataContext != null)
            {
                // Apart from the DIS credential request, only the CreateNoteRequest of a
                // CreateNote workflow reaches the OnInitializeCreateNoteRequest hook. Other
                // requests are ignored here.
                if (e.WorkflowDataContext.WorkflowType == WorkflowType.CreateNote)
                {
                    if (e.RequestName == "CreateNoteRequest")
                    {
                        OnInitializeCreateNoteRequest(e.WorkflowDataContext);
                    }
                }
            }
        }

        /// <summary>
        /// Empty in this class; derived view models override it to fill the create-note request
        /// data.
        /// </summary>
        public virtual void OnInitializeCreateNoteRequest(IWorkflowDataContext workflowDataContext)
        {
        }

        public IWorkflowDataContext GetCreateNoteWorkflowDataContext(Guid workflowDataContextInstanceId)
        {
            // Returns null when there is no active patient or either id is Guid.Empty. Otherwise
            // it returns the first CreateNote slave workflow of the active patient whose
            // InstanceId matches, or null.
            if (ViewModelFactory.ApplicationContext.ActivePatient == null || ViewModelFactory.ApplicationContext.ActivePatient.UniqueId == Guid.Empty || workflowDataContextInstanceId == Guid.Empty)
            {
                return null;
            }

            return WorkflowClientController.RetrieveAllSlaveWorkflows(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId)
                .FirstOrDefault(w => w.WorkflowType == WorkflowType.CreateNote && w.InstanceId == workflowDataContextInstanceId);
        }

        protected IWorkflowDataContext FindCreateNoteWorkflowDataContext(Guid noteUniqueId)
        {
            // Unlike GetCreateNoteWorkflowDataContext, this searches by note detail id. DoDelete,
            // StartDraftCreateNoteWorkflow and ModifyNote use it to detect a detail already held
            // by an open create-note workflow.
            if (ViewModelFactory.ApplicationContext.ActivePatient == null || ViewModelFactory.ApplicationContext.ActivePatient.UniqueId == Guid.Empty || noteUniqueId == Guid.Empty)
            {
                return null;
            }

            IEnumerable<IWorkflowDataContext> workflowDataContexts =
                WorkflowClientController
                    .RetrieveAllSlaveWorkflows(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId)
                    .Where(w => w.WorkflowType == WorkflowType.CreateNote);

            foreach (IWorkflowDataContext workflowDataContext in workflowDataContexts)
            {
                if (workflowDataContext != null)
                {
                    // The stash key matches the one StartDraftCreateNoteWorkflow uses with
                    // TryAddRequestData and Stash. The workflow matches when its
                    // AddNoteDataContract carries the same detail id.
                    workflowDataContext.RetrieveStash("CreateNoteRetrieveStash");
                    AddNoteDataContract addNote = workflowDataContext.TryGetRequestData<AddNoteDataContract>("CreateNoteRetrieveStash");
                    if (addNote != null && addNote.NoteDetailData != null && addNote.NoteDetailData.UniqueId == noteUniqueId)
                    {
                        return workflowDataContext;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Called when [refresh state].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RefreshStateArgs"/> instance containing the event data.</param>
        static protected void OnRefreshState(object sender, RefreshStateArgs e)
        {
        }

        /// <summary>
        /// Called when [message request].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MessageRequestEventArgs"/> instance containing the event data.</param>
        protected void OnMessageRequest(object sender, MessageRequestEventArgs e)
        {
            // A null argument is ignored. Otherwise the message request is displayed through the
            // workflow message manager.
            if (e == null)
            {
                return;
            }

            _workflowMessageManager.DisplayMessage(e.WorkflowMessage.RequestName, e.WorkflowDataContext, e.WorkflowNotification);
        }

        /// <summary>
        /// Called when [data context ended].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CompleteWorkflowEventArgs" /> instance containing the event data.</param>
        protected void OnWorkflowComplete(object sender, CompleteWorkflowEventArgs e)
        {
            // Completions from workflows under a different master than the current one are
            // ignored. All completions are ignored when there is no current master.
            if (WorkflowClientController.CurrentMasterWorkflowDataContext == null ||
                WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier.MasterInstanceId != e.WorkflowDataContext.MasterIdentifier.MasterInstanceId)
            {
                return;
            }
            switch (e.WorkflowDataContext.WorkflowType)
            {
                case WorkflowType.CreateNote:
                case WorkflowType.DeleteNote:
                case WorkflowType.BatchCreateNote:
                    // For the three note workflow types, the default request value is passed on as
                    // the change notification. IsEditingOrDeleting is then cleared whether or not
                    // a value was present.
                    if (e.RequestDataContract.DefaultValue != null)
                    {
                        var noteNotification = e.RequestDataContract.DefaultValue as NoteNotificationDataContract;
                        OnNoteChangeNotification(noteNotification);
                    }

                    IsEditingOrDeleting = false;
                    break;
                case WorkflowType.Printing:
                    IsPrinting = false;
                    break;
            }
        }

        private void OnWorkflowCancel(object sender, WorkflowDataContextEventArgs e)
        {
            // Unlike completion, cancellation is not filtered by master. It only clears the
            // in-flight flag that matches the workflow type.
            switch (e.DataContext.WorkflowType)
            {
                case WorkflowType.CreateNote:
                case WorkflowType.DeleteNote:
                case WorkflowType.BatchCreateNote:
                    IsEditingOrDeleting = false;
                    break;
                case WorkflowType.Printing:
                    IsPrinting = false;
                    break;
            }
        }

        #endregion Events Subscription

        /// <summary>
        /// Called when culture is changed
        /// </summary>
        /// <param name="culture">The culture.</param>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Saves the grouping and filter before the grouping list, the null-subject label and
            // the subject list are rebuilt in the new language.
            NoteGroupingType? currentGroupingOption = CurrentGroupingOption;
            SubjectDataContract currentSubject = Filter;
            _notesGroupingTypes = null;
            RaisePropertyChanged(() => NotesGroupingTypes);
            _nullSubject.Name = Resources.NoteViewModel.NoSubjet;
            ReadAllSubjectsForSource();
            // The default of a nullable enum is null. Setting null and then the saved value makes
            // the setter run twice, which rebuilds the grouping and NoteCollection with the new
            // labels.
            CurrentGroupingOption = default;
            CurrentGroupingOption = currentGroupingOption;
            Filter = currentSubject;
        }

        protected virtual bool CustomizeOnNoteChangeNotification(NoteNotificationDataContract noteNotification)
        {
            // Override and return true to take over a notification completely.
            // OnNoteChangeNotification then stops before changing the list or raising anything.
            return false;
        }

        private void RemoveNoteDetailFromView(Guid[] noteDetailUniqueIdsToRemove)
        {
            // Example: note A has details d1 and d2, and note B has only d3. With ids [d2, d3], A
            // keeps d1 and B is dropped from Notes.
            List<NoteDataContract> notesToRemove = Notes
                .Where(n => n.NoteDetails.Any(d => noteDetailUniqueIdsToRemove.Any(ndUid => d.UniqueId.Equals(ndUid))))
                .ToList();

            if (notesToRemove.Any())
            {
                foreach (NoteDataContract note in notesToRemove)
                {
                    List<NoteDetailDataContract> detailsToRemove = note.NoteDetails.Where(nd => noteDetailUniqueIdsToRemove.Contains(nd.UniqueId)).ToList();
                    List<NoteDetailDataContract> detailCollection = note.NoteDetails.ToList();
                    detailsToRemove.ForEach(fd => detailCollection.Remove(detailCollection.FirstOrDefault(d => d.UniqueId == fd.UniqueId)));

                    if (detailCollection.Any())
                    {
                        note.NoteDetails = detailCollection.ToArray();
                    }
                    else
                    {
                        // Assigning a new array runs the Notes setter, so the views rebuild for
                        // each note removed this way.
                        Notes = Notes.Where(n => n.UniqueId != note.UniqueId).ToArray();
                    }
                }
            }
        }

        protected virtual void OnNoteChangeNotification(NoteNotificationDataContract noteNotification)
        {
            if (ViewModelFactory.ApplicationContext.ActivePatient == null)
            {
                return;
            }

            // The hook runs before any state is touched.
            if (CustomizeOnNoteChangeNotification(noteNotification))
            {
                return;
            }

            bool refreshSubject = false;

            lock (_noteLock)
            {
                // When a detail's subject changed, it may now belong to a different note. Its old
                // copies are removed before RefreshNote reads it again under its current note.
                if (noteNotification.Operation == OperationType.Update && noteNotification.IsSubjectHasBeenUpdated)
                {
                    RemoveNoteDetailFromView(noteNotification.NoteDetails);
                }

                RefreshItemInList(noteNotification, out refreshSubject);
            }

            // These raises happen after the lock is released, so property-changed handlers do not
            // run under _noteLock.
            RaisePropertyChanged(() => Notes);
            RaisePropertyChanged(() => DisplayNotes);
            RaisePropertyChanged(() => ActiveNoteCount);
            RaisePropertyChanged(() => DeletedNoteCount);
            RaisePropertyChanged(() => AlertCount);
            RaisePropertyChanged(() => IsContainingDeleted);
            RaisePropertyChanged(() => IsNoNotes);

            // Turns ShowDeleted off once no deleted note or detail remains, so the toggle cannot
            // stay on over an empty deleted list.
            if (!IsContainingDeleted)
            {
                ShowDeleted = false;
            }

            // Module is passed as the module argument, so NotesHasAlert's Module == module clause
            // always holds in this call.
            HasWarningLoaded = NotesHasAlert(Notes, Module);

            UpdateActiveCollectionViews();

            // Subjects are re-read only when RefreshItemInList reported a note new to the list.
            if (refreshSubject)
            {
                ReadAllSubjectsForSource();
                RaisePropertyChanged(() => SubjectsFilter);
            }

            // Other listeners receive the source id of the notification and the whole current
            // array, not just the changed note.
            PublishHasNotesChangedEvent(noteNotification.Source.UniqueId, Notes);
        }

        protected void PublishHasNotesChangedEvent(Guid source, NoteDataContract[] notes)
        {
            EventManager.Publish<HasNotesChangedEvent>(new HasNotesChangedEvent
                {
                    SourceUniqueId = source,
                    Notes = notes
                });
        }

        protected void AddOrReplaceNote(NoteDataContract noteToReplace)
        {
            // The result always has the given note first. Example: [A, B, C] with a new B' gives
            // [B', A, C]. SingleOrDefault throws if two notes in the list share the id.
            List<NoteDataContract> noteList = new List<NoteDataContract>(Notes);
            
            NoteDataContract noteToRemove = noteList.SingleOrDefault(note => note.UniqueId.Equals(noteToReplace.UniqueId));
            if (noteToRemove != null)
            {
                noteList.Remove(noteToRemove);
            }

            if (!noteList.Any())
            {
                noteList.Add(noteToReplace);
            }
            else
            {
                noteList.Insert(0, noteToReplace);
            }

            Notes = noteList.ToArray();
        }

        /// <summary>
        /// When a notification is raised, item is updated with data updated 
        /// </summary>
        /// <param name="noteNotification">event</param>
        /// <param name="refreshSubject">tells if a surbjet have been deleted or added </param>
        protected virtual void RefreshItemInList(NoteNotificationDataContract noteNotification, out bool refreshSubject)
        {
            refreshSubject = false;

            // Looks for the notified note by id, falling back to the first note with an empty id.
            // Either way the note is re-read through RefreshNote.
            NoteDataContract note = Notes.SingleOrDefault(n => n.UniqueId.Equals(noteNotification.NoteIdentifier))
                ?? Notes.FirstOrDefault(n => n.UniqueId.Equals(Guid.Empty));

            // A missing note, or a match on an empty-id entry, means the note is new to the list.
            // Subjects then need re-reading.
            if (note == null || note.UniqueId.Equals(Guid.Empty))
            {
                RefreshNote(noteNotification);
                refreshSubject = true;
            }
            else
            {
                RefreshNote(noteNotification);
            }
        }

        /// <summary>
        /// Called when [view activate event raised].
        /// </summary>
        /// <param name="eventArg">The eventArg.</param>
        protected virtual void ViewActivateEventRaised(ViewActivateEvent eventArg)
        {
            // The view key is parsed case-insensitively. An unknown key maps to None.
            if (!Enum.TryParse(eventArg.ViewKey, true, out ViewportViews viewportView))
            {
                viewportView = ViewportViews.None;
            }

            _viewportView = viewportView;
        }

        /// <summary>
        /// Called when [attach notes event].
        /// </summary>
        /// <param name="obj">The obj.</param>
        protected virtual void OnAttachNotesEvent(AttachNotesEvent obj)
        {
            // Opens the new-note editor with the attached batch data. DoNewExecute passes that
            // data to the editor as EditBatchNote.
            IsInError = false;
            RaisePropertyChanged(() => CurrentNote);
            DoNewExecute(obj.NoteData);
        }

        /// <summary>
        /// Update IsNotesButtonEnabled flag
        /// </summary>
        protected void UpdateIsNotesButtonEnabled()
        {
            // Example: while a create-prescription workflow is active, the button is disabled only
            // in the Prescription module; every other module keeps it enabled.
            IsNotesButtonEnabled = !ViewModelFactory.ApplicationContext.ActiveWorkflowContext.IsCreatePrescriptionWorkflow() ||
                (Module != ModuleType.Prescription);
        }

        /// <summary>
        /// Reads the specified note.
        /// </summary>
        /// <param name="noteNotification">The note identifier.</param>
        protected void RefreshNote(NoteNotificationDataContract noteNotification)
        {
            // The note header and its details are read separately from the controller, and the
            // details are attached to the header before the list is updated.
            NoteDataContract noteContainingNewNote = Controller.ReadNote(noteNotification.NoteIdentifier);

            if (noteContainingNewNote != null)
            {
                noteContainingNewNote.NoteDetails = Controller.ReadNoteDetailData(noteNotification.NoteIdentifier);
            }

            if (Notes == null)
            {
                return;
            }

            List<NoteDataContract> noteList = new List<NoteDataContract>(Notes);

            // ReplaceItem swaps the fresh copy into the list by id, or appends it when no matching
            // entry exists.
            ReplaceItem(noteList, noteContainingNewNote);

            // Only an exact Guid.Empty SourceId narrows the list; a null SourceId keeps all notes.
            // Example: with _disNumber "A", a note holding details for A and B is replaced by a
            // clone holding only the A detail, and notes without an A detail are dropped.
            Notes = SourceId == Guid.Empty ?
                        noteList.Where(note => note.NoteDetails.Any(detail => detail.DisNumber == _disNumber))
                            .Select(note => note.CloneWithDetailsWhere(detail => detail.DisNumber == _disNumber) as NoteDataContract)
                            .ToArray() : noteList.ToArray();
        }

        /// <summary>
        /// Replaces the item.
        /// </summary>
        /// <typeparam name="T"> any element </typeparam>
        /// <param name="list">The list.</param>
        /// <param name="itemToReplace">The item to replace.</param>
        protected static void ReplaceItem<T>(IList<T> list, T itemToReplace) where T : DataContractBase
        {
            // Matches by id first, then by the first empty-id entry, and replaces that entry at
            // its index. Example: [A, X(empty id)] with new B becomes [A, B]; with [A] alone, B is
            // appended.
            T item = list.SingleOrDefault(i => i.UniqueId.Equals(itemToReplace.UniqueId)) ?? list.FirstOrDefault(i => i.UniqueId.Equals(Guid.Empty));

            if (item == null)
            {
                list.Add(itemToReplace);
            }
            else
            {
                list[list.IndexOf(item)] = itemToReplace;
            }
        }

        /// <summary>
        /// Determines whether each note contains an alert for each note detail in the notes.
        /// </summary>
        /// <param name="notes">The notes.</param>
        /// <param name="module">The module.</param>
        /// <returns><b>true</b> if a note contains an alert, otherwise <b>false</b>.</returns>
        protected virtual bool NotesHasAlert(IEnumerable<NoteDataContract> notes, ModuleType module)
        {
            // True only when the module filter passes and a note of that source type has an active
            // detail of importance Alerte or AlerteAndPrivate. In the Prescription module, only
            // Prescription-type details count. Patient notes are also counted from the
            // Prescription module while _patientNotesLoadingDuringPrescription is set.
            return ((Module == ModuleType.Prescription && module == ModuleType.Patient && _patientNotesLoadingDuringPrescription)
                || (Module == module)) && notes.Any(note => note.SourceType == module &&
                    note.NoteDetails.Any(noteDetail => noteDetail.Status == TypeState.Active &&
                        (module == ModuleType.Patient || (module == ModuleType.Prescription && noteDetail.Type == NoteType.Prescription)) &&
                        (noteDetail.Importance == Importance.Alerte || noteDetail.Importance == Importance.AlerteAndPrivate)));
        }

        protected void AddNotes(NoteDataContract[] notes)
        {
            lock (_noteLock)
            {
                // The metrics entry for displaying the selected patient is completed here, once
                // the notes are in.
                AddNotesNoLock(notes.ToList());
                MetricsLogger.CompleteMetricsLog(MetricsType.DisplaySelectedPatient, MetricsExitPoint.ServiceNoteLoaded);
            }
        }

        /// <summary>
        /// Return the total of note in the record
        /// </summary>
        public int NoteTotalCount
        {
            get
            {
                // Counts notes, not details. ActiveNoteCount and DeletedNoteCount count details
                // instead.
                if (Notes == null)
                {
                    return 0;
                }

                return Notes.Length;
            }
        }

        /// <summary>
        /// Return true if ther is any note for the patient or on edition
        /// </summary>
        public bool ContainsNote
        {
            get
            {
                // True while the editor is open, even with zero notes, so the panel stays up
                // during a first entry.
                return NoteTotalCount > 0 || ShowEditNew;
            }
        }

        /// <summary>
        /// Add notes To Current Display and Remove Alert state
        /// </summary>
        /// <param name="list">list containing the current notes and the new one</param>
        protected virtual void SetDisNotesNotLock(List<NoteDataContract> list)
        {
        }

        /// <summary>
        /// Add notes To Current Display and Remove Alert state
        /// </summary>
        /// <param name="notes">the new notes to add to the current ones</param>
        protected void AddNotesNoLock(List<NoteDataContract> notes)
        {
            // New notes are appended, not merged. A note already in the list appears twice if it
            // is passed again. Callers hold _noteLock, as AddNotes does.
            List<NoteDataContract> list = new List<NoteDataContract>();
            if (Notes != null)
            {
                list.AddRange(Notes);
            }

            if (notes != null)
            {
                list.AddRange(notes);
            }

            // The hook can change the merged list in place before it becomes Notes.
            SetDisNotesNotLock(list);

            // Add to list
            Notes = list.ToArray();

            ReadAllSubjectsForSource();

            // An empty property name tells WPF bindings that every property of this object may
            // have changed.
            RaisePropertyChanged(string.Empty);

            RaisePropertyChanged(() => HasWarningLoaded);
            RaisePropertyChanged(() => AlertCount);

        }

        /// <summary>
        /// Returns whether or not should confirm the deletion of Notes.
        /// </summary>
        /// <value>
        ///   <c>true</c> if should confirm deletion; otherwise, <c>false</c>.
        /// </value>
        public bool ConfirmationOnNotesDeletion
        {
            get
            {
                // Read from the application configuration on each access, so a change in settings
                // applies to the next deletion.
                return ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.ConfirmationOnDefaultDeletion);
            }
        }

        public bool IsPatientSelected
        {
            get
            {
                return _isPatientSelected;
            }

            protected set
            {
                _isPatientSelected = value;

                RaisePropertyChanged(() => IsPatientSelected);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is notes button enabled].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is notes button enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool IsNotesButtonEnabled
        {
            get
            {
                return _isNoteButtonEnabled;
            }

            set
            {
                _isNoteButtonEnabled = value;
                RaisePropertyChanged(() => IsNotesButtonEnabled);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is edit new.
        /// </summary>
        /// <value><c>true</c> if this instance is edit new; otherwise, <c>false</c>.</value>
        public virtual bool ShowEditNew
        {
            get
            {
                return _showEditNew;
            }
            set
            {
                // Setting the same value does nothing, so no event is published.
                if (_showEditNew == value)
                {
                    return;
                }

                _showEditNew = value;

                // Other note view models receive this and set their ShowEditNewOnOtherModule. This
                // instance ignores its own event.
                EventManager.Publish(new NoteShowEditNewEvent
                {
                    SourceViewModel = this,
                    ShowEditNew = value
                });

                // Edit, print, restore and delete depend on the editor state, so their can-execute
                // results are refreshed here.
                EditCommand.RaiseCanExecuteChanged();
                PrintNoteCommand.RaiseCanExecuteChanged();
                PrintNoteGroupCommand.RaiseCanExecuteChanged();
                RestoreNoteCommand.RaiseCanExecuteChanged();
                DeleteCommand.RaiseCanExecuteChanged();

                RaisePropertyChanged(() => ContainsNote);
                RaisePropertyChanged(() => ShowEditNew);
                RaisePropertyChanged(() => IsShowEditor);
            }
        }

        public virtual bool ShowEditNewOnOtherModule
        {
            get
            {
                return _showEditNewOnOtherModule;
            }
            set
            {
                if (_showEditNewOnOtherModule == value)
                {
                    return;
                }

                _showEditNewOnOtherModule = value;

                RaisePropertyChanged(() => ShowEditNewOnOtherModule);
            }
        }

        public bool ShowAlerts
        {
            get
            {
                return _showAlerts;
            }
            set
            {
                // Opening alerts with no active warning or EHR rows does not open the panel.
                // Instead the close-alert follow-ups run: the prescription reload check and the
                // pending update task popup. If ValidateShowAlerts returns false, the flag is set
                // anyway.
                if (value && (ActiveWarningNoteCollection == null || ActiveWarningNoteCollection.IsEmpty) && ValidateShowAlerts())
                {
                    CheckIfRxNoteRefreshNeeded();
                    ShowPendingUpdatePatientTasksIfNeeded();
                    return;
                }

                _showAlerts = value;

                if (value)
                {
                    // Opening alerts clears the selection, which also forgets any draft workflow
                    // id.
                    CurrentNote = null;
                }
                RaisePropertyChanged(() => ShowAlerts);

                // Published on every effective change with the new state.
                EventManager.Publish(new AlertsDisplayedEvent { IsOpen = ShowAlerts });
            }
        }

        /// <summary>
        /// Gets the alert count.
        /// </summary>
        /// <value>The alert count.</value>
        public int AlertCount
        {
            get
            {
                if (ActiveWarningNoteCollection == null)
                {
                    return 0;
                }

                // ActiveWarningNoteCollection builds a new view on each access, so the count
                // reflects the current rows.
                return ActiveWarningNoteCollection.Cast<object>().Count();
            }
        }

        protected virtual bool ValidateShowAlerts()
        {
            // Returning false lets ShowAlerts open even with no warnings.
            return true;
        }

        /// <summary>
        /// Store if warning have been loaded for active patient
        /// </summary>
        public bool HasWarningLoaded
        {
            get
            {
                return _hasWarningLoaded;
            }
            set
            {
                // Unchanged values raise nothing.
                if (_hasWarningLoaded == value)
                {
                    return;
                }

                _hasWarningLoaded = value;

                RaisePropertyChanged(() => HasWarningLoaded);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is section enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is section enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsSectionEnabled
        {
            get
            {
                // Prescription and professional-service modules are always enabled. Any other
                // module is enabled only while a patient is active.
                return Module == ModuleType.Prescription || Module == ModuleType.PatientProfessionalService || (ViewModelFactory.ApplicationContext.ActivePatient != null);
            }
        }

        /// <summary>
        /// Gets or sets current prescription service.
        /// </summary>
        protected virtual PrescriptionServiceDataContract CurrentPrescriptionService { get; set; }

        /// <summary>
        /// Gets or sets current professional service.
        /// </summary>
        protected virtual ProfessionalServiceDataContract CurrentProfessionalService { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is show editor.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is show editor; otherwise, <c>false</c>.
        /// </value>
        public string IsShowEditor
        {
            get
            {
                // Returns a string, not a bool: bool.TrueString or bool.FalseString. The result is
                // "True" only when the section is enabled and the editor is closed.
                if (IsSectionEnabled && !ShowEditNew)
                {
                    return bool.TrueString;
                }

                return bool.FalseString;
            }
        }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <value>The filter.</value>
        public SubjectDataContract Filter
        {
            get
            {
                return _filter;
            }
            set
            {
                // Uses SubjectDataContract's Equals, so an equal but different instance counts as
                // no change.
                if (Equals(_filter, value))
                {
                    return;
                }

                _filter = value;

                RaisePropertyChanged(() => Filter);

                // A changed filter rebuilds the row list and all views.
                UpdateActiveCollectionViews();
            }
        }

        /// <summary>
        /// Gets the active note count.
        /// </summary>
        /// <value>The active note count.</value>
        public int ActiveNoteCount
        {
            get
            {
                if (Notes == null)
                {
                    return 0;
                }

                // Counts details, not notes. Example: two notes with 3 and 2 active details give
                // 5.
                return Notes.SelectMany(n => n.NoteDetails).Count(nd => nd.Status == TypeState.Active);
            }
        }

        /// <summary>
        /// Gets the deleted note count.
        /// </summary>
        /// <value>The deleted note count.</value>
        public int DeletedNoteCount
        {
            get
            {
                if (Notes == null)
                {
                    return 0;
                }

                return Notes.SelectMany(n => n.NoteDetails).Count(nd => nd.Status == TypeState.Delete);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is no active notes.
        /// </summary>
        /// <value><c>true</c> if this instance is no active notes; otherwise, <c>false</c>.</value>
        public bool IsNoActiveNotes
        {
            get
            {
                // True when deleted details exist but nothing is visible because deleted rows are
                // hidden. This drives a different message than IsNoNotes.
                return IsContainingDeleted && !NoteDataModelCollection.Any() && !ShowDeleted;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is no notes.
        /// </summary>
        /// <value><c>true</c> if this instance is no notes; otherwise, <c>false</c>.</value>
        public bool IsNoNotes
        {
            get
            {
                // True only when nothing deleted exists and the row list is null or empty.
                return !IsContainingDeleted && (NoteDataModelCollection == null || !NoteDataModelCollection.Any());
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is containing any deleted note.
        /// </summary>
        /// <value><c>true</c> if this instance is containing deleted; otherwise, <c>false</c>.</value>
        public bool IsContainingDeleted
        {
            get
            {
                if (Notes != null)
                {
                    // A note counts as deleted if the note itself or any of its details has Delete
                    // status.
                    return Notes.Any(n => n.Status == TypeState.Delete || (n.NoteDetails != null && n.NoteDetails.Any(nd => nd.Status == TypeState.Delete)));
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show deleted].
        /// </summary>
        /// <value><c>true</c> if [show deleted]; otherwise, <c>false</c>.</value>
        public bool ShowDeleted
        {
            get
            {
                return _showDeleted;
            }
            set
            {
                if (_showDeleted == value)
                {
                    return;
                }

                _showDeleted = value;

                // The views are rebuilt because deleted rows are added to or removed from the row
                // list.
                UpdateActiveCollectionViews();

                RaisePropertyChanged(() => IsNoActiveNotes);
                RaisePropertyChanged(() => IsNoNotes);
                RaisePropertyChanged(() => ShowDeleted);
            }
        }

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        /// <value>The module.</value>
        public ModuleType Module
        {
            get
            {
                return _module;
            }
            set
            {
                // Setting the same module still refreshes the commands and section flags, so
                // callers can use it to re-evaluate command state.
                if (_module == value)
                {
                    EditCommand.RaiseCanExecuteChanged();
                    PrintNoteCommand.RaiseCanExecuteChanged();
                    PrintNoteGroupCommand.RaiseCanExecuteChanged();
                    RestoreNoteCommand.RaiseCanExecuteChanged();
                    DeleteCommand.RaiseCanExecuteChanged();
                    RaisePropertyChanged(() => IsSectionEnabled);
                    RaisePropertyChanged(() => IsShowEditor);
                    NewCommand.RaiseCanExecuteChanged();

                    return;
                }

                // A new module forgets the previous source before the value changes.
                SourceId = null;
                _module = value;

                RaisePropertyChanged(() => Module);
                RaisePropertyChanged(() => DisplayNotes);
                RaisePropertyChanged(() => IsSectionEnabled);
                RaisePropertyChanged(() => IsShowEditor);
                RaisePropertyChanged(() => Title);
                NewCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the current note.
        /// </summary>
        /// <value>The current note.</value>
        public NoteDataModel CurrentNote
        {
            get { return _currentNote; }

            set
            {
                // Runs before the equality test, so assigning null always clears the draft
                // workflow id, even when no note was selected.
                if (value == null)
                {
                    _currentNoteWorkflowDataContextInstanceId = Guid.Empty;
                }

                if (_currentNote == value)
                {
                    return;
                }

                _currentNote = value;

                RaisePropertyChanged(() => CurrentNote);
                // The selection drives edit, print, restore and delete, so their can-execute
                // results are refreshed.
                EditCommand.RaiseCanExecuteChanged();
                PrintNoteCommand.RaiseCanExecuteChanged();
                PrintNoteGroupCommand.RaiseCanExecuteChanged();
                RestoreNoteCommand.RaiseCanExecuteChanged();
                DeleteCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged(() => IsShowEditor);
            }
        }

        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        /// <value>The notes.</value>
        public NoteDataContract[] Notes
        {
            get { return _notes; }

            set
            {
                // Compares references only. Code that changes Notes builds a new array so this
                // setter fires and the views rebuild; changing the existing array in place would
                // not refresh anything.
                if (_notes == value)
                {
                    return;
                }

                _notes = value;

                RaisePropertyChanged(() => Notes);
                RaisePropertyChanged(() => ContainsNote);
                RaisePropertyChanged(() => NoteTotalCount);
                RaisePropertyChanged(() => ActiveNoteCount);
                RaisePropertyChanged(() => IsContainingDeleted);
                RaisePropertyChanged(() => AlertCount);
                RaisePropertyChanged(() => DeletedNoteCount);
                UpdateActiveCollectionViews();
            }
        }

        /// <summary>
        /// Gets a value indicating whether to display the first splitter.
        /// </summary>
        public virtual bool Splitter1Visible
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to display the second splitter.
        /// </summary>
        public virtual bool Splitter2Visible
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the subjects filter.
        /// </summary>
        /// <value>The subjects filter.</value>
        public ObservableConcurrentCollection<SubjectDataContract> SubjectsFilter
        {
            get
            {
                // A new collection is built on each read. Before ReadAllSubjectsForSource has run,
                // it contains only the empty "all subjects" entry.
                return new ObservableConcurrentCollection<SubjectDataContract>(
                    _subjectsFilter ??
                    new List<SubjectDataContract>
                    {
                        _emptySubject
                    });
            }
        }

        protected ObservableConcurrentCollection<EnumViewModel<NoteGroupingType>> _notesGroupingTypes;

        public ObservableConcurrentCollection<EnumViewModel<NoteGroupingType>> NotesGroupingTypes
        {
            get
            {
                // The enum items are cached in the field. OnLanguageChange clears the cache so the
                // labels are rebuilt in the new culture.
                return new ObservableConcurrentCollection<EnumViewModel<NoteGroupingType>>(_notesGroupingTypes ??= EnumViewModel<NoteGroupingType>.GetItems(new NoteGroupingTypeConverter(), null));
            }
        }

        protected NoteGroupingType? _currentGroupingOption;

        public NoteGroupingType? CurrentGroupingOption
        {
            get
            {
                return _currentGroupingOption;
            }

            set
            {
                // A changed option recomputes the group property before NoteCollection is raised,
                // because BuildGroupingSorting reads it.
                if (_currentGroupingOption != value)
                {
                    _currentGroupingOption = value;
                    RaisePropertyChanged(() => CurrentGroupingOption);
                    SetGroupingForNotes();
                    RaisePropertyChanged(() => NoteCollection);
                }
            }
        }

        protected virtual void SetGroupingForNotes()
        {
            // Both modification-date options share one property. BuildGroupingSorting picks the
            // sort direction from the option.
            switch(CurrentGroupingOption)
            {
                case NoteGroupingType.GroupByModificationDateLess:
                case NoteGroupingType.GroupByModificationDateMore:
                    _selectedGroupByPropertyName = GroupByModificationDatePropertyName;
                    break;

                case NoteGroupingType.GroupBySubject:
                    _selectedGroupByPropertyName = GroupBySubjectPropertyName;
                    break;

                case NoteGroupingType.GroupByAuthor:
                    _selectedGroupByPropertyName = GroupByAuthorPropertyName;
                    break;

                default:
                    _selectedGroupByPropertyName = null;
                    break;
            }           
        }

        protected bool _isSelectionModeOpened;

        public bool IsSelectionModeOpened
        {
            get
            {
                return _isSelectionModeOpened;
            }

            set
            {
                if (value == _isSelectionModeOpened)
                {
                    return;
                }

                _isSelectionModeOpened = value;
                RaisePropertyChanged(() => IsSelectionModeOpened);
            }
        }

        public ICollectionView NoteCollection
        {
            get
            {
                if (NoteDataModelCollection != null)
                {
                    // Each read wraps a new list copy, so it gets a fresh default view. Grouping
                    // and sort descriptions are added to that fresh view and do not pile up across
                    // reads.
                    _noteCollectionView = CollectionViewSource.GetDefaultView(NoteDataModelCollection.ToList());
                    BuildGroupingSorting(ref _noteCollectionView);
                }
                else
                {
                    _noteCollectionView = null;
                }
                return _noteCollectionView;
            }
        }

        protected void BuildGroupingSorting(ref ICollectionView collectionView)
        {
            if (collectionView == null)
            {
                return;
            }

            // Example: GroupByAuthor groups by Author and sorts by author ascending, then by day
            // descending. GroupByModificationDateLess sorts days ascending. A null or None option
            // only sorts by day descending.
            if (CurrentGroupingOption != null)
            {
                if (CurrentGroupingOption != NoteGroupingType.None)
                {
                    collectionView.GroupDescriptions.Add(new PropertyGroupDescription(_selectedGroupByPropertyName));

                    switch (CurrentGroupingOption.Value)
                    {
                        case NoteGroupingType.GroupByModificationDateMore:
                            collectionView.SortDescriptions.Add(new SortDescription(_selectedGroupByPropertyName, ListSortDirection.Descending));
                            break;
                        case NoteGroupingType.GroupByModificationDateLess:
                            collectionView.SortDescriptions.Add(new SortDescription(_selectedGroupByPropertyName, ListSortDirection.Ascending));
                            break;
                        default:
                            collectionView.SortDescriptions.Add(new SortDescription(_selectedGroupByPropertyName, ListSortDirection.Ascending));
                            collectionView.SortDescriptions.Add(new SortDescription(GroupByModificationDatePropertyName, ListSortDirection.Descending));
                            break;
                    }
                    return;
                }
            }
            
            collectionView.SortDescriptions.Add(new SortDescription(GroupByModificationDatePropertyName, ListSortDirection.Descending));
        }

        /// <summary>
        /// Gets or sets a value indicating whether that unread notes have been received.
        /// </summary>
        /// <value><c>true</c> if new notes were received; else, <c>false</c>.</value>
        public bool IsNewNotes
        {
            get { return _isNewNotes; }
            set
            {
                if (_isNewNotes != value)
                {
                    _isNewNotes = value;
                    RaisePropertyChanged(() => IsNewNotes);
                }
            }
        }

        /// <summary>
        /// Gets the active note collection.
        /// </summary>
        /// <value>The active note collection.</value>
        public ICollectionView ActiveNoteCollection
        {
            get
            {
                if (NoteDataModelCollection == null)
                {
                    return null;
                }

                // Only visible rows whose detail is not deleted, so it follows the subject filter
                // but not the deleted toggle.
                return
                    CollectionViewSource.GetDefaultView(
                        NoteDataModelCollection.Where(n => n.Detail != null && n.Detail.Status != TypeState.Delete).ToList());
            }
        }

        /// <summary>
        /// Gets the active EHR note collection.
        /// </summary>
        /// <value>The active EHR note collection.</value>
        public ICollectionView ActiveEhrNoteCollection
        {
            get
            {
                if (NoteDataModelCollection == null)
                {
                    return null;
                }

                return
                    CollectionViewSource.GetDefaultView(NoteDataModelCollection.Where(
                        n => n.Detail != null && n.Detail.Status != TypeState.Delete && n.IsEHR).ToList());
            }
        }

        /// <summary>
        /// Gets the active warning note collection.
        /// </summary>
        /// <value>The active warning note collection.</value>
        public ICollectionView ActiveWarningNoteCollection
        {
            get
            {
                if (NoteDataModelCollection == null)
                {
                    return null;
                }

                // EHR rows are included even without the Warning flag. These rows feed AlertCount
                // and the ShowAlerts check.
                ICollectionView collection =
                    CollectionViewSource.GetDefaultView(NoteDataModelCollection
                        .Where(n => n.Detail != null && n.Detail.Status != TypeState.Delete &&
                            (n.Warning || n.IsEHR))
                        .ToList());

                // The alerts view is always grouped by subject, whatever grouping option is
                // selected.
                collection.GroupDescriptions.Add(new PropertyGroupDescription(GroupBySubjectPropertyName));

                return collection;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has ehr alerts.
        /// </summary>
        /// <value><c>true</c> if this instance has ehr alerts; otherwise, <c>false</c>.</value>
        public bool HasEhrAlerts
        {
            get
            {
                return ActiveEhrNoteCollection != null && !ActiveEhrNoteCollection.IsEmpty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [display notes].
        /// </summary>
        /// <value><c>true</c> if [display notes]; otherwise, <c>false</c>.</value>
        public virtual bool DisplayNotes
        {
            get
            {
                // Derived classes override this; here it only reflects whether a patient is
                // selected.
                return IsPatientSelected;
            }
        }

        /// <summary>
        /// Gets the note data model collection.
        /// </summary>
        /// <value>The note data model collection.</value>
        internal ObservableConcurrentCollection<NoteDataModel> _noteDataModelCollection;

        /// <summary>
        /// Builds the note data model collection.
        /// </summary>
        /// <param name="notes">The notes.</param>
        /// <returns>a collection of NoteDataModel</returns>
        protected ObservableConcurrentCollection<NoteDataModel> BuildNoteDataModelCollection(
            NoteDataContract[] notes, bool allItemIsChecked = false)
        {
            if (notes == null)
            {
                return null;
            }

            List<NoteDataModel> list = new List<NoteDataModel>();

            foreach (NoteDataContract note in notes)
            {
                // && binds tighter than ||. A note passes when there is no filter, when the filter
                // is the no-subject entry and the note has no subject, when the filter is the
                // empty "all" entry, or when the note's subject equals the filter.
                if (Filter == null || Filter.Equals(_nullSubject) && note.Subject == null ||
                    (Filter.Equals(_emptySubject) || note.Subject != null && note.Subject.Equals(Filter)))
                {
                    NoteDataContract localNote = note;
                    // Each detail becomes its own row. Deleted details are included only when
                    // ShowDeleted is on. The row gets a copy whose text is converted to HTML, not
                    // the stored detail.
                    list.AddRange(note.NoteDetails.Where(detail => ShowDeleted || detail.Status != TypeState.Delete)
                        .Select(detail => CreateNoteDataModel(localNote.Subject, GetHtmlNoteDetailDataContract(detail), LastDateSync, allItemIsChecked)));
                }
            }

            // Rows are ordered by category, then newest first. The result is also cached in the
            // field that NoteDataModelCollection returns.
            _noteDataModelCollection = new ObservableConcurrentCollection<NoteDataModel>(
                list.OrderByDescending(x => x.NoteCategory).ThenByDescending(x => x.ModificationDate));
            
            return _noteDataModelCollection;
        }

        protected virtual NoteDataModel CreateNoteDataModel(SubjectDataContract subject, NoteDetailDataContract detail, DateTime? lastDateSync, bool allItemIsChecked)
        {
            // Override to build a derived row type. The base row gets the DIS activation state and
            // the last sync date.
            return new NoteDataModel(subject, detail, null, this.ViewModelFactory.ApplicationContext.IsDisActivated(), lastDateSync)
            {
                IsChecked = allItemIsChecked
            };
        }

        /// <summary>
        /// Gets the note data model collection.
        /// </summary>
        /// <value>The note data model collection.</value>
        public ObservableConcurrentCollection<NoteDataModel> NoteDataModelCollection
        {
            get
            {
                if (_notes == null)
                {
                    return null;
                }

                // Built lazily on first read. UpdateActiveCollectionViews rebuilds it whenever
                // notes, filter or the deleted toggle change.
                return _noteDataModelCollection ?? (_noteDataModelCollection = BuildNoteDataModelCollection(_notes));
            }
        }

        protected static string ImportanceText(Importance importance)
        {
            // Looks up the resource whose name is the enum member's name.
            // ResourceManager.GetString returns null when no such resource exists.
            return Resources.NoteViewModel.ResourceManager.GetString(importance.ToString());
        }

        /// <summary>
        /// Gets the name of the menu item.
        /// </summary>
        /// <value>The name of the menu item.</value>
        public string Title
        {
            get
            {
                // Prescription uses its own title; every other module shares the general one.
                return Module == ModuleType.Prescription ? Resources.Global.TitlePrescription : Resources.Global.Title;
            }
        }

        /// <summary>
        /// Gets or sets the source unique id.
        /// </summary>
        /// <value>The source unique id.</value>
        protected Guid? SourceId
        {
            get { return _sourceId; }

            set
            {
                // No change when both are null or both hold the same Guid. Any real change
                // re-evaluates NewCommand; the two properties below follow the same rule.
                if ((_sourceId == null && value == null) || (value != null && _sourceId != null && value.Value == _sourceId.Value))
                {
                    return;
                }

                _sourceId = value;
                NewCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the source unique id that contains a note.
        /// </summary>
        /// <value>The source unique id.</value>
        protected Guid? PrescriptionServiceId
        {
            get { return _serviceId; }

            set
            {
                if ((_serviceId == null && value == null) || (value != null && _serviceId != null && value.Value == _serviceId.Value))
                {
                    return;
                }

                _serviceId = value;
                NewCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets the source unique id that contains a note.
        /// </summary>
        /// <value>The source unique id.</value>
        protected Guid? ProfessionalServiceId
        {
            get { return _professionalServiceId; }

            set
            {
                if ((_professionalServiceId == null && value == null) || (value != null && _professionalServiceId != null && value.Value == _professionalServiceId.Value))
                {
                    return;
                }

                _professionalServiceId = value;
                NewCommand.RaiseCanExecuteChanged();
            }
        }

        #region Commands

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        /// <value>The delete command.</value>
        public DelegateCommand<NoteDataModel> DeleteCommand
        {
            get
            {
                return _deleteCommand;
            }
        }

        /// <summary>
        /// Performs the delete execute.
        /// </summary>
        [ValidationErrorHandling]
        public virtual void DoDelete(NoteDataModel dataModel)
        {
            IsInError = false;

            lock (_noteLock)
            {
                // Deletion needs loaded notes and a master workflow to attach the delete workflow
                // to.
                if (Notes == null || WorkflowClientController.CurrentMasterWorkflowDataContext == null)
                {
                    return;
                }

                // The detail to delete is located through CurrentNote.Detail. SingleOrDefault
                // throws if two loaded notes hold that detail.
                NoteDataContract noteContainingDetail = Notes.Where(
                    n => n.NoteDetails.Any(d => d.UniqueId.Equals(CurrentNote.Detail.UniqueId)))
                    .SingleOrDefault();

                if (noteContainingDetail != null)
                {
                    NoteDetailDataContract detailToDelete = noteContainingDetail.NoteDetails.Single(
                        d => d.UniqueId.Equals(CurrentNote.Detail.UniqueId));

                    // The request is built on the clone returned by Clone. Its NoteDetails is cut
                    // down to the one detail being deleted.
                    NoteDataContract noteContainingDetailToDelete = noteContainingDetail.Clone() as NoteDataContract;

                    if (noteContainingDetailToDelete != null)
                    {
                        noteContainingDetailToDelete.NoteDetails = new[] { detailToDelete };
                        // A detail already held by an open create-note workflow is not deleted,
                        // and nothing is sent.
                        if (detailToDelete.UniqueId != Guid.Empty && FindCreateNoteWorkflowDataContext(detailToDelete.UniqueId) != null)
                        {
                            return;
                        }

                        // Set before sending, so edit and delete stay disabled until
                        // OnWorkflowComplete or OnWorkflowCancel clears it.
                        IsEditingOrDeleting = true;
                        _deleteNoteWorkflowProxy.DeleteNote(
                            WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier,
                            new WorkflowNoteCompositeParameter
                            {
                                DataContract = noteContainingDetailToDelete,
                                PatientIdentifier = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId),
                                ShowPatientFile = noteContainingDetailToDelete.SourceType != ModuleType.Prescription && noteContainingDetailToDelete.SourceType != ModuleType.PatientProfessionalService
                            });
                    }

                    // The views refresh right away. The deletion itself shows up later, through
                    // the completion notification.
                    UpdateActiveCollectionViews();

                    RaisePropertyChanged(() => IsNoActiveNotes);
                    RaisePropertyChanged(() => IsNoNotes);
                    RaisePropertyChanged(() => SubjectsFilter);
                }
            }
        }

        protected virtual void UpdateActiveCollectionViews()
        {
            // Rebuilds the cached row list first, because every view raised below reads it.
            BuildNoteDataModelCollection(_notes);

            RaisePropertyChanged(() => NoteCollection);
            RaisePropertyChanged(() => ActiveNoteCollection);
            RaisePropertyChanged(() => ActiveEhrNoteCollection);
            RaisePropertyChanged(() => ActiveWarningNoteCollection);

            RaisePropertyChanged(() => IsNoNotes);
            RaisePropertyChanged(() => IsNoActiveNotes);

            // Print-all depends on IsNoNotes, which the new row list may have changed.
            _printAllVisibleNotesCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Determines whether this instance [can delete execute] the specified note data model.
        /// </summary>
        /// <param name="nodaDataModel">The note data model.</param>
        /// <returns>
        /// 	<c>true</c> if this instance [can delete execute] the specified note data model; otherwise, <c>false</c>.
        /// </returns>
        protected bool CanDeleteExecute(NoteDataModel nodaDataModel)
        {
            // Delete needs a deletable, non-deleted selection, an enabled section, a closed
            // editor, no workflow in flight, and a detail that is not a DIS one.
            return CurrentNote != null && CurrentNote.CanDelete && CurrentNote.Detail.Status != TypeState.Delete && IsSectionEnabled && !ShowEditNew && !IsEditingOrDeleting && !NoteDetailFromDis(CurrentNote.Detail);
        }

        /// <summary>
        /// Gets the edit command.
        /// </summary>
        /// <value>The edit command.</value>
        public DelegateCommand EditCommand
        {
            get
            {
                return _editCommand;
            }
        }

        /// <summary>
        /// Performs the edit execute.
        /// </summary>
        [ValidationErrorHandling]
        public virtual void DoEdit(bool isNoteDraft)
        {
            // Nothing happens while the editor is already open.
            if (ShowEditNew)
                return;

            // For modules that support note workflows, the note is checked against open
            // create-note workflows. NotOwned stops the edit. Success resumes that workflow as a
            // draft. The base override reports NotFound.
            if (Module.IsNoteWorkflowSupported() && CurrentNote != null && !isNoteDraft)
            {
                var result = TrySelectCreateNoteWorkflow(CurrentNote.UniqueId);
                if (result == SelectCreateNoteWorkflowResult.NotOwned)
                    return;

                isNoteDraft = result == SelectCreateNoteWorkflowResult.Success;
            }

            IsInError = false;
            RaisePropertyChanged(() => CurrentNote);

            Guid? sourceId = null;
            bool isEhrPrescription = false;
            ModuleSpecificType moduleSpecificType = ModuleSpecificType.None;
            string disNumber = string.Empty;
            string txDisNumber = string.Empty;

            // Returns false when there is no source to attach the note to, and the editor is then
            // not opened.
            if (SetNoteReferenceData(ref sourceId, ref isEhrPrescription, ref moduleSpecificType, ref disNumber, ref txDisNumber, isNoteDraft))
            {
                var viewParameterCollection =
                    new ViewParameterCollection
                    {
                        { 
                            "EhrAlreadyExistInContext",
                            NoteDataModelCollection.Any(o => o.Detail.Importance == Importance.Ehr && o.Detail.Status == TypeState.Active)
                        },
                        { 
                            "EditExistingNote",
                            new ViewParameterCollection
                            {
                                { "Module", Module },
                                { "SourceId", sourceId },
                                { "Subject", CurrentNote != null ? CurrentNote.Subject : null },
                                { "NoteDetail", CurrentNote != null ? CurrentNote.Detail : null },
                                { "ModuleSpecificType", moduleSpecificType },
                                { "DisNumber", disNumber },
                                { "TxDisNumber", txDisNumber },
                                { "IsEhrPrescription", isEhrPrescription },
                                { "IsNoteDraft", isNoteDraft }
                            }
                        }
                    };

                if (Module == ModuleType.Prescription)
                {
                    viewParameterCollection.Add(typeof(PrescriptionServiceDataContract).Name, GetActivePrescriptionService());
                }
                else if (Module == ModuleType.PatientProfessionalService)
                {
                    // A resumed draft uses the professional service stored on its draft. A fresh
                    // edit uses the current service.
                    ProfessionalServiceDataContract professionalService = isNoteDraft ? CurrentNote?.NoteDraft?.ProfessionalService : CurrentProfessionalService;
                    viewParameterCollection.Add(typeof(ProfessionalServiceDataContract).Name, professionalService);
                }

                RequestNavigate(NoteEditor, NavigationRequestType.ContentCommand, viewParameterCollection);

                // A draft workflow is started only for a fresh edit. A resumed draft already has
                // its workflow.
                if (!isNoteDraft && Module.IsNoteWorkflowSupported())
                {
                    StartDraftCreateNoteWorkflow();
                }

                ShowEditNew = true;
            }
        }

        /// <summary>
        /// Determines whether this instance [can edit execute] the specified note data model.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can edit execute] the specified note data model; otherwise, <c>false</c>.
        /// </returns>
        protected bool CanEditExecute()
        {
            // Unlike delete, edit does not check the editor state or the section.
            return CurrentNote != null && CurrentNote.CanEdit && CurrentNote.Detail.Status != TypeState.Delete && !IsEditingOrDeleting && !NoteDetailFromDis(CurrentNote.Detail);
        }

        /// <summary>
        /// Gets the edit command.
        /// </summary>
        /// <value>The edit command.</value>
        public DelegateCommand NewCommand
        {
            get
            {
                return _newCommand;
            }
        }

        /// <summary>
        /// Performs the edit execute.
        /// </summary>
        [ValidationErrorHandling]
        public void DoNew()
        {
            DoNewExecute();
        }

        /// <summary>
        /// Performs the edit execute.
        /// </summary>
        public void DoNewExecute(AttachNotesData attachNoteData = null)
        {
            IsInError = false;
            // Clearing the selection also clears the draft workflow id, so a new note never reuses
            // the previous note's workflow.
            CurrentNote = null;
            RaisePropertyChanged(() => CurrentNote);

            Guid? sourceId = null;
            bool isEhrPrescription = false;
            ModuleSpecificType moduleSpecificType = ModuleSpecificType.None;
            string disNumber = string.Empty;
            string txDisNumber = string.Empty;

            if (SetNoteReferenceData(ref sourceId, ref isEhrPrescription, ref moduleSpecificType, ref disNumber, ref txDisNumber, false))
            {
                var viewParameterCollection =
                    new ViewParameterCollection
                    {
                        {
                            "EhrAlreadyExistInContext",
                            NoteDataModelCollection.Any(o => o.Detail.Importance == Importance.Ehr && o.Detail.Status == TypeState.Active)
                        },
                        {
                            "EditNewNote",
                            new ViewParameterCollection
                            {
                                { "Module", Module },
                                { "SourceId", sourceId },
                                { "ModuleSpecificType", moduleSpecificType },
                                { "DisNumber", disNumber },
                                { "TxDisNumber", txDisNumber },
                                { "IsEhrPrescription", isEhrPrescription }
                            }
                        }
                    };

                if (Module == ModuleType.Prescription)
                {
                    viewParameterCollection.Add(typeof (PrescriptionServiceDataContract).Name,
                        GetActivePrescriptionService());
                }
                else if (Module == ModuleType.PatientProfessionalService && CurrentProfessionalService != null)
                {
                    viewParameterCollection.Add(typeof (ProfessionalServiceDataContract).Name,
                        CurrentProfessionalService);
                }

                if (attachNoteData != null)
                {
                    // Batch attachment data is forwarded so the editor opens on the batch notes.
                    viewParameterCollection.Add("EditBatchNote", attachNoteData);
                }

                RequestNavigate(NoteEditor, NavigationRequestType.ContentCommand, viewParameterCollection);

                RaisePropertyChanged(() => IsDraftCommandVisible);

                // A draft workflow is started only when at most one batch note of the module's
                // type is present. With more notes, DoSave sends a single batch creation instead.
                if (Module.IsNoteWorkflowSupported() &&
                    ((Module == ModuleType.Prescription && NoteEditor.BatchNotesCount(NoteType.Prescription) <= 1) ||
                    (Module == ModuleType.PatientProfessionalService && NoteEditor.BatchNotesCount(NoteType.ProfessionalService) <= 1)))
                {
                    StartDraftCreateNoteWorkflow();
                }

                ShowEditNew = true;
            }
        }

        protected virtual PrescriptionServiceDataContract GetActivePrescriptionService()
        {
            // Override point so derived modules can supply the service from another place.
            return ViewModelFactory.ApplicationContext.ActivePrescriptionService;
        }

        /// <summary>
        /// Gathers what the editor needs to attach a note: its source, whether the prescription
        /// is a DIS one, its module specific type and the DIS numbers. A drafted note keeps the
        /// source it was drafted for. Returns false when there is no source to attach to.
        /// </summary>
        protected virtual bool SetNoteReferenceData(ref Guid? sourceId, ref bool isEhrPrescription, ref ModuleSpecificType moduleSpecificType, ref string disNumber, ref string txDisNumber, bool isNoteDraft)
        {
            // Example: when resuming a draft whose note has SourceId X, X is used even if the
            // panel's SourceId is Y. Otherwise the panel's SourceId is used, and null aborts.
            sourceId = isNoteDraft && CurrentNote != null && CurrentNote.SourceId != null ? CurrentNote.SourceId : SourceId;

            if (sourceId == null)
            {
                return false;
            }

            disNumber = _disNumber;
            txDisNumber = _txDisNumber;

            var prescriptionService = GetActivePrescriptionService();
            // Only in the Prescription module with prescription-specific data: a DIS prescription
            // sets the EHR flag, and an over-the-counter one sets the OTC type.
            if (Module == ModuleType.Prescription && prescriptionService != null && prescriptionService.PrescriptionSpecific != null)
            {
                isEhrPrescription = prescriptionService.PrescriptionSpecific.IsDis;
                if (prescriptionService.IsOverTheCounter())
                {
                    moduleSpecificType = ModuleSpecificType.OTC;
                }
            }

            return true;
        }

        /// <summary>
        /// Determines whether this instance [can new execute] the specified note data model.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can new execute] the specified note data model; otherwise, <c>false</c>.
        /// </returns>
        protected virtual bool CanNewExecute()
        {
            return true;
        }

        /// <summary>
        /// Gets the save command.
        /// </summary>
        /// <value>The save command.</value>
        public DelegateCommand SaveCommand
        {
            get
            {
                return _saveCommand;
            }
        }

        /// <summary>
        /// Performs the save execute.
        /// </summary>
        [ValidationErrorHandling]
        protected void DoSave()
        {
            // Save is ignored unless the editor allows it.
            if (!NoteEditor.SaveIsEnable)
            {
                return;
            }

            IsInError = false;

            if (NoteEditor.IsBatchAdd)
            {
                var noteData = new List<AddNoteDataContract>();
                AssignDataContext(NoteEditor, ref noteData);

                // Exactly one batch note of the module's type is saved as a single create that
                // completes the draft workflow. Any other count goes to BatchCreateNote.
                if ((Module == ModuleType.Prescription && NoteEditor.BatchNotesCount(NoteType.Prescription) == 1) ||
                    (Module == ModuleType.PatientProfessionalService && NoteEditor.BatchNotesCount(NoteType.ProfessionalService) == 1))
                {
                    if (noteData.Any())
                    {
                        noteData[0].WorkflowDataContextInstanceId = _currentNoteWorkflowDataContextInstanceId;
                        CreateNote(noteData[0]);
                    }
                }
                else
                {
                    BatchCreateNote(noteData);
                }
            }
            else
            {
                var singleNoteData = new AddNoteDataContract();
                AssignDataContext(NoteEditor, ref singleNoteData);
                singleNoteData.WorkflowDataContextInstanceId = _currentNoteWorkflowDataContextInstanceId;

                // An empty detail id means the note has never been saved, so it is created.
                // Otherwise it is modified with its text reduced to lean HTML.
                if (singleNoteData.NoteDetailData.UniqueId == Guid.Empty)
                {
                    CreateNote(singleNoteData);
                }
                else
                {
                    ModifyNote(singleNoteData, GetLeanNoteDetailDataContract(singleNoteData.NoteDetailData), singleNoteData.ModuleSpecificSourceType, false);
                }
            }

            // The editor closes right after the request is sent; the result arrives later as a
            // workflow completion.
            ShowEditNew = false;

            RaisePropertyChanged(() => CurrentNote);
            RaisePropertyChanged(() => AlertCount);
        }

        /// <summary>
        /// Gets the draft command.
        /// </summary>
        /// <value>The draft command.</value>
        public DelegateCommand DraftCommand
        {
            get
            {
                return _draftCommand;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the draft command is visible.
        /// </summary>
        public virtual bool IsDraftCommandVisible
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Saves the note as a draft.
        /// </summary>
        public virtual void DoDraft()
        {
        }

        public void StartDraftCreateNoteWorkflow()
        {
            IWorkflowDataContext workflowDataContext = null;
            // The editor's current draft is attached to the workflow so the note can be found
            // later by detail id.
            AddNoteDataContract addNoteData = NoteEditor.GetNoteDraft();

            // With a known draft workflow, its stashed draft is replaced in place and no new
            // workflow is started.
            if (_currentNoteWorkflowDataContextInstanceId != Guid.Empty)
            {
                workflowDataContext = GetCreateNoteWorkflowDataContext(_currentNoteWorkflowDataContextInstanceId);
                if (workflowDataContext != null)
                {
                    addNoteData.WorkflowDataContextInstanceId = workflowDataContext.InstanceId;
                    workflowDataContext.TryAddRequestData("CreateNoteRetrieveStash", addNoteData);
                    workflowDataContext.Stash("CreateNoteRetrieveStash");
                }
            }

            if (workflowDataContext == null)
            {
                WorkflowMasterIdentifier masterIdentifier = WorkflowClientController.CurrentMasterWorkflowDataContext?.MasterIdentifier;
                // Without a proxy or a current master workflow, no draft workflow is started.
                if (_createNoteWorkflowProxy == null || masterIdentifier == null)
                {
                    return;
                }

                // A detail already held by another create-note workflow does not get a second one.
                if (addNoteData != null && addNoteData.NoteDetailData != null && addNoteData.NoteDetailData.UniqueId != Guid.Empty && FindCreateNoteWorkflowDataContext(addNoteData.NoteDetailData.UniqueId) != null)
                {
                    return;
                }

                var compositeParameter = new WorkflowNoteCompositeParameter
                {
                    PatientIdentifier = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId),
                    IsNoteDraft = true,
                    NoteDraft = addNoteData
                };

                workflowDataContext = _createNoteWorkflowProxy.CreateNote(masterIdentifier, compositeParameter);
                // Remembering the id lets DoSave send the final note to this workflow, and lets
                // DoCancel cancel it.
                _currentNoteWorkflowDataContextInstanceId = workflowDataContext.InstanceId;
            }
        }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        /// <value>The cancel command.</value>
        public DelegateCommand CancelCommand
        {
            get
            {
                return _cancelCommand;
            }
        }

        /// <summary>
        /// Performs the cancel execute.
        /// </summary>
        [ValidationErrorHandling]
        public virtual void DoCancel()
        {
            // Read before Cancel, because Cancel sets CurrentNote to null, which clears this id.
            Guid masterWorkflowDataContextInstanceId = _currentNoteWorkflowDataContextInstanceId;
            Cancel();
            CancelCreateNoteWorkflow(masterWorkflowDataContextInstanceId);
        }

        /// <summary>
        /// Performs the cancel execute.
        /// </summary>
        public void Cancel()
        {
            IsInError = false;
            // Tells the editor to discard its content, then closes it and clears the selection.
            RequestNavigate(NoteEditor, NavigationRequestType.ContentCommand,
                new ViewParameterCollection
                    {
                        { "DoCancel", null }
                    });

            ShowEditNew = false;
            CurrentNote = null;
        }

        public void CancelCreateNoteWorkflow(Guid workflowDataContextInstanceId)
        {
            if (workflowDataContextInstanceId != Guid.Empty)
            {
                IWorkflowDataContext workflowDataContext = GetCreateNoteWorkflowDataContext(workflowDataContextInstanceId);
                // Only an existing workflow of the CreateNote type is cancelled, and then the
                // consultation selection hook runs.
                if (workflowDataContext != null && workflowDataContext.WorkflowType == WorkflowType.CreateNote)
                {
                    _createNoteWorkflowProxy.Cancel(workflowDataContext);
                    TrySelectConsultationPatient();
                }
            }
        }

        /// <summary>
        /// Gets the close alerts command.
        /// </summary>
        /// <value>The close alerts command.</value>
        public DelegateCommand CloseAlertsCommand
        {
            get
            {
                return _closeAlertsCommand;
            }
        }

        /// <summary>
        /// Performs the close alerts.
        /// </summary>
        public void DoCloseAlerts()
        {
            // Closes the panel, then runs the same follow-ups as an empty open of ShowAlerts.
            ShowAlerts = false;
            CheckIfRxNoteRefreshNeeded();
            ShowPendingUpdatePatientTasksIfNeeded();
        }

        /// <summary>
        /// Gets the print note command.
        /// </summary>
        /// <value>the print note command.</value>
        public DelegateCommand PrintNoteCommand
        {
            get
            {
                return _printNoteCommand;
            }
        }

        /// <summary>
        /// Performs note printing.
        /// </summary>
        [ValidationErrorHandling]
        public virtual void DoPrintNote()
        {
            // Without a selected detail there is nothing to print.
            if (CurrentNote == null || CurrentNote.Detail == null)
            {
                return;
            }

            PrintNotes(new List<Guid>
                {
                    CurrentNote.Detail.UniqueId
                });
        }

        /// <summary>
        /// Gets the print all visible notes command.
        /// </summary>
        /// <value>the print all visible notes command.</value>
        public DelegateCommand PrintAllVisibleNotesCommand
        {
            get
            {
                return _printAllVisibleNotesCommand;
            }
        }

        // ReSharper disable once InconsistentNaming
        private void DoPrintAllVisibleNotes()
        {
            // Uses the visible rows, so the subject filter and the deleted toggle decide what is
            // printed.
            if (NoteDataModelCollection == null || !NoteDataModelCollection.Any())
            {
                return;
            }

            PrintNotes(NoteDataModelCollection.Where(n => n.Detail != null).Select(n => n.Detail.UniqueId).ToList());
        }

        private bool CanPrintAllVisibleNotesExecute()
        {
            return !IsNoNotes;
        }

        /// <summary>
        /// Gets the restore note command.
        /// </summary>
        /// <value>The restore note command.</value>
        public DelegateCommand RestoreNoteCommand
        {
            get
            {
                return _restoreNoteCommand;
            }
        }

        /// <summary>
        /// Restores notes
        /// </summary>
        [ValidationErrorHandling]
        public virtual void DoRestoreNote()
        {
            // Restoring sends the selected detail back through ModifyNote in restore mode. It is
            // attached to the current source and uses the draft workflow id if one is set.
            if (CurrentNote == null || CurrentNote.Detail == null)
            {
                return;
            }

            Guid? sourceId = null;
            bool isEhrPrescription = false;
            ModuleSpecificType moduleSpecificType = ModuleSpecificType.None;
            string disNumber = string.Empty;
            string txDisNumber = string.Empty;

            if (SetNoteReferenceData(ref sourceId, ref isEhrPrescription, ref moduleSpecificType, ref disNumber, ref txDisNumber, false))
            {
                var singleNoteData = new AddNoteDataContract();
                singleNoteData.SourceType = this.Module;
                singleNoteData.Source = sourceId;
                singleNoteData.Subject = CurrentNote.Subject;
                singleNoteData.NoteDetailData = CurrentNote.Detail;
                singleNoteData.ModuleSpecificSourceType = moduleSpecificType;
                singleNoteData.WorkflowDataContextInstanceId = _currentNoteWorkflowDataContextInstanceId;

                ModifyNote(singleNoteData, CurrentNote.Detail, moduleSpecificType, true);
            }
        }

        protected bool AllNotesFromDis()
        {
            // All on an empty array is true, so an empty loaded list counts as all from DIS and
            // disables group printing.
            return Notes != null && Notes.All(n => n.NoteDetails != null && n.NoteDetails.All(NoteDetailFromDis));
        }

        protected bool NoteDetailFromDis(NoteDetailDataContract noteDetail)
        {
            // A DIS detail is recognized by its empty id, and only while Quebec DIS is activated.
            return IsQuebecDisActivated
                   && noteDetail != null
                   && noteDetail.UniqueId == Guid.Empty;
        }

        /// <summary>
        /// Can print note
        /// </summary>
        /// <returns></returns>
        protected bool CanPrintNoteExecute()
        {
            // Print needs a selection, no print in flight, and a detail that is not a DIS one.
            return CurrentNote != null && !IsPrinting && !NoteDetailFromDis(CurrentNote.Detail);
        }

        /// <summary>
        /// Can restore notes
        /// </summary>
        /// <returns></returns>
        protected bool CanRestoreNoteExecute()
        {
            // Restore needs a deleted selection, an enabled section and a closed editor. While
            // Newfoundland and Labrador DIS is activated, only private notes can be restored.
            return CurrentNote != null && CurrentNote.IsStatusDeleted && IsSectionEnabled && !ShowEditNew
                            && (!IsNewfoundlandAndLabradorDisActivated || CurrentNote.IsPrivate);
        }

        /// <summary>
        /// Gets the print note group command.
        /// </summary>
        /// <value>the print note command.</value>
        public DelegateCommand<object> PrintNoteGroupCommand
        {
            get
            {
                return _printNoteGroupCommand;
            }
        }

        /// <summary>
        /// Performs print note group execute.
        /// </summary>
        [ValidationErrorHandling]
        public virtual void DoPrintNoteGroup(object groupingName)
        {
            // groupingName is the group's key. It is a subject name or null under subject
            // grouping, a date for the date options, and a user name for author grouping.
            List<Guid> noteIds = new List<Guid>();

            switch (CurrentGroupingOption)
            {
                case NoteGroupingType.GroupBySubject:
                    string subject = groupingName as string;

                    // Subject grouping matches by subject name over all loaded notes, not the
                    // filtered rows. A null name selects notes without a subject. The deleted
                    // toggle still applies.
                    foreach (NoteDataContract note in Notes.Where(noteDataContract => noteDataContract.Subject != null && noteDataContract.Subject.Name == subject ||
                        (noteDataContract.Subject == null && subject == null)))
                    {
                        noteIds.AddRange(note.NoteDetails.Where(nd => ShowDeleted || nd.Status != TypeState.Delete).Select(nd => nd.UniqueId));
                    }
                    break;

                case NoteGroupingType.GroupByModificationDateMore:

                    // A key that is not a date prints nothing.
                    DateTime? modificationDateMore = groupingName as DateTime?;
                    if (modificationDateMore == null)
                    {
                        return;
                    }

                    foreach (NoteDataContract noteDataContract in Notes)
                    {
                        // Details from that day are ordered newest first within each note; the
                        // Less option below orders them oldest first.
                        noteIds.AddRange(noteDataContract.NoteDetails.Where(nd =>
                            nd.ModificationDate.Date == modificationDateMore && (ShowDeleted || nd.Status != TypeState.Delete))
                            .OrderByDescending(nd => nd.ModificationDate)
                            .Select(nd => nd.UniqueId));
                    }
                    break;

                case NoteGroupingType.GroupByModificationDateLess:
                    DateTime? modificationDateLess = groupingName as DateTime?;
                    if (modificationDateLess == null)
                    {
                        return;
                    }

                    foreach (NoteDataContract noteDataContract in Notes)
                    {
                        noteIds.AddRange(noteDataContract.NoteDetails.Where(nd =>
                            nd.ModificationDate.Date == modificationDateLess && (ShowDeleted || nd.Status != TypeState.Delete))
                            .OrderBy(nd => nd.ModificationDate)
                            .Select(nd => nd.UniqueId));
                    }
                    break;

                case NoteGroupingType.GroupByAuthor:

                    string author = groupingName as string;
                    if (author == null)
                    {
                        return;
                    }

                    foreach (NoteDataContract noteDataContract in Notes)
                    {
                        noteIds.AddRange(noteDataContract.NoteDetails.Where(nd =>
                            nd.CreatorUserIdentifier.UserName == author && (ShowDeleted || nd.Status != TypeState.Delete))
                            .Select(nd => nd.UniqueId));
                    }
                    break;
            }

            // With no grouping option, the list stays empty and the print request is sent with no
            // detail ids.
            PrintNotes(noteIds);
        }

        protected string GetItemGrouping(NoteDataModel note)
        {
            if (note == null)
            {
                return null;
            }

            // Returns the key a row groups under: the subject name, the day as invariant text, or
            // the creator's user name. It returns null with no subject or no grouping.
            switch (CurrentGroupingOption)
            {
                case NoteGroupingType.GroupBySubject:
                    if(note.Subject == null)
                    {
                        return null;
                    }

                    return note.Subject.Name;

                case NoteGroupingType.GroupByModificationDateMore:
                case NoteGroupingType.GroupByModificationDateLess:
                    return note.Detail.ModificationDate.Date.ToString(CultureInfo.InvariantCulture);

                case NoteGroupingType.GroupByAuthor:
                    return note.Detail.CreatorUserIdentifier.UserName;
            }
            return null;
        }

        protected List<NoteDataModel> ListBySubject(object groupingName)
        {
            // Despite its name, this handles every grouping option, over the visible rows. It
            // returns null for a key of the wrong type or for no grouping.
            switch (CurrentGroupingOption)
            {
                case NoteGroupingType.GroupBySubject:
                    string subject = groupingName as string;
                    if(subject == null)
                    {
                        return NoteDataModelCollection.Where(noteDataContract => noteDataContract.Subject == null).ToList();
                    }
                    return NoteDataModelCollection.Where(noteDataContract => noteDataContract.Subject != null &&
                        noteDataContract.Subject.Name == subject).ToList();

                case NoteGroupingType.GroupByModificationDateMore:
                    DateTime? modificationDateMore = groupingName as DateTime?;
                    if (modificationDateMore == null)
                    {
                        return null;
                    }
                    return NoteDataModelCollection.Where(noteDataContract =>
                        noteDataContract.Detail.ModificationDate.Date == modificationDateMore)
                        .OrderByDescending(noteDataContract => noteDataContract.Detail.ModificationDate.Date)
                        .ToList();

                case NoteGroupingType.GroupByModificationDateLess:
                    DateTime? modificationDateLess = groupingName as DateTime?;
                    if (modificationDateLess == null)
                    {
                        return null;
                    }
                    return NoteDataModelCollection.Where(noteDataContract =>
                        noteDataContract.Detail.ModificationDate.Date == modificationDateLess)
                        .OrderBy(noteDataContract => noteDataContract.Detail.ModificationDate.Date)
                        .ToList();

                case NoteGroupingType.GroupByAuthor:
                    string author = groupingName as string;
                    if (author == null)
                    {
                        return null;
                    }
                    return NoteDataModelCollection.Where(noteDataContract =>
                        noteDataContract.Detail.CreatorUserIdentifier.UserName == author).ToList();
            }
            return null;
        }

        public bool? IsCheckedNoteGroup(object groupingName)
        {
            // Tri-state for a group checkbox. Example: 0 of 3 checked gives false, 3 of 3 gives
            // true, 1 of 3 gives null. An empty group gives false.
            List<NoteDataModel> notes = ListBySubject(groupingName);
            if (notes == null)
            {
                return false;
            }
            int isCheckedCount = notes.Count(i => i.IsChecked);

            if (isCheckedCount == 0)
            {
                return false;
            }
            else if (isCheckedCount == notes.Count)
            {
                return true;
            }
            return null;
        }

        /// <summary>
        /// Determines whether this instance [can print note execute] the specified note data model.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can print note group execute] the specified note data model; otherwise, <c>false</c>.
        /// </returns>
        protected bool CanPrintNoteGroupExecute(object groupingName)
        {
            // Group printing needs no print in flight and at least one note that is not wholly
            // from DIS.
            return !IsPrinting && !AllNotesFromDis();
        }

        public bool IsPrinting
        {
            get { return _isPrinting; }

            set
            {
                // There is no equality test, so every set re-evaluates the print commands.
                _isPrinting = value;
                PrintNoteCommand.RaiseCanExecuteChanged();
                PrintNoteGroupCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsEditingOrDeleting
        {
            get
            {
                return _isEditingOrDeleting;
            }

            set
            {
                // Each set re-evaluates edit and delete, which both test this flag.
                _isEditingOrDeleting = value;
                EditCommand.RaiseCanExecuteChanged();
                DeleteCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion Commands

        /// <summary>
        /// Reads the note for module.
        /// </summary>
        protected void ReadNotesForModule(NoteDataContract[] notes)
        {
            // Assigning through the setter rebuilds the views. NewCommand is refreshed because
            // derived predicates may depend on the loaded notes.
            Notes = notes;
            NewCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Reads all subjects for source.
        /// </summary>
        protected void ReadAllSubjectsForSource()
        {
            // The empty "all" entry is always first. With a module and notes, the no-subject entry
            // follows when an active note lacks a subject. Then come distinct named subjects of
            // active notes with active details, sorted by name. Last, in the Patient module with
            // DIS activated, the DIS profile note subject is added.
            _subjectsFilter = new List<SubjectDataContract>
            {
                _emptySubject
            };

            if (Module != ModuleType.None && Notes != null)
            {
                if (Notes.Any(n => n.Status == TypeState.Active && n.Subject == null))
                {
                    _subjectsFilter.Add(_nullSubject);
                }

                _subjectsFilter.AddRange(
                    Notes.Where(
                        note =>
                        note.Status == TypeState.Active && note.Subject != null && !string.IsNullOrWhiteSpace(note.Subject.Name) &&
                        note.NoteDetails.Any(nd => nd.Status == TypeState.Active))
                        .Select(n => n.Subject)
                        .Distinct(new SubjectComparer())
                        .OrderBy(s => s.Name));

                if (Module == ModuleType.Patient && ViewModelFactory.ApplicationContext.IsDisActivated())
                {
                    if (SourceId.HasValue)
                    {
                        DisProfileDataContract profile = DisDataHandler.GetPatientProfile(new DataContractBase(SourceId.Value), 0);
                        if (profile != null && profile.Notes != null)
                        {
                            _subjectsFilter.Add(profile.Notes.Subject);
                        }
                    }
                }
            }
        }

        protected void BatchCreateNote(List<AddNoteDataContract> noteData)
        {
            // A single note goes through CreateNote instead.
            if (1 == noteData.Count)
            {
                CreateNote(noteData[0]);
                return;
            }

            // Each note becomes one parameter with its text reduced to lean HTML. All are sent in
            // one batch workflow under the current master.
            List<WorkflowNoteCompositeParameter> compositeParameters = noteData.Select(nd =>
                new WorkflowNoteCompositeParameter
                {
                    DataContract = CreateNoteDataContract(nd.Subject, GetLeanNoteDetailDataContract(nd.NoteDetailData), nd.Source),
                    Identifier = nd.Identifier,
                    ModuleSpecificSourceType = nd.ModuleSpecificSourceType,
                    PatientIdentifier = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId),
                    ShowPatientFile = nd.SourceType != ModuleType.Prescription && nd.SourceType != ModuleType.PatientProfessionalService
                }).ToList();

            if (compositeParameters.Count > 0 && _createNoteWorkflowProxy != null)
            {
                _createNoteWorkflowProxy.BatchCreateNote(
                    WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier,
                    compositeParameters);
            }
        }

        protected void CreateNote(AddNoteDataContract noteData)
        {
            // The detail text is reduced to lean HTML before the note is built.
            NoteDataContract note = CreateNoteDataContract(noteData.Subject, GetLeanNoteDetailDataContract(noteData.NoteDetailData), noteData.Source);

            if (note != null && _createNoteWorkflowProxy != null)
            {
                var parameter = new WorkflowNoteCompositeParameter
                {
                    DataContract = note,
                    Identifier = noteData.Identifier,
                    ModuleSpecificSourceType = noteData.ModuleSpecificSourceType,
                    PatientIdentifier = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId),
                    ShowPatientFile = note.SourceType != ModuleType.Prescription && note.SourceType != ModuleType.PatientProfessionalService
                };

                // If the draft workflow still exists, the note is sent to it as a message.
                // Otherwise a new create workflow is started under the current master.
                IWorkflowDataContext workflowDataContext = GetCreateNoteWorkflowDataContext(noteData.WorkflowDataContextInstanceId);
                if (workflowDataContext != null)
                {
                    _createNoteWorkflowProxy.SendMessageRequest(workflowDataContext, parameter);
                    TrySelectConsultationPatient();
                    return;
                }

                _createNoteWorkflowProxy.CreateNote(
                    WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier,
                    parameter);
            }
        }

        protected NoteDataContract CreateNoteDataContract(SubjectDataContract subject, NoteDetailDataContract detail, Guid? sourceId)
        {
            // Both dates take the same UTC now. A null source becomes Guid.Empty. A null detail
            // gives an empty detail array.
            var note = new NoteDataContract
            {
                CreationDate = DateTimeContext.UtcNow,
                ModificationDate = DateTimeContext.UtcNow,
                Source = new DataContractBase(sourceId ?? Guid.Empty),
                SourceType = this.Module,
                Status = TypeState.Active,
                Subject = subject,
                NoteDetails = detail != null ? new[] { detail } : new NoteDetailDataContract[0]
            };

            return note;
        }

        /// <summary>
        /// Modifies the specified modified note detail.
        /// </summary>
        /// <param name="modifyNoteDataContract">The modify note data contract.</param>
        /// <param name="modifiedNoteDetail">The modified note detail.</param>
        /// <param name="moduleSpecificType">Type of the module specific.</param>
        /// <param name="restoreMode">Determines whether restoring a note.</param>
        public void ModifyNote(AddNoteDataContract modifyNoteDataContract, NoteDetailDataContract modifiedNoteDetail, ModuleSpecificType moduleSpecificType, bool restoreMode)
        {
            NoteDataContract noteToModify = null;

            // A null detail is ignored.
            if (modifiedNoteDetail == null)
            {
                return;
            }

            if (Notes != null)
            {
                // try to refetch from db when not in the loaded notes
                noteToModify = Notes.Where(
                    n => n.NoteDetails.Any(d => d.UniqueId.Equals(modifiedNoteDetail.UniqueId)))
                    .FirstOrDefault()
                    ?? Controller.ReadByNoteDetailUniqueId(modifiedNoteDetail.UniqueId);
            }

            if (noteToModify == null)
            {
                return;
            }

            // The update is built on the clone, with the new subject and only the modified detail.
            NoteDataContract modifiedNote = noteToModify.Clone() as NoteDataContract;

            if (modifiedNote != null)
            {
                modifiedNote.Subject = modifyNoteDataContract.Subject;
                modifiedNote.NoteDetails = new[] { modifiedNoteDetail };
                NoteDataContract noteToDelete = null;
                // In the Prescription module, a detail whose type no longer matches its note's
                // source may be moved to a new note. ModifyPrescriptionServiceNote then hands back
                // the old copy to delete.
                if (Module == ModuleType.Prescription)
                {
                    modifiedNote = ModifyPrescriptionServiceNote(modifiedNote, modifiedNoteDetail, ref noteToDelete);
                }

                // Set before sending. The early return below clears it again.
                IsEditingOrDeleting = true;
                var parameter = new WorkflowNoteCompositeParameter
                {
                    DataContract = modifiedNote,
                    ModuleSpecificSourceType = moduleSpecificType,
                    RestoreMode = restoreMode,
                    PatientIdentifier = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId),
                    ShowPatientFile = modifiedNote.SourceType != ModuleType.Prescription && modifiedNote.SourceType != ModuleType.PatientProfessionalService
                };

                IWorkflowDataContext workflowDataContext = GetCreateNoteWorkflowDataContext(modifyNoteDataContract.WorkflowDataContextInstanceId);
                if (workflowDataContext != null)
                {
                    _createNoteWorkflowProxy.SendMessageRequest(workflowDataContext, parameter);
                    TrySelectConsultationPatient();
                }
                else
                {
                    // A detail held by another open create-note workflow is not updated.
                    if (modifiedNote != null && modifiedNote.NoteDetails != null && modifiedNote.NoteDetails.Any() && modifiedNote.NoteDetails[0].UniqueId != Guid.Empty && FindCreateNoteWorkflowDataContext(modifiedNote.NoteDetails[0].UniqueId) != null)
                    {
                        IsEditingOrDeleting = false;
                        return;
                    }

                    _createNoteWorkflowProxy.UpdateNote(
                        WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier,
                        parameter);
                }

                // When the detail moved, its old copy is deleted through a separate delete
                // workflow.
                if (noteToDelete != null)
                {
                    _deleteNoteWorkflowProxy.DeleteNote(
                        WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier,
                        new WorkflowNoteCompositeParameter
                        {
                            DataContract = noteToDelete,
                            PatientIdentifier = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId),
                            ShowPatientFile = noteToDelete.SourceType != ModuleType.Prescription && noteToDelete.SourceType != ModuleType.PatientProfessionalService
                        });
                }
            }

            UpdateActiveCollectionViews();
        }

        protected NoteDataContract ModifyPrescriptionServiceNote(NoteDataContract prescriptionserviceNote, NoteDetailDataContract modifiedNoteDetail, ref NoteDataContract noteToDelete)
        {
            if (modifiedNoteDetail == null)
            {
                return prescriptionserviceNote;
            }

            // Example: a Prescription-type detail on a note sourced S1 while SourceId is S2 yields
            // noteToDelete, a clone holding only that detail. The note gets an empty id and source
            // S2, so it is saved as a new note. Service-type details move the same way to
            // PrescriptionServiceId. The argument is changed in place.
            if ((modifiedNoteDetail.Type.Equals(NoteType.Prescription) && !prescriptionserviceNote.Source.UniqueId.Equals(SourceId)) ||
                (modifiedNoteDetail.Type.Equals(NoteType.Service) && !prescriptionserviceNote.Source.UniqueId.Equals(PrescriptionServiceId)))
            {
                if (SourceId != null && modifiedNoteDetail.Type.Equals(NoteType.Prescription))
                {
                    noteToDelete = (NoteDataContract)prescriptionserviceNote.CloneWithDetailsWhere(nd => nd.UniqueId == modifiedNoteDetail.UniqueId);

                    prescriptionserviceNote.UniqueId = Guid.Empty;
                    prescriptionserviceNote.Source.UniqueId = SourceId.Value;
                }
                else if (PrescriptionServiceId != null && modifiedNoteDetail.Type.Equals(NoteType.Service))
                {
                    noteToDelete = (NoteDataContract)prescriptionserviceNote.CloneWithDetailsWhere(nd => nd.UniqueId == modifiedNoteDetail.UniqueId);

                    prescriptionserviceNote.UniqueId = Guid.Empty;
                    prescriptionserviceNote.Source.UniqueId = PrescriptionServiceId.Value;
                }
            }

            return prescriptionserviceNote;
        }

        /// <summary>
        /// Selects the note on the consultation module while in edit mode.
        /// </summary>
        public virtual void TrySelectConsultationPatient()
        {
        }

        public enum SelectCreateNoteWorkflowResult
        {
            /// <summary>
            /// Create note workflow with the given note identifier was not found.
            /// </summary>
            NotFound,

            /// <summary>
            /// The given note was found in an existing create note workflow, but user is not logged in as the same workflow owner.
            /// </summary>
            NotOwned,

            /// <summary>
            /// The given note was found in an existing create note workflow, and user is logged in as the same workflow owner.
            /// </summary>
            Success
        }

        /// <summary>
        /// Selects the create note workflow from the given note and resume the workflow on the consultation module while in edit mode.
        /// </summary>
        public virtual SelectCreateNoteWorkflowResult TrySelectCreateNoteWorkflow(Guid noteUniqueId)
        {
            // The base class finds no workflow. Override it to locate the note's create-note
            // workflow and report ownership.
            return SelectCreateNoteWorkflowResult.NotFound;
        }

        /// <summary>
        /// Clears the browser.
        /// </summary>
        public virtual void ClearBrowser(bool resetIsPatientSelected = true)
        {
            // Resets the filter, source, selection and alert state. IsPatientSelected is cleared
            // only when no patient is active.
            IsNewNotes = false;
            Filter = null;
            SourceId = null;
            CurrentNote = null;
            _noteCollectionView = null;

            // reset alert state false
            HasWarningLoaded = false;

            if (ViewModelFactory.ApplicationContext.ActivePatient == null)
            {
                IsPatientSelected = false;
            }

            IsNotesButtonEnabled = true;

            // Views and subjects are rebuilt after the reset, so the panel shows the current Notes
            // with no filter.
            RaisePropertyChanged(() => SubjectsFilter);
            RaisePropertyChanged(() => Title);
            RaisePropertyChanged(() => DisplayNotes);
            UpdateActiveCollectionViews();

            ReadAllSubjectsForSource();
        }

        /// <summary>
        /// Prints the notes.
        /// </summary>
        protected void PrintNotes(List<Guid> noteDetailUniqueIds)
        {
            // Stays true until the print workflow completes or is cancelled, or until the preview
            // is closed.
            IsPrinting = true;
            var pharmacyServices = new List<DataContractBase>();

            // Prescription services are included only outside the Patient and
            // PatientProfessionalService modules, and only when a prescription service is active.
            if (Module != ModuleType.Patient && Module != ModuleType.PatientProfessionalService)
            {
                pharmacyServices = ViewModelFactory.ApplicationContext.ActivePrescriptionService == null
                    ? new List<DataContractBase>()
                    : new List<DataContractBase>
                    {
                        new DataContractBase(ViewModelFactory.ApplicationContext.ActivePrescriptionService.PrescriptionServiceSpecific.UniqueId)
                    };
            }

            _printWorkflowProxy.ExecutePrinting(
                WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier,
                new PrintNotesParamDataContract
                {
                    TemplateType = PrintingTemplateType.Notes,
                    Patient = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId),
                    PrescriptionServices = pharmacyServices,
                    ProfessionalServices = CurrentProfessionalService == null
                                     ? new List<DataContractBase>()
                                     : new List<DataContractBase>
                                            {
                                                new DataContractBase(CurrentProfessionalService.UniqueId)
                                            },
                    NumberOfCopies = 1,
                    NoteDetailUniqueIds = noteDetailUniqueIds,
                    NoteGroupingType = this.CurrentGroupingOption.GetValueOrDefault(NoteGroupingType.GroupBySubject)
                },
                false,
                true);
        }

        protected void LookForPatientNoteAlerts()
        {
            lock (_lockPatientAlert)
            {
                // Alerts open at most once per patient-creation workflow instance, and only after
                // patient notes have been read.
                if (ViewModelFactory.ApplicationContext.ActiveWorkflow != null &&
                    ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.CreatePatient &&
                    !_alertedWorkflows.Contains(ViewModelFactory.ApplicationContext.ActiveWorkflow.InstanceId))
                {
                    if (_isPatientNotesHaveBeenRead)
                    {
                        _alertedWorkflows.Add(ViewModelFactory.ApplicationContext.ActiveWorkflow.InstanceId);
                        // BeginInvoke queues the panel opening on the dispatcher, so it runs later
                        // and outside _lockPatientAlert.
                        Dispatcher.BeginInvoke(
                            new Action(() =>
                            {
                                ShowAlerts = true;
                            }));
                    }
                }
            }
        }

        protected void ResetAlerts()
        {
            lock (_lockPatientAlert)
            {
                if (ViewModelFactory.ApplicationContext.ActiveWorkflow != null)
                {
                    // The workflow's own id is removed first; otherwise its master id is removed.
                    if (_alertedWorkflows.Contains(ViewModelFactory.ApplicationContext.ActiveWorkflow.InstanceId))
                    {
                        _alertedWorkflows.Remove(ViewModelFactory.ApplicationContext.ActiveWorkflow.InstanceId);
                    }
                    else if (_alertedWorkflows.Contains(ViewModelFactory.ApplicationContext.ActiveWorkflow.MasterUniqueId))
                    {
                        _alertedWorkflows.Remove(ViewModelFactory.ApplicationContext.ActiveWorkflow.MasterUniqueId);
                    }
                }
            }
        }

        /// <summary>
        /// If notes were loaded during prescription module, reset the HasLoadedNotes to force another load to happen.
        /// </summary>
        protected void CheckIfRxNoteRefreshNeeded()
        {
            // Clears the flag and SourceId only when patient notes were loaded during a
            // prescription.
            if (_patientNotesLoadingDuringPrescription)
            {
                _patientNotesLoadingDuringPrescription = false;
                SourceId = null;
            }
        }

        private void ShowPendingUpdatePatientTasksIfNeeded()
        {
            // The popup is requested only when the active patient has a pending update task.
            if (ViewModelFactory?.ApplicationContext?.ActivePatient?.ActivePharmacyLinkTaskItems != null)
            {
                if (ViewModelFactory.ApplicationContext.ActivePatient.ActivePharmacyLinkTaskItems.Any(ti => ti.IsPendingUpdateTaskItem()))
                {
                    EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
                    {
                        Show = true,
                        SmartPopupType = ShellRibbonMenuSmartPopupType.PendingUpdatePatientTasks
                    });
                }
            }
        }

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="requestType">Type of the request.</param>
        /// <param name="parameterCollection">The parameter collection.</param>
        /// <returns><see cref="NavigationResult"/></returns>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            bool result = false;

            // Every request type leads to a NavigationResult built from false.
            switch (requestType)
            {
                case NavigationRequestType.AddCommand:
                    break;

                case NavigationRequestType.DeleteCommand:
                    break;

                case NavigationRequestType.ContentCommand:
                    break;
            }

            return new NavigationResult(result, null);
        }

        #region IDashboardEventProvider Members

        public bool Subscribed { get; set; }
        public SubscriptionType SubscriptionType
        {
            // This provider asks the dashboard only for workflow deletions.
            get { return SubscriptionType.WorkflowDelete; }
        }

        public void OnWorkflowItemCollectionUpdated(object sender, List<IWorkflowDataContext> workflowDataContexts)
        {
        }

        public void OnMilestoneUpdated(object sender, MilestoneUpdateArgument milestoneUpdateArgument)
        {
        }

        public void OnWorkflowCreated(object sender, WorkflowCreateEventArgs e)
        {
        }

        public void OnWorkflowDeleted(object sender, WorkflowDeleteEventArgs e)
        {
            lock (_lockPatientAlert)
            {
                // Forgets the deleted workflow so the alert bookkeeping does not keep its id.
                // HashSet.Remove ignores ids not in the set.
                _alertedWorkflows.Remove(e.WorkflowInstanceId);
            }
        }

        public void OnWorkflowRefresh(object sender, WorkflowRefreshEventArgs e)
        {
        }

        public void OnWorkflowRefreshNotifications(object sender, WorkflowRefreshEventArgs e)
        {
        }

        public void OnPrescriptionServicePersisted(object sender, PrescriptionServiceDataContract prescriptionService)
        {
        }

        #endregion

        private NoteDetailDataContract GetLeanNoteDetailDataContract(NoteDetailDataContract noteDetail)
        {
            // The detail is copied into a new instance and only the copy's text is converted, so
            // the source detail keeps its text. GetHtmlNoteDetailDataContract below does the same
            // toward display HTML.
            var leanNoteDetail = new NoteDetailDataContract();
            noteDetail.Clone(leanNoteDetail);
            leanNoteDetail.Text = FileDataConverter.ToLeanHtml(leanNoteDetail.Text);
            return leanNoteDetail;
        }

        private NoteDetailDataContract GetHtmlNoteDetailDataContract(NoteDetailDataContract noteDetail)
        {
            var leanNoteDetail = new NoteDetailDataContract();
            noteDetail.Clone(leanNoteDetail);
            leanNoteDetail.Text = FileDataConverter.ToHtml(leanNoteDetail.Text);
            return leanNoteDetail;
        }
    }
}
