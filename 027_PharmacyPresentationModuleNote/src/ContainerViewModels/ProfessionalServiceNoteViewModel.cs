/*
 * Specializes the note workflow view model for professional-service notes, subscribing in its
 * constructor to patient-change, attach-note, can-add and edit-note events. Selecting a
 * professional service clears the browser, stores the service id as SourceId and asks the
 * controller for that service's notes; the callback adds only notes not already listed. Two events
 * that the host view subscribes to, IsProfessionalServiceViewActive and
 * CanViewModelHandleProfessionnalService, decide whether the view counts as active and which
 * services this instance accepts. With no subscriber, IsViewActive reports false, but ShowEditNew
 * and the attach handler let the call through.
 */
namespace Pharmacy.Presentation.Module.Note.ContainerViewModels
{
	using Microsoft.Practices.Prism.Commands;
	using Microsoft.Practices.Prism.Regions;
	using Unity;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Infrastructure.DataContract.Enum;
	using Infrastructure.WPF.ViewModelService.Validation;

	using Pharmacy.DataContract;
	using Pharmacy.DataContract.Common;
	using Pharmacy.DataContract.Note;
	using Pharmacy.DataContract.Prescription;
	using Pharmacy.DataContract.ProfessionalService;
	using Pharmacy.DataContract.Workflow;
	using Pharmacy.Presentation.Container.Interface;
	using Pharmacy.Presentation.Container.Interface.Note;
	using Pharmacy.Presentation.Context;
	using Pharmacy.Presentation.DIS;
	using Pharmacy.Presentation.Helpers;
	using Pharmacy.Presentation.PrismEvent;
	using Pharmacy.Presentation.Workflow;
	using Pharmacy.Presentation.Module.Note.Controllers.Interfaces;
	using Pharmacy.Presentation.Module.Note.Interface;
	using Pharmacy.Presentation.Module.Note.ViewModels;
	using Pharmacy.Presentation.ViewportManager;


	public class ProfessionalServiceNoteViewModel : NoteWorkflowViewModel, IProfessionalServiceNoteViewModel
	{
		public ProfessionalServiceNoteViewModel(
			ICreateNoteWorkflowProxy createNoteWorkflowProxy,
			IDeleteNoteWorkflowProxy deleteNoteWorkflowProxy,
			IWorkflowMessageManager workflowMessageManager,
			Func<IViewportManager> viewportManagerFactory,
			Func<INoteBrowserController> controller,
			Func<IWorkflowClientController> workflowClientControllerFactory,
			Func<IDisDataHandler> disDataHandler,
			Infrastructure.Workflow.Client.Interface.Printing.IPrintingWorkflowProxy printWorkflowProxy
			)
			: base(typeof(ProfessionalServiceNoteViewModel).Name, createNoteWorkflowProxy, deleteNoteWorkflowProxy, workflowMessageManager, viewportManagerFactory, controller, workflowClientControllerFactory, disDataHandler, printWorkflowProxy)
		{
			this._viewportView = ViewportViews.ProfessionalServices;
			
			this.Module = ModuleType.PatientProfessionalService;

			// OnPatientChanged returns at once unless Module is PatientProfessionalService, which
			// is set just above.
			EventManager.Subscribe(new Action<PatientSelectionChangedEvent>(this.OnPatientChanged));

			EventManager.Subscribe(new Action<AttachNotesEvent>(this.OnProfessionalServiceAttachNotesEvent));
			EventManager.Subscribe(new Action<AttachNotesCanAddSingleNoteEvent>(this.OnAttachNotesCanAddEvent));

			EventManager.Subscribe(new Action<DoEditProfessionalServiceNoteEvent>(this.OnDoEditProfessionalServiceNoteEvent));

			// Notes start grouped by subject.
			CurrentGroupingOption = NoteGroupingType.GroupBySubject;
		}

		private void OnDoEditProfessionalServiceNoteEvent(DoEditProfessionalServiceNoteEvent e)
		{
			DoEditNote(e.Note);
		}

		protected override ProfessionalServiceDataContract CurrentProfessionalService { get; set; }

		public event IsProfessionalServiceViewActiveDelegate IsProfessionalServiceViewActive;
		public event CanViewModelHandleProfessionnalServiceDelegate CanViewModelHandleProfessionnalService;

		protected override bool IsViewActive
		{
			get
			{
				// With no subscriber the view counts as inactive, so RefreshItemInList drops every
				// notification.
				return IsProfessionalServiceViewActive != null && IsProfessionalServiceViewActive.Invoke();
			}
		}

		protected override bool CanViewModelHandleProfessionalService(ProfessionalServiceDataContract professionalService)
		{
			// With no subscriber no service is accepted here, although the attach handler checks
			// for null itself and proceeds.
			return CanViewModelHandleProfessionnalService != null && CanViewModelHandleProfessionnalService.Invoke(professionalService);
		}

		#region EVENTS

		/// <summary>
		/// ProfessionalService Patient Changed
		/// </summary>
		/// <param name="selection"></param>
		public void OnPatientChanged(PatientSelectionChangedEvent selection)
		{
			var currentModule = Module;
			if (currentModule != ModuleType.PatientProfessionalService)
			{
				return;
			}

			// The browser is kept only when the newly active patient owns the current service. A
			// null selection, no active patient or no current service all clear it.
			if (selection != null
				&& selection.ActivePatient != null
				&& CurrentProfessionalService != null
				&& selection.ActivePatient.UniqueId == CurrentProfessionalService.PatientUniqueId)
			{
				return;
			}

			ClearBrowser(resetIsPatientSelected: false);
		}

		/// <summary>
		/// ProfessionalService Patient State Changed
		/// </summary>
		/// <param name="noteNotification"></param>
		protected override void OnNoteChangeNotification(NoteNotificationDataContract noteNotification)
		{
			// Notifications from any other module are ignored before the base handling runs.
			if (noteNotification.SourceType == ModuleType.PatientProfessionalService)
				base.OnNoteChangeNotification(noteNotification);
		}

		public override bool ShowEditNew
		{
			get
			{
				// Only a subscriber that returns false hides the command; with none attached the
				// base value decides.
				if (IsProfessionalServiceViewActive != null && !IsProfessionalServiceViewActive())
					return false;

				return base.ShowEditNew;
			}
			set
			{
				// Writes are discarded while the professional-service view is inactive, so the
				// stored value stays unchanged.
				if (IsProfessionalServiceViewActive != null && !IsProfessionalServiceViewActive())
					return;

				base.ShowEditNew = value;
			}
		}

		protected override void ViewActivateEventRaised(ViewActivateEvent eventArg)
		{
			ViewportViews currentView;
			// An unparsable key leaves currentView at default(ViewportViews), which then goes
			// through the switch like any parsed value.
			Enum.TryParse(eventArg.ViewKey, true, out currentView);

			switch (currentView)
			{
				// Activation of the two professional-service views is swallowed here; every other
				// view is handled by the base class.
				case ViewportViews.ProfessionalServiceNoteBrowser:
				case ViewportViews.ProfessionalServices:
					break;
				default:
					base.ViewActivateEventRaised(eventArg);
					break;
			}
		}

		private void OnProfessionalServiceAttachNotesEvent(AttachNotesEvent attachNotesEvent)
		{
			if (IsProfessionalServiceViewActive != null && !IsProfessionalServiceViewActive())
				return;

			// The handler rejects the event only when a subscriber says this instance does not own
			// the note's service. A null event, null NoteData or missing service skip this check.
			if (attachNotesEvent != null
				&& attachNotesEvent.NoteData != null
				&& attachNotesEvent.NoteData.ProfessionalService != null
				&& CanViewModelHandleProfessionnalService != null && !CanViewModelHandleProfessionnalService(attachNotesEvent.NoteData.ProfessionalService))
			{
				return;
			}

			// Only ProfessionalService notes get attached; a non-null attachNotesEvent with null
			// NoteData would throw on this line.
			if (attachNotesEvent != null && attachNotesEvent.NoteData.Module == ModuleType.PatientProfessionalService)
			{
				OnAttachNotesEvent(attachNotesEvent);
			}
		}

		protected void OnAttachNotesCanAddEvent(AttachNotesCanAddSingleNoteEvent obj)
		{
			// The flag feeds NewCommand's can-execute check, so the command must be told to
			// re-query.
			_canAddSingleNote = obj.CanAdd;
			NewCommand.RaiseCanExecuteChanged();
		}
		#endregion

		#region overrides methods

		public void ClearNotes()
		{
			// An empty array rather than null keeps DisplayNotes, which reads Notes.Length, from
			// throwing.
			Notes = new NoteDataContract[0];
			SourceId = Guid.Empty;
			ProfessionalServiceId = Guid.Empty;

			CurrentProfessionalService = null;
			LastDateSync = null;

			UpdateIsNotesButtonEnabled();
			ClearBrowser(resetIsPatientSelected: false);
			HasWarningLoaded = false;
			RaisePropertyChanged(() => Title);
			RaisePropertyChanged(() => DisplayNotes);
			NewCommand.RaiseCanExecuteChanged();
		}

		public void OnProfessionalServiceSelected(ProfessionalServiceSelectedEvent selection)
		{
			var currentModule = Module;
			if (currentModule != ModuleType.PatientProfessionalService)
			{
				return;
			}

			// A null service resets the identifiers; the steps below set them again from the
			// selection, so the end state is the same.
			if (selection.ProfessionalService == null)
			{
				SourceId = Guid.Empty;
				ProfessionalServiceId = Guid.Empty;

				CurrentProfessionalService = null;
				LastDateSync = null;
			}

			var professionalServiceUniqueId = Guid.Empty;

			CurrentProfessionalService = selection.ProfessionalService;
			if (CurrentProfessionalService != null)
			{
				professionalServiceUniqueId = CurrentProfessionalService.UniqueId;
			}

			UpdateIsNotesButtonEnabled();
			ClearBrowser(resetIsPatientSelected: false);
			HasWarningLoaded = false;
			SourceId = professionalServiceUniqueId;
			// This depends on the professional service that was just selected.
			IsPatientSelected = CurrentProfessionalService != null;
			LastDateSync = null;
			RaisePropertyChanged(() => Title);
			RaisePropertyChanged(() => DisplayNotes);
			NewCommand.RaiseCanExecuteChanged();

			// Notes are only requested when a service is selected; Guid.Empty means none.
			if (professionalServiceUniqueId != Guid.Empty)
			{
				ReadProfessionalServiceNotes(professionalServiceUniqueId);
			}
		}

		private void ReadProfessionalServiceNotes(Guid professionalServiceId)
		{
			// An empty note set is loaded first; the controller's results arrive later in
			// ReadProfessionalServiceNotesCallback.
			ReadNotesForModule(new NoteDataContract[0]);

			var request = new Pharmacy.DataContract.Message.Note.NotePerModuleRequest()
			{
				UniqueId = professionalServiceId,
				ModuleType = ModuleType.PatientProfessionalService
			};

			Controller.ReadNotes(request, ReadProfessionalServiceNotesCallback);
		}

		/// <summary>
		/// ProfessionalService Notes Callback
		/// </summary>
		/// <param name="notes"></param>
		protected void ReadProfessionalServiceNotesCallback(NoteDataContract[] notes)
		{
			// A null result leaves the current list untouched.
			if (notes == null)
			{
				return;
			}

			// Incoming notes whose UniqueId is already in Notes are dropped. For example, with A
			// and B listed and A and C received, only C remains.
			var currentNotesUniqueIds = (new List<NoteDataContract>(Notes ?? new List<NoteDataContract>().ToArray())).Select(n => n.UniqueId);
			var noteItems = notes.Where(n => !currentNotesUniqueIds.Contains(n.UniqueId)).ToArray();

			// The whole batch is discarded if any professional-service note with a Service detail
			// has a source other than SourceId or the current service. For example, with SourceId
			// X, one such note from service Y blocks every note in the batch, including valid
			// ones.
			if (noteItems.Any(n => n.SourceType == ModuleType.PatientProfessionalService &&
								   n.Source != null && n.Source.UniqueId != Guid.Empty &&
								   ((SourceId != null && SourceId != Guid.Empty &&
									 n.Source.UniqueId != SourceId
									 && n.NoteDetails != null && n.NoteDetails.Any(nd => nd.Type == NoteType.Service))
									|| (CurrentProfessionalService != null && CurrentProfessionalService.UniqueId != Guid.Empty &&
										n.Source.UniqueId != CurrentProfessionalService.UniqueId
										&& n.NoteDetails != null && n.NoteDetails.Any(nd => nd.Type == NoteType.Service)))))
			{
				return;
			}

			AddNotes(noteItems);
		}

		public override bool DisplayNotes
		{
			// This assumes Notes is never null; ClearNotes assigns an empty array for that reason.
			get { return Notes.Length > 0; }
		}

		public override bool IsDraftCommandVisible
		{
			get
			{
				// When adding a batch, drafting is offered only if the batch holds exactly one
				// Service note. Two Service notes hide it.
				return !NoteEditor.IsBatchAdd || (NoteEditor.BatchNotesCount(NoteType.Service) == 1);
			}
		}

		protected override void RefreshItemInList(NoteNotificationDataContract noteNotification, out bool refreshSubject)
		{
			// Notifications are dropped while the view is inactive or when they belong to another
			// service. A notification with a null Source still reaches the base class.
			if (!IsViewActive || (noteNotification.Source != null && noteNotification.Source.UniqueId != SourceId))
			{
				refreshSubject = false;
				return;
			}
			
			base.RefreshItemInList(noteNotification, out refreshSubject);
		}
		#endregion
	}
}
