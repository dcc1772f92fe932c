/*
 * Shows the active patient's notes and the alerts that go with them: expired medical conditions,
 * follow-up items, open care plan notes and a due revision. A patient selection or refresh event
 * resets the alert flags and clears the browser. It then calls ReadPatientNotes, which nests three
 * controller callbacks: notes, then care plan notes, then follow-ups. The innermost callback
 * filters the results, stores them through ReadNotesForModule, merges any DIS profile notes and
 * re-evaluates the alerts. The panel's visibility rests on IsChecked, which the F8 key, popups,
 * view activation and the patient dashboard all change.
 */
namespace Pharmacy.Presentation.Module.Note.ContainerViewModels
{
    using Controllers.Interfaces;
    using DIS;
    using Infrastructure.Workflow.Client.Interface.Printing;
    using Interface;
    using Microsoft.Practices.Prism.Commands;
    using Patient.Controllers.Interfaces;
    using Pharmacy.DataContract;
    using Pharmacy.DataContract.Common;
    using Pharmacy.DataContract.DIS;
    using Pharmacy.DataContract.Message.Note;
    using Pharmacy.DataContract.Note;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Patient.Enum;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.Workflow;
    using Pharmacy.Presentation.Context;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.PrismEvent;
    using Pharmacy.Presentation.ViewportManager;
    using Pharmacy.Presentation.Workflow;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Input;
    using Workflow;

    /// <summary>
    /// Patient-module note view model that adds clinical alert sections to the base note workflow
    /// and couples panel visibility to IsChecked and the dashboard toggle event.
    /// </summary>
    public class PatientNoteViewModel : NoteWorkflowViewModel
    {
        #region Variables
        /// <summary>
        /// Set through MedicalConditions; only the expired entries reach
        /// InactiveMedicalConditionCollection.
        /// </summary>
        protected MedicalConditionDataContract[] _medicalConditions;
        protected DateTime? _patientLastRevisionDate;
        protected DateTime? _patientNextRevisionDate;
        private bool _isChecked;
        /// <summary>
        /// Lazy wrappers, so each controller factory runs at most once, on first use through the
        /// private properties below.
        /// </summary>
        private readonly Lazy<IPatientCarePlanNoteController> _patientCarePlanNoteControllerFactory;
        private readonly Lazy<IPatientTaskItemController> _patientTaskItemControllerFactory;
        /// <summary>
        /// Assigned only in ReadNotesForModule, with no change notification of their own; the bound
        /// views learn of new values through UpdateActiveCollectionViews or a full property
        /// refresh.
        /// </summary>
        private TaskItemCollectionDataContract _taskItemCollection;
        private IEnumerable<CarePlanNoteDataContract> _carePlanNoteCollection;
        #endregion Variables

        #region Constructors
        public PatientNoteViewModel(ICreateNoteWorkflowProxy createNoteWorkflowProxy, IDeleteNoteWorkflowProxy deleteNoteWorkflowProxy, IWorkflowMessageManager workflowMessageManager, Func<IViewportManager> viewportManagerFactory, Func<INoteBrowserController> controller, Func<IWorkflowClientController> workflowClientControllerFactory, Func<IDisDataHandler> disDataHandler, IPrintingWorkflowProxy printWorkflowProxy, Func<IPatientCarePlanNoteController> patientCarePlanNoteControllerFactory, Func<IPatientTaskItemController> patientTaskItemControllerFactory)
                    : base(typeof(PatientNoteViewModel).Name, createNoteWorkflowProxy, deleteNoteWorkflowProxy, workflowMessageManager, viewportManagerFactory, controller, workflowClientControllerFactory, disDataHandler, printWorkflowProxy)
        {
            this._patientCarePlanNoteControllerFactory = new Lazy<IPatientCarePlanNoteController>(patientCarePlanNoteControllerFactory);
            this._patientTaskItemControllerFactory = new Lazy<IPatientTaskItemController>(patientTaskItemControllerFactory);

            this._viewportView = ViewportViews.NoteBrowser;
            Module = ModuleType.Patient;

            EventManager.Subscribe<PatientSelectionChangedEvent>(OnPatientSelectionChanged);
            EventManager.Subscribe<DisplayDisProfileEvent>(OnDisplayDisProfileEvent);
            // The event payload is ignored; any ShowPatientAlertEvent just re-evaluates the
            // patient note alerts.
            EventManager.Subscribe<ShowPatientAlertEvent>(s =>
            {
                LookForPatientNoteAlerts();
            });
            EventManager.Subscribe<AttachNotesEvent>(OnPatientAttachNotesEvent);
            EventManager.Subscribe<ShortcutKeyEvent>(OnShortcutKeyEvent);
            EventManager.Subscribe<Infrastructure.WPF.PrismEvent.CloseOverlappingPopups>(OnModalPopupShowing);
            EventManager.Subscribe<RefreshPatientNotesEvent>(OnRefreshPatientNotes);
            // Closes this panel when the dashboard opens. The IsChecked setter publishes IsOpen =
            // false, which this handler ignores, so the two panels exclude each other without
            // looping.
            EventManager.Subscribe<PatientDashboardToggleStateEvent>(s =>
            {
                if (s.IsOpen)
                {
                    IsChecked = false;
                }
            });
        }
        #endregion Constructors

        #region Event Methods

        /// <summary>
        /// Works like OnPatientSelectionChanged but takes the patient from the application context
        /// and skips the Module check. ReadPatientNotes still returns early unless Module is
        /// Patient or Prescription.
        /// </summary>
        private void OnRefreshPatientNotes(RefreshPatientNotesEvent obj)
        {
            HasWarningLoaded = false;
            ShowAlerts = false;
            _patientNotesLoadingDuringPrescription = false;
            _isPatientNotesHaveBeenRead = false;

            SourceId = null;
            PrescriptionServiceId = null;
            this._disNumber = string.Empty;
            this._txDisNumber = string.Empty;
            IsNewNotes = false;

            // ClearBrowser clears only when Module is Patient or no patient is active.
            ClearBrowser();
            if (ViewModelFactory.ApplicationContext.ActivePatient != null)
            {
                ResetAlerts();
                ReadPatientNotes(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId, ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation);
            }
            NewCommand.RaiseCanExecuteChanged();

            IsPatientSelected = ViewModelFactory.ApplicationContext.ActivePatient != null;

            UpdateIsNotesButtonEnabled();
            // A disabled notes button must not leave the panel open.
            if (!IsNotesButtonEnabled)
            {
                IsChecked = false;
            }

            // OnDisplayDisProfileEvent sets this again from the DIS profile's previous update
            // time.
            this.LastDateSync = null;

            RaisePropertyChanged(() => Title);
            RaisePropertyChanged(() => DisplayNotes);
        }

        protected override void OnAttachNotesEvent(AttachNotesEvent obj)
        {
            // The panel opens before the base class handles the attached notes.
            IsChecked = true;
            base.OnAttachNotesEvent(obj);
        }
        #endregion Event Methods

        #region Properties
        private IPatientCarePlanNoteController PatientCarePlanNoteController
        {
            get { return _patientCarePlanNoteControllerFactory.Value; }
        }

        private IPatientTaskItemController PatientTaskItemController
        {
            get { return _patientTaskItemControllerFactory.Value; }
        }

        /// <summary>
        /// Change-guarded. IsOpen is raised too because it is computed from this flag. Checking it
        /// tells the dashboard to close.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value)
                {
                    return;
                }

                _isChecked = value;
                RaisePropertyChanged(()=> IsChecked);
                RaisePropertyChanged(()=> IsOpen);
                if (value)
                {
                    EventManager.Publish(new PatientDashboardToggleStateEvent { IsOpen = false });
                }
            }
        }

        /// <summary>
        /// Also raises IsOpen, because IsOpen is computed from this flag.
        /// </summary>
        public override bool ShowEditNew
        {
            get => base.ShowEditNew;
            set
            {
                base.ShowEditNew = value;
                RaisePropertyChanged(()=> IsOpen);
            }
        }

        public override bool ShowEditNewOnOtherModule
        {
            get => base.ShowEditNewOnOtherModule;
            set
            {
                base.ShowEditNewOnOtherModule = value;
                RaisePropertyChanged(()=> IsOpen);
            }
        }

        /// <summary>
        /// True only when checked and no editor is shown. With IsChecked true and ShowEditNew true,
        /// it reads false. The setter writes only IsChecked, so setting true while an editor shows
        /// still reads false.
        /// </summary>
        public bool IsOpen
        {
            get => IsChecked && !ShowEditNew && !ShowEditNewOnOtherModule;
            set => IsChecked = value;
        }

        public MedicalConditionDataContract[] MedicalConditions
        {
            get => _medicalConditions;
            set
            {
                // Reference comparison: assigning the same array after changing its items raises
                // nothing.
                if (_medicalConditions == value)
                {
                    return;
                }

                _medicalConditions = value;
                RaisePropertyChanged(() => MedicalConditions);
                UpdateActiveCollectionViews();
            }
        }

        public DateTime? PatientNextRevisionDate
        {
            get => _patientNextRevisionDate;
            set
            {
                // Nullable Equals treats null as equal to null, so clearing twice raises once.
                if (value.Equals(_patientNextRevisionDate))
                {
                    return;
                }

                _patientNextRevisionDate = value;
                RaisePropertyChanged(() => PatientNextRevisionDate);
            }
        }

        /// <summary>
        /// Needs a positive DefaultRevisionPeriod and both revision dates. Dates are compared
        /// without time, so a next revision dated today or earlier shows, and one dated tomorrow
        /// does not. No setter raises this property; it is re-read on the full refresh in
        /// ReadPatientNotes.
        /// </summary>
        public bool PatientNextRevisionDueVisible
        {
            get
            {
                if (ViewModelFactory.ApplicationContext.GetConfiguration<int>(Infrastructure.DataContract.Enum.ConfigurationProperty.DefaultRevisionPeriod) > 0)
                {
                    if (PatientLastRevisionDate.HasValue)
                    {
                        if (PatientNextRevisionDate.HasValue)
                        {
                            return DateTime.Today >= PatientNextRevisionDate.Value.Date;
                        }
                    }
                }

                return false;
            }
        }

        public DateTime? PatientLastRevisionDate
        {
            get => _patientLastRevisionDate;
            set
            {
                if (value.Equals(_patientLastRevisionDate))
                {
                    return;
                }

                _patientLastRevisionDate = value;
                RaisePropertyChanged(() => PatientLastRevisionDate);
            }
        }

        /// <summary>
        /// Builds a new collection and view on each get, with only expired conditions sorted by
        /// name. It returns null rather than an empty view, so a caller sees null when there is
        /// nothing to show.
        /// </summary>
        public ICollectionView InactiveMedicalConditionCollection
        {
            get
            {
                if (MedicalConditions == null)
                {
                    return null;
                }

                var medicalConditions = new ObservableConcurrentCollection<MedicalConditionDataContract>(
                                                    MedicalConditions.Where(i => i.IsExpired())
                                                                     .OrderBy(i => i.Name));
                return !medicalConditions.Any()
                    ? null
                    : CollectionViewSource.GetDefaultView(medicalConditions);
            }
        }

        /// <summary>
        /// No filter is applied here; items are ordered by earliest due date, and an empty result
        /// gives null.
        /// </summary>
        public ICollectionView OverdueTaskItemCollection
        {
            get
            {
                if (this._taskItemCollection == null)
                {
                    return null;
                }

                var taskItems = new ObservableConcurrentCollection<TaskItemDataContract>(
                                                  _taskItemCollection.OrderBy(cl => cl.DueDate));
                return !taskItems.Any()
                    ? null
                    : CollectionViewSource.GetDefaultView(taskItems);
            }
        }

        /// <summary>
        /// Newest creation date first; null for a missing or empty collection.
        /// </summary>
        public ICollectionView CarePlanNoteCollection
        {
            get
            {
                return _carePlanNoteCollection == null || !_carePlanNoteCollection.Any()
                    ? null
                    : CollectionViewSource.GetDefaultView(
                            new ObservableConcurrentCollection<CarePlanNoteDataContract>(_carePlanNoteCollection.OrderByDescending(cpn => cpn.CreationDate)));
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// In the Patient module, an active patient is enough. Other modules need a module other
        /// than None and a non-empty SourceId.
        /// </summary>
        protected override bool CanNewExecute()
        {
            return this.Module == ModuleType.Patient ?
                ViewModelFactory.ApplicationContext.ActivePatient != null
                : this.Module != ModuleType.None && SourceId.HasValue && !SourceId.Equals(Guid.Empty);
        }

        /// <summary>
        /// When another module is shown and a patient is active, nothing is cleared, so the
        /// patient's alert data survives. IsChecked is reset only when no patient is active.
        /// </summary>
        public override void ClearBrowser(bool resetIsPatientSelected = true)
        {
            if (this.Module == ModuleType.Patient || ViewModelFactory.ApplicationContext.ActivePatient == null)
            {
                this.MedicalConditions = null;
                this.PatientLastRevisionDate = null;
                this.PatientNextRevisionDate = null;
                if (ViewModelFactory.ApplicationContext.ActivePatient == null)
                {
                    IsChecked = false;
                }
                base.ClearBrowser(resetIsPatientSelected);
            }
        }

        protected void OnModalPopupShowing(Infrastructure.WPF.PrismEvent.CloseOverlappingPopups activateModalChangeEvent)
        {
            IsChecked = false;
        }

        /// <summary>
        /// F8 is marked handled on both key down and key up, but toggles only on key up and when
        /// notes are displayed, so one press toggles once.
        /// </summary>
        protected void OnShortcutKeyEvent(ShortcutKeyEvent e)
        {
            if (e.Key == Key.F8 && !e.PopupsOpen && !ShowEditNew && IsNotesButtonEnabled)
            {
                e.Handled = true;
                if (e.IsKeyUp && DisplayNotes)
                {
                    IsChecked = !IsChecked;
                }
            }
        }

        protected override void UpdateActiveCollectionViews()
        {
            base.UpdateActiveCollectionViews();
            // The three sections are computed on each get, so bindings must be told to read them
            // again.
            RaisePropertyChanged(() => InactiveMedicalConditionCollection);
            RaisePropertyChanged(() => OverdueTaskItemCollection);
            RaisePropertyChanged(() => CarePlanNoteCollection);
        }

        /// <summary>
        /// True only when all three sections are null or empty and no revision is due.
        /// </summary>
        protected override bool ValidateShowAlerts()
        {
            return (InactiveMedicalConditionCollection == null || InactiveMedicalConditionCollection.IsEmpty)
                && (OverdueTaskItemCollection == null || OverdueTaskItemCollection.IsEmpty)
                && (CarePlanNoteCollection == null || CarePlanNoteCollection.IsEmpty)
                && !PatientNextRevisionDueVisible;
        }

        private void OnPatientAttachNotesEvent(AttachNotesEvent attachNotesEvent)
        {
            // Only the event itself is null-checked; NoteData is read as given.
            if (attachNotesEvent != null && attachNotesEvent.NoteData.Module == ModuleType.Patient)
            {
                OnAttachNotesEvent(attachNotesEvent);
            }
        }

        protected override void OnNoteChangeNotification(NoteNotificationDataContract noteNotification)
        {
            // Notifications for other source modules are ignored here.
            if (noteNotification.SourceType == ModuleType.Patient)
            {
                base.OnNoteChangeNotification(noteNotification);
            }
        }

        protected override void ViewActivateEventRaised(ViewActivateEvent eventArg)
        {
            // Unknown or unparsable view keys become None and fall through to the base handler.
            if (!Enum.TryParse(eventArg.ViewKey, true, out ViewportViews viewportView))
            {
                viewportView = ViewportViews.None;
            }

            IsChecked = false;
            switch (viewportView)
            {
                case ViewportViews.PatientRead:
                    // Reload only when the activated entity is the active patient and the module
                    // was not already Patient. The module is set before the call because
                    // OnPatientSelectionChanged returns early unless Module is Patient.
                    var mustReadPatientNote = eventArg.EntityIdentifier != Guid.Empty && ViewModelFactory.ApplicationContext.ActivePatient != null && eventArg.EntityIdentifier == ViewModelFactory.ApplicationContext.ActivePatient.UniqueId && Module != ModuleType.Patient;
                    this.Module = ModuleType.Patient;
                    if (mustReadPatientNote)
                        this.OnPatientSelectionChanged(new PatientSelectionChangedEvent { ActivePatient = ViewModelFactory.ApplicationContext.ActivePatient });
                    break;
                case ViewportViews.NoteEditor:
                case ViewportViews.NoteBrowser:
                    break;
                default:
                    base.ViewActivateEventRaised(eventArg);
                    break;
            }
        }

        protected override bool NotesHasAlert(IEnumerable<NoteDataContract> notes, ModuleType module)
        {
            // Patient notes count while in Prescription only if they were loaded during that
            // prescription. Otherwise the requested module must equal Module. An alert is an
            // active detail of importance Alerte or AlerteAndPrivate; for Prescription sources,
            // the detail must also be of type ProfessionalService.
            return ((Module == ModuleType.Prescription && module == ModuleType.Patient && _patientNotesLoadingDuringPrescription) || Module == module)
                && notes.Any(note => note.SourceType == module && note.NoteDetails.Any(noteDetail => noteDetail.Status == TypeState.Active && (module == ModuleType.Patient || (module == ModuleType.Prescription && noteDetail.Type == NoteType.ProfessionalService)) &&
                                        (noteDetail.Importance == Importance.Alerte || noteDetail.Importance == Importance.AlerteAndPrivate)));
        }

        protected void ReadNotesForModule(NoteDataContract[] notes, MedicalConditionDataContract[] medicalConditions, TaskItemCollectionDataContract taskItemCollection, IEnumerable<CarePlanNoteDataContract> carePlanNotes, DateTime? patientLastRevisionDate, DateTime? patientNextRevisionDate)
        {
            // This setter raises the section views before the two fields below are set; the full
            // refresh at the end of ReadPatientNotes re-reads them.
            this.MedicalConditions = medicalConditions;
            this._taskItemCollection = taskItemCollection;
            this._carePlanNoteCollection = carePlanNotes;
            this.PatientLastRevisionDate = patientLastRevisionDate;
            this.PatientNextRevisionDate = patientNextRevisionDate;
            ReadNotesForModule(notes);
        }

        /// <summary>
        /// Values are captured from clinicalInformation before the callbacks run, so later changes
        /// to the patient object do not reach this read.
        /// </summary>
        protected void ReadPatientNotes(Guid uniqueId, ClinicalInformationDataContract clinicalInformation)
        {
            if (Module != ModuleType.Patient && Module != ModuleType.Prescription)
            {
                return;
            }

            var medicalConditions = clinicalInformation?.MedicalConditionCollection;
            var patientNextRevisionDate = clinicalInformation?.NextRevision;
            var patientLastRevisionDate = clinicalInformation?.LastRevision;

            Controller.ReadNotes(new NotePerModuleRequest { UniqueId = uniqueId, ModuleType = ModuleType.Patient },
                    contracts =>
                    {
                        PatientCarePlanNoteController.GetPatientCarePlanNotesForAlert(uniqueId, carePlanNotes =>
                        {
                            PatientTaskItemController.GetPatientFollowUpsForAlert(uniqueId, taskItemCollection =>
                            {
                                // Results for a patient who is no longer active are discarded.
                                if (ViewModelFactory.ApplicationContext.ActivePatient?.UniqueId != uniqueId)
                                {
                                    return;
                                }
                                // Keeps alert care plans that are neither discarded nor completed;
                                // a null result becomes an empty list.
                                var carePlanNoteCollection = carePlanNotes != null ? carePlanNotes
                                        .Where(cpn => cpn.CarePlan.IsAlert && cpn.CarePlan.Status != CarePlanStatus.Discarded && !(cpn.CarePlan.Status == CarePlanStatus.Completed))
                                        .ToList()
                                    : new List<CarePlanNoteDataContract>();

                                if (medicalConditions != null)
                                {
                                    // Expired conditions with a non-empty item code are grouped by
                                    // that code, so duplicate codes keep the first name and
                                    // ToDictionary sees no duplicate keys.
                                    var dictionary = medicalConditions
                                            .Where(a => a.ItemCode != null && a.ItemCode.UniqueId != Guid.Empty && a.IsExpired())
                                            .GroupBy(a => a.ItemCode.UniqueId)
                                            .ToDictionary(g => g.Key, g => g.First().Name);

                                    if (dictionary.Keys.Any())
                                    {
                                        // The returned names are written into every condition with
                                        // an item code, not just the expired ones, changing the
                                        // clinical information objects in place.
                                        var medicalConditionCollection = PatientCarePlanNoteController.ReadListOfMedicalConditions(new Infrastructure.DataContract.Common.GuidListDataContract { Guids = dictionary.Keys.ToList() });
                                        if (medicalConditionCollection != null)
                                        {
                                            foreach (var medicalCondition in medicalConditions)
                                            {
                                                if (medicalCondition.ItemCode != null && medicalCondition.ItemCode.UniqueId != Guid.Empty)
                                                {
                                                    var conditionCollection = medicalConditionCollection.FirstOrDefault(i => i != null && i.UniqueId == medicalCondition.ItemCode.UniqueId);
                                                    if (conditionCollection != null)
                                                    {
                                                        medicalCondition.Name = conditionCollection.Name.Current;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                ReadNotesForModule(contracts, medicalConditions, taskItemCollection, carePlanNoteCollection, patientLastRevisionDate, patientNextRevisionDate);
                                ReadAllSubjectsForSource();

                                // DIS notes are merged without a subject refresh, because the full
                                // property refresh follows.
                                if (ViewModelFactory.ApplicationContext.IsDisActivated())
                                {
                                    var disProfile = DisDataHandler.GetPatientProfile(new Infrastructure.DataContract.DataContractBase(uniqueId));
                                    OnDisplayDisProfileEvent(disProfile, false);
                                }

                                // An empty property name tells bindings that every property
                                // changed.
                                RaisePropertyChanged(string.Empty);
                                HasWarningLoaded = NotesHasAlert(contracts, ModuleType.Patient);

                                // Set before LookForPatientNoteAlerts so that method sees that
                                // this read has finished.
                                _isPatientNotesHaveBeenRead = true;
                                LookForPatientNoteAlerts();
                            });
                        });
                    });
        }

        protected void OnDisplayDisProfileEvent(DisplayDisProfileEvent disProfileEvent)
        {
            // Skipped outside the Patient module and for pharmacist profiles. A null event passes
            // a null profile, which the overload ignores.
            if (Module != ModuleType.Patient || (disProfileEvent != null && disProfileEvent.DisProfileDataType.HasValue && disProfileEvent.DisProfileDataType.Value == Infrastructure.DataContract.Enum.DisProfileDataType.Pharmacist))
            {
                return;
            }

            OnDisplayDisProfileEvent(disProfileEvent?.DisProfile, true);
        }

        protected void OnDisplayDisProfileEvent(DisProfileDataContract disProfile, bool refreshSubject)
        {
            if (disProfile == null)
            {
                return;
            }

            if (disProfile.Notes == null)
            {
                return;
            }

            if (disProfile.PreviousDisUpdate.HasValue)
            {
                // The sync time is marked as UTC without conversion.
                this.LastDateSync = DateTime.SpecifyKind(disProfile.PreviousDisUpdate.Value, DateTimeKind.Utc);
            }
            else
            {
                this.LastDateSync = null;
            }

            var disNote = disProfile.Notes;
            // Drops DIS details whose DisNumber already appears on a saved local detail with a
            // non-empty UniqueId. This array is replaced on the profile's own note object.
            disNote.NoteDetails = disNote.NoteDetails.Where(noteDetail => Notes == null || !Notes.Any(note => note.NoteDetails.Any(detail => !string.IsNullOrEmpty(detail.DisNumber) && detail.DisNumber.Equals(noteDetail.DisNumber) && detail.UniqueId != Guid.Empty))).ToArray();

            if (disNote.NoteDetails.Any())
            {
                // If LastDateSync is 10:00 and a detail was created at 11:00, IsNewNotes is true.
                // With no LastDateSync, it is false.
                IsNewNotes = this.LastDateSync.HasValue && disNote.NoteDetails.Any(noteDetail => noteDetail.CreationDate > LastDateSync.Value);
                this.AddOrReplaceNote(disNote);
            }
            else
            {
                IsNewNotes = false;
            }

            if (refreshSubject)
            {
                RaisePropertyChanged(() => SubjectsFilter);
            }
        }

        public void OnPatientSelectionChanged(PatientSelectionChangedEvent selectionEvent)
        {
            HasWarningLoaded = false;
            ShowAlerts = false;
            _patientNotesLoadingDuringPrescription = false;
            _isPatientNotesHaveBeenRead = false;

            // Marks the patient notes as loaded during a prescription, which NotesHasAlert checks.
            if (Module == ModuleType.Prescription)
            {
                _patientNotesLoadingDuringPrescription = true;
            }

            // Outside the Patient module, only the flags are reset; the browser and notes are
            // kept.
            if (Module != ModuleType.Patient)
            {
                return;
            }

            SourceId = null;
            PrescriptionServiceId = null;
            this._disNumber = string.Empty;
            this._txDisNumber = string.Empty;
            // Unlike OnRefreshPatientNotes, the notes array is also emptied here.
            Notes = new NoteDataContract[0];
            IsNewNotes = false;

            ClearBrowser();
            if (selectionEvent.ActivePatient != null)
            {
                ReadPatientNotes(selectionEvent.ActivePatient.UniqueId, selectionEvent.ActivePatient.ClinicalInformation);
            }
            NewCommand.RaiseCanExecuteChanged();

            IsPatientSelected = selectionEvent.ActivePatient != null;

            UpdateIsNotesButtonEnabled();
            if (!IsNotesButtonEnabled)
            {
                IsChecked = false;
            }

            this.LastDateSync = null;

            RaisePropertyChanged(() => Title);
            RaisePropertyChanged(() => DisplayNotes);
        }

        protected override PrescriptionServiceDataContract GetActivePrescriptionService()
        {
            // Patient notes are tied to no prescription service.
            return null;
        }

        public override void TrySelectConsultationPatient()
        {
            base.TrySelectConsultationPatient();
            // After the base selects the consultation patient, the panel is opened through
            // IsChecked.
            if (!IsOpen)
            {
                IsOpen = true;
            }
        }

        #endregion Methods
    }
}
