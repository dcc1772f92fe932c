using System;
using System.Collections.Generic;
using System.Linq;

using Infrastructure.DataContract.Enum;

using Microsoft.Practices.Prism.Commands;
using Unity;

using Pharmacy.DataContract.Message;
using Pharmacy.DataContract.Message.Note;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;

using ResourcesNS = Pharmacy.Presentation.Module.Note.ContainerViewModels;
using System.ComponentModel;
using System.Windows.Data;
using Pharmacy.DataContract;
using System.Collections.Concurrent;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Note.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Note.Interface;
using Pharmacy.Presentation.Module.Note.ViewModels;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.Workflow.Client.Interface.Printing;
using Pharmacy.DataContract.Patient;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.Context;

namespace Pharmacy.Presentation.Module.Note.ContainerViewModels
{
	/// <summary>
	/// SelectionNote VM
	/// </summary>
	public class SelectionNoteViewModel : NoteViewModel
	{
		#region private fields
		/// <summary>
		/// The command parameter is the group the user acted on, passed on to ListBySubject.
		/// </summary>
		protected readonly DelegateCommand<object> _selectNoteGroupCommand; //object is the grouping selected
		protected readonly DelegateCommand<object> _unselectNoteGroupCommand;
		protected readonly DelegateCommand<object> _indeterminateNoteGroupCommand;
		protected readonly DelegateCommand _saveSelectionCommand;
		protected readonly DelegateCommand _cancelSelectionCommand;
		protected RxNumber _rxNumber;
		/// <summary>
		/// Re-entrancy guard: while set, check callbacks raised by group changes are ignored.
		/// </summary>
		protected bool _ignoreNextSelect;
		protected bool _refreshGroupNameProperty;

		protected ICollectionView _selectionList;
		protected Action<AskToCopyNotesResponseDataContract> _showSelectionNotesresponseCallback;
		#endregion

		#region Selection Commands
		/// <summary>
		/// Save Selection
		/// </summary>
		public DelegateCommand SaveSelectionCommand
		{
			get { return _saveSelectionCommand; }
		}

		/// <summary>
		/// Cancel Selection
		/// </summary>
		public DelegateCommand CancelSelectionCommand
		{
			get { return _cancelSelectionCommand; }
		}

		/// <summary>
		/// Select Grouping
		/// </summary>
		public DelegateCommand<object> SelectNoteGroupCommand
		{
			get { return _selectNoteGroupCommand; }
		}

		/// <summary>
		/// Unselect Grouping
		/// </summary>
		public DelegateCommand<object> UnselectNoteGroupCommand
		{
			get { return _unselectNoteGroupCommand; }
		}

		/// <summary>
		/// Indeterminate Note Grouping
		/// </summary>
		public DelegateCommand<object> IndeterminateNoteGroupCommand
		{
			get { return _indeterminateNoteGroupCommand; }
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="createNoteWorkflowProxy">Create Note Workflow Proxy</param>
		/// <param name="deleteNoteWorkflowProxy">Delete Note Workflow Proxy</param>
		/// <param name="workflowMessageManager">Workfkow Message Manager</param>
		/// <param name="viewportManagerFactory">Viewport Manager Factory</param>
		/// <param name="controller">Note Browser Controller</param>
		public SelectionNoteViewModel(
			ICreateNoteWorkflowProxy createNoteWorkflowProxy,
			IDeleteNoteWorkflowProxy deleteNoteWorkflowProxy,
			IWorkflowMessageManager workflowMessageManager,
			Func<IViewportManager> viewportManagerFactory,
			Func<INoteBrowserController> controller,
			Func<IWorkflowClientController> workflowClientControllerFactory,
			Func<IDisDataHandler> disDataHandler,
			IPrintingWorkflowProxy printWorkflowProxy)
			: base(typeof(SelectionNoteViewModel).Name, createNoteWorkflowProxy, deleteNoteWorkflowProxy, workflowMessageManager, viewportManagerFactory, controller, workflowClientControllerFactory, disDataHandler, printWorkflowProxy)
		{
			Module = ModuleType.PrescriptionSelection;
			_saveSelectionCommand = new DelegateCommand(DoSaveSelection, CanSaveSelectionCommand);
			_cancelSelectionCommand = new DelegateCommand(DoCancelSelection);
			_selectNoteGroupCommand = new DelegateCommand<object>(i => SelectNoteGroup(i, true));
			_unselectNoteGroupCommand = new DelegateCommand<object>(i => SelectNoteGroup(i, false));
			_indeterminateNoteGroupCommand = new DelegateCommand<object>(IndeterminateNoteGroup);
			EventManager.Subscribe(new Action<ShowSelectionNoteEvent>(OnShowSelectionNotes));
		}
		#endregion

		/// <summary>
		/// Prescription Number (Only used if in selection)
		/// </summary>
		internal RxNumber RxNumber
		{
			get
			{
				return _rxNumber;
			}
			set
			{
				_rxNumber = value;
				RaisePropertyChanged(() => SelectionModeTitle);
			}
		}

        /// <summary>
		/// Gets the Selection Mode Title (Only used if in selection
		/// </summary>
		public string SelectionModeTitle
		{
			get
            {
                // RxNumber is reset to null on every reset, so this relies on To8DigitsString
                // accepting null or on the title not being read then.
                return string.Format("{0} {1}", ResourcesNS.Resources.SelectionNoteViewModel.SelectionModeTitle, RxNumber.To8DigitsString());
            }
        }

        /// <summary>
        /// Used in conjunction with RefreshGroupNameProperty in case
        /// the check is due to a name change.
        /// </summary>
        protected void IsCheckedCallback(bool refreshCountOnly)
        {
            // Setting a group checks every note, and each check calls back here; the guard makes
            // this handle one pass instead of recursing per item.
            if(_ignoreNextSelect)
            {
                return;
            }

            _ignoreNextSelect = true;
            if (!refreshCountOnly)
            {
                // Flipping the value always changes it, so group headers bound to it re-read their
                // names and counts.
                RefreshGroupNameProperty = !RefreshGroupNameProperty;
            }

            RaisePropertyChanged(() => SelectionCount);
            SaveSelectionCommand.RaiseCanExecuteChanged();
            
            _ignoreNextSelect = false;
        }

        /// <summary>
		/// Refresh Group Name Property
		/// Give the group header "data bindable" notification.
		/// It's value is not important - it can be ignored,
		/// and is only a change notifier.
		/// </summary>
		public bool RefreshGroupNameProperty
        {
            get
            {
				return _refreshGroupNameProperty;
			}
            set
            {
                // An unchanged value raises no notification, which is why callers flip it instead
                // of setting true.
                if (value == _refreshGroupNameProperty)
					return;
				_refreshGroupNameProperty = value;
				
				RaisePropertyChanged(() => RefreshGroupNameProperty);
			}
        }

        /// <summary>
        /// Select Note Group
        /// </summary>
        /// <param name="groupingName"></param>
        /// <param name="value"></param>
        protected void SelectNoteGroup(object groupingName, bool value)
        {
            var list = ListBySubject(groupingName);
            if (list == null)
				return;

			foreach (var item in list)
            {
                // Each SetIsChecked can reach IsCheckedCallback; counts are refreshed by that
                // path.
                item.SetIsChecked(value);
            }
        }

        /// <summary>
        /// Indeterminate Note Group
        /// </summary>
        /// <param name="groupingName"></param>
        protected void IndeterminateNoteGroup(object groupingName)
        {
            // A group checkbox turning indeterminate because of its items must not uncheck those
            // items.
            if (_ignoreNextSelect) { return; } //the user is setting the group so we don't want the individual checks going off this isn't really good MVVM but should be fine
            SelectNoteGroup(groupingName, false);
			IsCheckedCallback(refreshCountOnly: false);
		}

		/// <summary>
		/// Selection Count
		/// </summary>
		public int SelectionCount
		{
			get
			{
				// Counts checked items in NoteDataModelCollection, while saving reads
				// SelectionNoteCollectionList; both must hold the same models for the count to
				// match what is saved.
				return NoteDataModelCollection.Where(i => i.IsChecked).Count();
			}
		}

		internal ObservableConcurrentCollection<NoteDataModel> SelectionNoteCollectionList { get; set; }

        public ICollectionView SelectionNoteCollection
        {
            get { return _selectionList; }
        }

        /// <summary>
        /// Empty on purpose: a selection list is a snapshot taken from the request and is not
        /// refreshed by live note changes.
        /// </summary>
        protected override void OnNoteChangeNotification(NoteNotificationDataContract noteNotification)
        {
        }
        
		protected override NoteDataModel CreateNoteDataModel(SubjectDataContract subject, NoteDetailDataContract detail, DateTime? lastDateSync, bool allItemIsChecked)
		{
			// Every model gets IsCheckedCallback, so each check updates the count and the Save
			// command.
			return new NoteDataModel(subject, detail, IsCheckedCallback, this.ViewModelFactory.ApplicationContext.IsDisActivated(), lastDateSync) {IsChecked = allItemIsChecked};
		}

		#region Methods

		/// <summary>
		/// Cancelling the selection of notes to be copied to the new prescription
		/// </summary>
		protected void DoCancelSelection()
		{
			// The popup is closed before replying, so the requester can continue with the shell
			// already restored.
			EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent() { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.SelectionNotePrescription });

			IsSelectionModeOpened = false;

			if (_showSelectionNotesresponseCallback != null)
			{
				// The requester is told of a cancel and gets no notes.
				_showSelectionNotesresponseCallback(new AskToCopyNotesResponseDataContract() {IsCancel = true});
			}

			ResetShowSelection();
		}

		/// <summary>
		/// Do Save selection of notes
		/// </summary>
		protected void DoSaveSelection()
		{
			EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent() { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.SelectionNotePrescription });

			IsSelectionModeOpened = false;

			if (_showSelectionNotesresponseCallback != null)
			{
				AskToCopyNotesResponseDataContract response = new AskToCopyNotesResponseDataContract()
				{
					Notes = SelectionNoteCollectionList.Where(i => i.IsChecked).Select(i => CreateNoteDataContract(i.Subject, i.Detail, SourceId)).ToArray(),
				};
				_showSelectionNotesresponseCallback(response);
			}

			// The reset clears the list but keeps the callback, so a later Save or Cancel would
			// answer the old request again.
			ResetShowSelection();
		}

		protected override void SetGroupingForNotes()
		{
			base.SetGroupingForNotes();
			// Grouping changes apply to the selection view as well, so it is rebuilt with the new
			// grouping.
			RaisePropertyChanged(() => SelectionNoteCollection);
			RefreshSelectionList();
		}

		/// <summary>
		/// Reset Selection Mode (note is use for prescription/csa and Rx numbered notes)
		/// </summary>
		protected virtual void ResetShowSelection()
		{
			IsSelectionModeOpened = false;
			RxNumber = null;
			SelectionNoteCollectionList = null;
			RefreshSelectionList();
		}

		/// <summary>
		/// Can Save Selection
		/// </summary>
		/// <returns></returns>
		protected bool CanSaveSelectionCommand()
		{
			return SelectionCount > 0;
		}

		// Note Selection Collection List Source
		protected void RefreshSelectionList()
		{
			if (SelectionNoteCollectionList == null)
			{
				_selectionList = null;
			}
			else
			{
				// The view wraps a copy of the list, so later additions to the collection do not
				// appear until this runs again.
				_selectionList = CollectionViewSource.GetDefaultView(SelectionNoteCollectionList.ToList());
				BuildGroupingSorting(ref _selectionList);
			}
			RaisePropertyChanged(() => SelectionNoteCollection);
		}

		#endregion

		#region Events		
		/// <summary>
		/// Filter or Show Selection Notes
		/// </summary>
		/// <param name="showSelectionNoteEvent"></param>
		internal void OnShowSelectionNotes(ShowSelectionNoteEvent showSelectionNoteEvent)
		{
			// Any selection still open is dropped before the new request's callback replaces the
			// old one; the old requester gets no answer.
			ResetShowSelection();
			_showSelectionNotesresponseCallback = showSelectionNoteEvent.ResponseCallback;
			
			RxNumber = showSelectionNoteEvent.AskToCopyNotesRequest.RxNumber;

			// Every note starts checked, so by default all notes are copied.
			SelectionNoteCollectionList = BuildNoteDataModelCollection(showSelectionNoteEvent.AskToCopyNotesRequest.Notes, true);
			
			RefreshSelectionList();

			// A null list leaves selection mode closed and shows no popup, yet the callback is
			// already stored.
			if (SelectionNoteCollectionList == null)
				return;
			
			RaisePropertyChanged(() => SelectionNoteCollection);
			RaisePropertyChanged(() => SelectionCount);
			IsSelectionModeOpened = true;
			SaveSelectionCommand.RaiseCanExecuteChanged();
			CancelSelectionCommand.RaiseCanExecuteChanged();

			// The popup is shown last, once the list, count and commands are ready.
			EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent() { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.SelectionNotePrescription });
		}
		#endregion
	}
}
