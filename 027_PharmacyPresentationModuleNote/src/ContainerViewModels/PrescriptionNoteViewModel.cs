/*
 * Keeps a note browser in step with the selected prescription and its service, and rebuilds the
 * list of notes each time that selection changes. Event subscriptions made in the constructor feed
 * OnPrescriptionServiceChanged, which updates SourceId, PrescriptionServiceId, _disNumber and
 * _txDisNumber and clears the browser. It then asks the controller for stored notes, either by
 * prescription and service ids or by patient id filtered on a dis number. Finally it adds the
 * notes carried on the prescription itself and notes stashed by an active creation workflow. Those
 * fields are compared on the next selection, so a repeated selection only refreshes creation
 * notes.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.ViewportManager;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Message.Note;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Module.Note.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Note.Interface;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.Workflow;
using Infrastructure.Workflow.Client.Interface.Printing;
using Pharmacy.DataContract.Enum;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.Presentation.Module.Note.ContainerViewModels
{
    /// <summary>
    /// Exported under a named contract for MEF composition; the base type supplies Notes, _notes,
    /// AddNotes, Controller and the command plumbing used throughout.
    /// </summary>
    [Export("PrescriptionNoteViewModel", typeof(IPrescriptionNoteViewModel))]
    public class PrescriptionNoteViewModel : NoteWorkflowViewModel, IPrescriptionNoteViewModel
    {
        /// <summary>
        /// Last selected prescription service; GetActivePrescriptionService hands it to the base
        /// class, and several guards below treat null as nothing selected.
        /// </summary>
        protected override PrescriptionServiceDataContract CurrentPrescriptionService { get; set; }

        /// <summary>
        /// The class name is passed to the base as its first argument; the subscriptions made here
        /// stay for the life of the instance, and grouping starts by subject.
        /// </summary>
        public PrescriptionNoteViewModel(ICreateNoteWorkflowProxy createNoteWorkflowProxy, IDeleteNoteWorkflowProxy deleteNoteWorkflowProxy, IWorkflowMessageManager workflowMessageManager, Func<IViewportManager> viewportManagerFactory, Func<INoteBrowserController> controller, Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IDisDataHandler> disDataHandler, IPrintingWorkflowProxy printWorkflowProxy)
            : base((typeof(PrescriptionNoteViewModel)).Name, createNoteWorkflowProxy, deleteNoteWorkflowProxy, workflowMessageManager, viewportManagerFactory, controller,
                                                    workflowClientControllerFactory, disDataHandler, printWorkflowProxy)
        {
            this._viewportView = ViewportViews.PrescriptionNoteBrowser;
            this.Module = Pharmacy.DataContract.ModuleType.Prescription;
            this.EventManager.Subscribe<PrescriptionServiceCreationCompleteEvent>(OnPrescriptionServiceCreationCompleteEvent);
            this.EventManager.Subscribe<PrescriptionServiceSelectionEvent>(OnPrescriptionServiceChanged);
            this.EventManager.Subscribe<PatientSelectionChangedEvent>(OnPatientChanged);
            this.EventManager.Subscribe<UpdateNoteEvent>(OnUpdateNote);
            this.EventManager.Subscribe<AttachNotesEvent>(OnPrescriptionAttachNotesEvent);
            this.EventManager.Subscribe<AttachNotesCanAddSingleNoteEvent>(OnAttachNotesCanAddEvent);
            this.CurrentGroupingOption = NoteGroupingType.GroupBySubject;
        }

        /// <summary>
        /// Adds to the base rule that at least one note must be loaded before notes are displayed.
        /// </summary>
        public override bool DisplayNotes => base.DisplayNotes && Notes.Length != 0;

        private void OnPrescriptionAttachNotesEvent(AttachNotesEvent attachNotesEvent)
        {
            // Only attach events whose note data belongs to the Prescription module reach the
            // shared base handler; a null event compares as not equal and is dropped.
            if (attachNotesEvent?.NoteData.Module == Pharmacy.DataContract.ModuleType.Prescription) 
                OnAttachNotesEvent(attachNotesEvent);
        }

        protected override void OnNoteChangeNotification(NoteNotificationDataContract noteNotification)
        {
            // Notifications raised by other modules are ignored before the base class sees them.
            if ( noteNotification.SourceType == Pharmacy.DataContract.ModuleType.Prescription)
                base.OnNoteChangeNotification(noteNotification);
        }

        /// <summary>
        /// Returns true when the change concerns a prescription-module source that is neither the
        /// shown prescription, the shown service nor the active patient; that source's notes are
        /// read so the has-notes state can be published for it.
        /// </summary>
        protected override bool CustomizeOnNoteChangeNotification(NoteNotificationDataContract noteNotification)
        {
            var activePatient = ViewModelFactory.ApplicationContext.ActivePatient;
            var noteSourceId = noteNotification.Source.UniqueId;
            if (Module == Pharmacy.DataContract.ModuleType.Prescription
                && noteSourceId != SourceId
                && noteSourceId != PrescriptionServiceId
                && noteSourceId != activePatient.UniqueId)
            {
                NotePerModuleRequest request = new NotePerModuleRequest
                {
                    Sources = new List<Guid>() { noteSourceId },
                    ModuleType = Pharmacy.DataContract.ModuleType.Prescription
                };
                // The request names only the changed source, so the callback's notes describe that
                // one source when the has-notes change is published.
                Controller.ReadPrescriptionAndServiceNotes(request, notes => 
                {
                    PublishHasNotesChangedEvent(noteSourceId, notes);
                });
                return true;
            }

            return false;
        }

        /// <summary>
        /// Stores the flag that CanNewExecute returns in the Prescription module and makes the New
        /// command query it again.
        /// </summary>
        protected void OnAttachNotesCanAddEvent(AttachNotesCanAddSingleNoteEvent obj)
        {
            _canAddSingleNote = obj.CanAdd;
            NewCommand.RaiseCanExecuteChanged();

        }

        protected override void ViewActivateEventRaised(ViewActivateEvent eventArg)
        {
            ViewportViews view;
            // The parse result is ignored; an unknown key leaves view at the enum's default value,
            // which is then switched on like any parsed value.
            Enum.TryParse(eventArg.ViewKey, true, out view);
            switch (view)
            {
                // Returning to the dashboard forces the module back to Prescription and replays
                // the current selection from the application context, which reloads the notes.
                case ViewportViews.Dashboard:
                    Module = Pharmacy.DataContract.ModuleType.Prescription;
                    OnPrescriptionServiceChanged(new PrescriptionServiceSelectionEvent
                    {
                        ActivePatient = ViewModelFactory.ApplicationContext.ActivePatient,
                        ActivePrescriptionService = ViewModelFactory.ApplicationContext.ActivePrescriptionService
                    });
                    break;
                // Patient search is deliberately absorbed here so the base handler does not run
                // for it.
                case ViewportViews.PatientSearch:
                    break;
                default:
                    base.ViewActivateEventRaised(eventArg);
                    break;
            }
        }

        /// <summary>
        /// In the Prescription module a new note needs a SourceId and a current service, and is
        /// refused when SourceId is empty while a dis number is held; otherwise _canAddSingleNote
        /// decides. Example: SourceId Guid.Empty with _disNumber "R1" gives false; with _disNumber
        /// empty it returns _canAddSingleNote.
        /// </summary>
        protected override bool CanNewExecute()
        {
            if (Module == Pharmacy.DataContract.ModuleType.Prescription)
            {
                if (SourceId != null && CurrentPrescriptionService != null)
                {
                    if ((SourceId == Guid.Empty && !string.IsNullOrEmpty(_disNumber)) == false)
                        return _canAddSingleNote;
                }
            }
            else
            {
                // Outside the Prescription module any module but None is allowed once SourceId is
                // set and not Guid.Empty.
                if (Module != Pharmacy.DataContract.ModuleType.None && SourceId != null)
                {
                    return !SourceId.Equals(Guid.Empty);
                }
            }
            return false;
        }

        protected override PrescriptionServiceDataContract GetActivePrescriptionService()
        {
            return CurrentPrescriptionService;
        }

        protected void OnUpdateNote(UpdateNoteEvent updateNoteEvent)
        {
            // Reloads the notes for the prescription and service named in the event, whatever the
            // current module is.
            ReadPrescriptionAndServiceNote(updateNoteEvent.PrescriptionIdentifier, updateNoteEvent.PrescriptionServiceUniqueId);
        }

        protected void ReadPrescriptionAndServiceNote(Guid prescriptionIdentifier, Guid prescriptionServiceUniqueId)
        {
            // The empty array is passed to ReadNotesForModule before the request; the callback
            // then filters incoming notes against what Notes holds when it runs.
            ReadNotesForModule(new NoteDataContract[0]);

            NotePerModuleRequest request = new NotePerModuleRequest
            {
                Sources = new List<Guid>() { prescriptionIdentifier, prescriptionServiceUniqueId },
                ModuleType = Pharmacy.DataContract.ModuleType.Prescription
            };

            // Both ids go in one request so prescription-level and service-level notes come back
            // together.
            Controller.ReadPrescriptionAndServiceNotes(request, LoadingPrescriptionAndServiceNotes);
        }

        /// <summary>
        /// Used by ClearBrowser before the base clears, so notes added from the prescription are
        /// dropped along with the rest.
        /// </summary>
        protected void ClearDisNotes()
        {
            IsNewNotes = false;
            Notes = new NoteDataContract[0];
        }

        /// <summary>
        /// Because ClearDisNotes runs first, whatever Notes held is replaced by the prescription's
        /// own DisNote plus the DisNote of the dispense whose DispenseId equals the service's
        /// TxDisNumber. A null service returns before anything is cleared.
        /// </summary>
        protected void ReadDisNotes(PrescriptionServiceDataContract prescriptionService)
        {
            if (prescriptionService == null)
            {
                return;
            }
            var prescriptionSpecific = prescriptionService.PrescriptionSpecific;
            ClearDisNotes();
            if (prescriptionSpecific.DisNote != null)
            {
                AddNotes(new[] { prescriptionSpecific.DisNote });
            }
            if (!string.IsNullOrEmpty(prescriptionService.PrescriptionServiceSpecific.TxDisNumber))
            {
                var currentDispenseDisNumber = prescriptionService.PrescriptionServiceSpecific.TxDisNumber;
                if (prescriptionSpecific.DisPrescriptionSpecific != null &&
                    prescriptionSpecific.DisPrescriptionSpecific.Dispenses != null)
                {
                    // Only the first matching dispense counts: Dispenses "A" and "B" with
                    // TxDisNumber "B" add B's note, and a first match with a null DisNote adds
                    // nothing.
                    var listDisNote = prescriptionSpecific.DisPrescriptionSpecific.Dispenses
                        .Where(i => i.DispenseId == currentDispenseDisNumber)
                        .Select(i => i.DisNote)
                        .FirstOrDefault();
                    if (listDisNote != null)
                    {
                        AddNotes(new[] { listDisNote });
                    }
                }
            }
        }

        /// <summary>
        /// Runs only while a CreatePrescription or PrescriptionCreationWithReplacementService
        /// workflow is active, merging notes stashed by that workflow into the list.
        /// </summary>
        protected void ReadCreationNotes(PrescriptionServiceDataContract prescriptionService)
        {
            if (prescriptionService == null)
            {
                return;
            }
            if (ViewModelFactory.ApplicationContext.ActiveWorkflow == null)
            {
                return;
            }

            if (ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType != WorkflowType.CreatePrescription &&
                ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType != WorkflowType.PrescriptionCreationWithReplacementService)
            {    
                return;
            }

            var lstNote = Notes.ToList();

            // If any EHR progress detail already has a non-empty UniqueId, the stored notes stand
            // and the stash is not merged.
            bool isRemove = lstNote.Any(i => i.NoteDetails != null && 
                                i.NoteDetails.Any(j => j.Type == NoteType.EhrPatientProgress &&
                                j.UniqueId != Guid.Empty));
            
            if (isRemove)
            {
                return;
            }

            // Otherwise every note with an EHR progress detail is removed, so repeated calls
            // replace earlier stash notes instead of duplicating them.
            bool isRemovedEhrItem = 
                lstNote.RemoveAll(i => i.NoteDetails != null && 
                               i.NoteDetails.Any(j => j.Type == NoteType.EhrPatientProgress)) > 0;

            bool isGetEhrData = false;

            // A stash of any other type yields null through the as-cast, and no notes are added
            // from it.
            var dataContract =
                ViewModelFactory.ApplicationContext.ActiveWorkflow.GetDataContract(
                    true,
                    new WorkflowDataContextExtensions.RequestName(
                        "Prescription.PrescriptionTasksStashData"), 
                    false) as TaskItemCollectionDataContract;

            if (dataContract != null)
            {
                var createNotes = dataContract.ExtractNotes();
                if (createNotes != null && createNotes.Any())
                {
                    lstNote.AddRange(createNotes);
                    isGetEhrData = true;
                }
            }

            // The list is rebuilt only when something was removed or added; _notes is emptied
            // first, then refilled from lstNote through AddNotes.
            if (isRemovedEhrItem || isGetEhrData)
            {
                _notes = new NoteDataContract[0];
                AddNotes(lstNote.ToArray());
            }
        }

        /// <summary>
        /// Stored notes for an external prescription are looked up by patient id and then narrowed
        /// to the given dis number in the callback.
        /// </summary>
        protected void ReadExternalPrescriptionAndServiceNote(Guid patientIdentifier, string rxDisNumber)
        {
            ReadNotesForModule(new NoteDataContract[0]);

            NotePerModuleRequest request = new NotePerModuleRequest
            {
                Sources = new List<Guid>() { patientIdentifier },
                ModuleType = Pharmacy.DataContract.ModuleType.Prescription
            };
            Controller.ReadPrescriptionAndServiceNotes(request, (notes) => LoadingExternalPrescriptionAndServiceNotes(notes, rxDisNumber));
        }

        /// <summary>
        /// Handles the controller's reply to ReadPrescriptionAndServiceNote; a null reply changes
        /// nothing.
        /// </summary>
        protected void LoadingPrescriptionAndServiceNotes(NoteDataContract[] notes)
        {
            if (notes == null)
            {
                return;
            }

            var currentNotesUniqueIds = new List<NoteDataContract>(Notes ?? new NoteDataContract[0]).Select(n => n.UniqueId);

            // Notes whose UniqueId is already shown are skipped, so a repeated reply adds no
            // duplicates.
            var notesDataContract = notes.Where(n => !currentNotesUniqueIds.Contains(n.UniqueId)).ToArray();

            // The whole batch is discarded when any new prescription note is a Normal note from a
            // prescription other than SourceId, or a Service note from a service other than the
            // current one. Example: with SourceId P1, a Normal note sourced from P2 returns here,
            // and HasWarningLoaded keeps its value.
            var isDislpay = notesDataContract.Any(n =>
                n.SourceType == Pharmacy.DataContract.ModuleType.Prescription && n.Source != null &&
                n.Source.UniqueId != Guid.Empty &&
                ((SourceId != null && SourceId != Guid.Empty && n.Source.UniqueId != SourceId) &&
                 n.NoteDetails != null &&
                 n.NoteDetails.Any(nd => nd.Type == NoteType.Normal) ||
                 (CurrentPrescriptionService != null && 
                  CurrentPrescriptionService.UniqueId != Guid.Empty &&
                  n.Source.UniqueId != CurrentPrescriptionService.UniqueId && 
                  n.NoteDetails != null &&
                  n.NoteDetails.Any(nd => nd.Type == NoteType.Service))
                ));

            if (isDislpay)
            {
                return;
            }

            if (_notes != null)
            {
                // Unsaved EHR progress notes, marked by a detail with an empty UniqueId, are
                // removed before the stored notes are added.
                bool hasNewNotes = _notes.Any(i => i.NoteDetails != null && 
                                                   i.NoteDetails.Any(
                                                       j => j.Type == NoteType.EhrPatientProgress &&
                                                            j.UniqueId == Guid.Empty));
                if (hasNewNotes)
                {
                    var lstNote = _notes.ToList();
                    lstNote.RemoveAll(i => i.NoteDetails != null &&
                                          i.NoteDetails.Any(
                                              j => j.Type == NoteType.EhrPatientProgress &&
                                                   j.UniqueId == Guid.Empty)
                        );
                    _notes = lstNote.ToArray();
                }
            }

            AddNotes(notesDataContract);

            // The alert flag is computed over every note received, including those skipped as
            // already shown.
            HasWarningLoaded = NotesHasAlert(notes, Pharmacy.DataContract.ModuleType.Prescription);
        }

        protected void LoadingExternalPrescriptionAndServiceNotes(NoteDataContract[] notes, string disRxNumber)
        {
            // Keeps notes with a detail carrying the dis number and clones each with only those
            // details. Example: details "R1" and "R2", disRxNumber "R1", give a clone holding just
            // the R1 detail.
            var notesDataContract = notes.Where(note => note.NoteDetails.Any(detail => detail.DisNumber == disRxNumber)).Select(note => note.CloneWithDetailsWhere(detail => detail.DisNumber == disRxNumber) as NoteDataContract);
            AddNotes(notesDataContract.ToArray());
            // As in LoadingPrescriptionAndServiceNotes, the alert flag uses all notes read for the
            // patient, not just the filtered ones.
            HasWarningLoaded = NotesHasAlert(notes, Pharmacy.DataContract.ModuleType.Prescription);
        }

        protected override void SetDisNotesNotLock(List<NoteDataContract> list)
        {
            // Applies only when the current prescription carries a DisNote; that note is found in
            // the list as the one whose subject has an empty UniqueId and whose ModificationDate
            // is DateTime.MinValue.
            if (Module == Pharmacy.DataContract.ModuleType.Prescription && CurrentPrescriptionService != null && CurrentPrescriptionService.PrescriptionSpecific.DisNote != null)
            {
                var disNote = list.FirstOrDefault(n => n.Subject != null && Guid.Empty == n.Subject.UniqueId && n.ModificationDate == DateTime.MinValue);
                if (disNote != null)
                {
                    // The subject is renamed in place, so the change is visible through every
                    // reference to that note object.
                    disNote.Subject.Name = GetLocalizedMessage("EhrSubject").LocalisedString;
                    var disDetails = disNote.NoteDetails.ToList();
                    list.Where(note => note != disNote).ForEach(note =>
                    {
                        // A dis detail is removed when another note has an Unknown-status detail
                        // whose text converts to the same plain text. Example: dis text "Take with
                        // food" and a local formatted detail that converts to "Take with food"
                        // leave only the local one.
                        disDetails.RemoveAll(dis => note.NoteDetails.Any(local => dis.Text == FileDataConverter.ToPlainText(local.Text) && local.Status == TypeState.Unknown));
                    });
                    disNote.NoteDetails = disDetails.ToArray();
                }
            }
        }

        protected void OnPrescriptionServiceCreationCompleteEvent(PrescriptionServiceCreationCompleteEvent obj)
        {
            // Clearing SourceId makes the same-selection shortcut in OnPrescriptionServiceChanged
            // fail when the new service has a non-empty prescription identifier, so a full reload
            // follows.
            SourceId = null;
            OnPrescriptionServiceChanged(new PrescriptionServiceSelectionEvent
            {
                ActivePatient = ViewModelFactory.ApplicationContext.ActivePatient,
                ActivePrescriptionService = ViewModelFactory.ApplicationContext.ActivePrescriptionService
            });
        }

        public void OnPatientChanged(PatientSelectionChangedEvent selection)
        {
            if (Module != Pharmacy.DataContract.ModuleType.Prescription)
                return;

            // A patient change that still matches the owner of the current service keeps the
            // notes; any other change, including a null selection, clears them.
            if (selection != null && selection.ActivePatient != null && CurrentPrescriptionService != null
                && selection.ActivePatient.UniqueId == CurrentPrescriptionService.PrescriptionSpecific.PatientUniqueId)
            {
                return;
            }

            // Passing false keeps IsPatientSelected as it was.
            ClearBrowser(false);
        }

        public void OnPrescriptionServiceChanged(PrescriptionServiceSelectionEvent selection)
        {
            if (Module != Pharmacy.DataContract.ModuleType.Prescription)
                return;

            // With no service the ids are reset, but there is no return: execution continues below
            // with empty identifiers.
            if (selection.ActivePrescriptionService == null)
            {
                SourceId = Guid.Empty;
                PrescriptionServiceId = Guid.Empty;
                CurrentPrescriptionService = null;
                IsPatientSelected = selection.ActivePatient != null;
                LastDateSync = null;
            }

            var rxIdentifier = Guid.Empty;
            var patientServiceIdentifier = Guid.Empty;
            CurrentPrescriptionService = selection.ActivePrescriptionService;
            if (CurrentPrescriptionService != null)
            {
                rxIdentifier = CurrentPrescriptionService.PrescriptionSpecific.PrescriptionIdentifier;
                patientServiceIdentifier = CurrentPrescriptionService.PrescriptionServiceSpecific.UniqueId;
                // An empty prescription identifier marks an external prescription known only by
                // dis numbers; the same RxDisNumber with no DisNote only clears and re-reads
                // creation notes.
                if (Guid.Empty == rxIdentifier)
                {
                    if (_disNumber == CurrentPrescriptionService.PrescriptionSpecific.RxDisNumber &&
                        CurrentPrescriptionService.PrescriptionSpecific.DisNote == null)
                    {
                        ClearBrowser(false);
                        ReadCreationNotes(CurrentPrescriptionService);
                        return;
                    }

                    _disNumber = CurrentPrescriptionService.PrescriptionSpecific.RxDisNumber;
                    _txDisNumber = CurrentPrescriptionService.PrescriptionServiceSpecific.TxDisNumber;
                }
                else if (SourceId == rxIdentifier && 
                         PrescriptionServiceId == patientServiceIdentifier 
                         && _disNumber == CurrentPrescriptionService.PrescriptionSpecific.RxDisNumber
                         && _txDisNumber == CurrentPrescriptionService.PrescriptionServiceSpecific.TxDisNumber
                         && CurrentPrescriptionService.PrescriptionSpecific.DisNote == null)
                {
                    ReadCreationNotes(CurrentPrescriptionService);
                    return;
                }
                else
                {
                    _disNumber = CurrentPrescriptionService.PrescriptionSpecific.RxDisNumber;
                    _txDisNumber = CurrentPrescriptionService.PrescriptionServiceSpecific.TxDisNumber;
                }
            }

            // Full reload: state is reset, the new ids are stored and bindings are refreshed
            // before any note is read.
            UpdateIsNotesButtonEnabled();
            ClearBrowser(false);
            HasWarningLoaded = false;
            SourceId = rxIdentifier;
            PrescriptionServiceId = patientServiceIdentifier;
            IsPatientSelected = CurrentPrescriptionService != null || selection.ActivePatient != null;
            LastDateSync = null;
            RaisePropertyChanged(() => Title);
            RaisePropertyChanged(() => DisplayNotes);
            NewCommand.RaiseCanExecuteChanged();
            // An external prescription is read by patient and filtered on RxDisNumber, or on
            // TxDisNumber for an over-the-counter service without one; with no active patient no
            // stored notes are read.
            if (Guid.Empty == rxIdentifier)
            {
                if (selection.ActivePatient != null)
                {
                    if (!string.IsNullOrEmpty(_disNumber))
                    {
                        ReadExternalPrescriptionAndServiceNote(selection.ActivePatient.UniqueId, _disNumber);
                    }
                    else if (CurrentPrescriptionService != null && CurrentPrescriptionService.IsOverTheCounter() && !string.IsNullOrEmpty(_txDisNumber))
                    {
                        ReadExternalPrescriptionAndServiceNote(selection.ActivePatient.UniqueId, _txDisNumber);
                    }
                }    
            }
            else
            {
                ReadPrescriptionAndServiceNote(rxIdentifier, patientServiceIdentifier);
            }

            // Dis notes and then creation notes are applied after the stored-note request;
            // ReadDisNotes clears Notes first.
            ReadDisNotes(CurrentPrescriptionService);

            ReadCreationNotes(CurrentPrescriptionService);
        }

        public override void ClearBrowser(bool resetIsPatientSelected = true)
        {
            // ClearDisNotes runs before the base clear and resets IsNewNotes and Notes.
            ClearDisNotes();
            base.ClearBrowser(resetIsPatientSelected);
        }

        #region INavigationService Implement

        /// <summary>
        /// Only backward navigation restores CurrentPrescriptionService, from the parameter keyed
        /// by the type's name, and reports true; a missing key leaves it null. Other request types
        /// change nothing and report false.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            var isNavigationService = false;

            if (requestType == NavigationRequestType.GoBackward)
            {
                CurrentPrescriptionService = null;
                if (parameterCollection.ContainsKey(typeof(PrescriptionServiceDataContract).Name))
                {
                    CurrentPrescriptionService =
                        (parameterCollection[typeof(PrescriptionServiceDataContract).Name] as PrescriptionServiceDataContract);
                }
                isNavigationService = true;
            }

            return new NavigationResult(isNavigationService, null);
        }

        #endregion

        public override bool IsDraftCommandVisible
        {
            get
            {
                // During a batch add the draft command shows only when the batch holds exactly one
                // Normal note; two hide it, and outside a batch it always shows.
                if (NoteEditor.IsBatchAdd && NoteEditor.BatchNotesCount(NoteType.Normal) != 1)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
