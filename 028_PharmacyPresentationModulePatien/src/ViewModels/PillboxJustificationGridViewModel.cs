namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
	using Pharmacy.Presentation.Container.Interface.Patient;
	using Pharmacy.Presentation.Container.Interface;
	using Pharmacy.Presentation.ViewModel;
	using Pharmacy.Presentation.ViewModelService.Converter;
	using Pharmacy.DataContract.Patient;
	using System;
	using System.Linq;
	using Infrastructure.DataContract.Enum;
	using Pharmacy.DataContract.Patient.Enum;
	using System.Windows.Data;
	using System.ComponentModel;
	using System.Windows.Controls.Primitives;
	using Microsoft.Practices.Prism.Commands;
	using Pharmacy.Presentation.Container;

	[TypeConverter(typeof(ViewModelConverter<PillboxJustificationGridViewModel, IPillboxJustificationGridViewModel>))]
    public class PillboxJustificationGridViewModel : GridViewModelNoEditor<IPillboxJustificationGridViewItemModel, PillboxJustificationDataContract>, IPillboxJustificationGridViewModel
    {
        #region Fields

        private readonly Lazy<IPillboxJustificationEditorViewModel> _editorViewModel;
        private ListCollectionView _itemCollection;
        private bool _isShowEditor;
        private bool _isEditionEnabled = true;
        private bool _includeInactive;
        private IPillboxJustificationEditorViewModel _currentEditorViewModel;
        private readonly DelegateCommand _createPillboxJustification;
        private readonly DelegateCommand _deletePillboxJustification;
        private readonly DelegateCommand<PillboxJustificationGridViewItemModel> _updatePillboxJustification;
        private readonly DelegateCommand _copyPillboxJustification;
        private PatientDataContract _patient;

        #endregion

        #region Constructors & destructor

        /// <summary>
        /// Builds the commands before the editor factory is fetched; only the factory is stored, so
        /// no editor instance exists until EditorViewModel is first read.
        /// </summary>
        public PillboxJustificationGridViewModel()
			: base(typeof(PillboxJustificationGridViewModel).Name)
		{
			_createPillboxJustification = new DelegateCommand(DoCreateDataContractCommand, CanCreate);
			_deletePillboxJustification = new DelegateCommand(DoDeleteDataContractCommand, DoDeleteDataContractCommandCanExecute);
			_updatePillboxJustification = new DelegateCommand<PillboxJustificationGridViewItemModel>(DoUpdateDataContractCommand);
			_copyPillboxJustification = new DelegateCommand(DoCopyDataContractCommand, CanCopy);

			_editorViewModel = GetViewModelFactory<IPillboxJustificationEditorViewModel>();
		}

        #endregion

        #region Properties

        protected IPillboxJustificationEditorViewModel EditorViewModel
		{
			get
			{
				// The back-reference is set only on the first read of the lazy value, so the
				// editor is wired to this grid once, before any caller can use it.
				if (!_editorViewModel.IsValueCreated)
				{
					_editorViewModel.Value.PillboxJustificationGridViewModel = this;
				}

				return _editorViewModel.Value;
			}
		}

        #endregion

        #region Private methods

        private void InitializeDetailView(PillboxJustificationDataContract binding, EditorMode mode)
		{
			PillboxJustificationEditor.SetCurrentPillboxJustification(binding, mode);

			IsShowEditor = true;
		}

		public bool HasPillboxJustifications
		{
			get { return base.Binding != null && base.Binding.Count > 0; }
		}

        #endregion

        #region Public methods

		public PillboxJustificationDataContract[] PillboxJustificationBinding
		{
			get { return Binding.Select(GetDataContract).ToArray(); }
		}

		protected bool IsEditionEnabled
		{
			get { return _isEditionEnabled; }
			set { _isEditionEnabled = value; }
		}

		/// <summary>
		/// Set flag to show/hide Add button according to gridview is empty or not
		/// </summary>
		public void RefreshCommand()
		{
			_createPillboxJustification.RaiseCanExecuteChanged();
		}

		private bool CanCreate()
		{
			if (PatientComposite == null || !PatientComposite.CanAdd())
			{
				return false;
			}

			// Create is allowed only when no active justification remains among entries not marked
			// ToBeDeleted; with an empty binding All returns true, so an empty grid allows Create.
			if (Binding != null)
				return
					PillboxJustificationBinding.Where(
						s =>
						s.SyncStatus != ConsentSyncStatus.Deleted)
						.All(
							s =>
							s.Status != PatientConsentStatus.Active);

			return true;
		}

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Collection that contains the list of items to display in the ListBoxView's
        /// </summary>
        public ListCollectionView ItemCollection
		{
			get
			{
				if (_itemCollection == null)
				{
					// The view wraps Binding as it is at first read; if Binding is later replaced,
					// this view keeps pointing at the old collection.
					_itemCollection = new ListCollectionView(Binding);
				}
				// Sorts and the filter are rebuilt on every read, so raising a change on
				// ItemCollection re-applies them with the current IncludeInactive value.
				_itemCollection.SortDescriptions.Clear();
				_itemCollection.SortDescriptions.Add(new SortDescription("Status", ListSortDirection.Ascending));
				_itemCollection.SortDescriptions.Add(new SortDescription("JustificationDate", ListSortDirection.Descending));
				_itemCollection.Filter = item =>
				{
					var pillboxJustification = item as PillboxJustificationGridViewItemModel;
					if (pillboxJustification == null) return false;
					// Rows marked ToBeDeleted are always hidden; inactive rows are hidden too
					// unless IncludeInactive is set.
					if (!IncludeInactive)
						return (pillboxJustification.Status == PatientConsentStatus.Active) && (pillboxJustification.SynchroStatus != ConsentSyncStatus.Deleted);

					return pillboxJustification.SynchroStatus != ConsentSyncStatus.Deleted;
				};
				return _itemCollection;
			}
		}

		/// <summary>
		/// Get the value to know if the confirmation should be displayed before to validate the deletion.
		/// </summary>
		public bool ConfirmationOnJustificationDeletion
		{
			get
			{
				return ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.ConfirmationOnDefaultDeletion);
			}
		}
        
		/// <summary>
        /// Get or set if the Editor is in visibility mode
        /// </summary>
        public bool IsShowEditor
		{
			get { return _isShowEditor; }
			set
			{
				_isShowEditor = value;
				RaisePropertyChanged(() => IsShowEditor);
			}
		}

		/// <summary>
		/// Get or set if PillboxJustification grid is showed with inactive PillboxJustification or not.
		/// </summary>
		public virtual bool IncludeInactive
		{
			get { return _includeInactive; }
			set
			{
				_includeInactive = value;
				RaisePropertyChanged(() => IncludeInactive);
				RaisePropertyChanged(() => ItemCollection);
				// CanCreate does not read IncludeInactive, so this re-query only refreshes the
				// button state.
				CreateItem.RaiseCanExecuteChanged();
				RaisePropertyChanged(() => HasPillboxJustifications);
			}
		}

		/// <summary>
		/// Gets the editor Current ViewModel.
		/// </summary>
		public virtual IPillboxJustificationEditorViewModel PillboxJustificationEditor
		{
			get
			{
                if (_currentEditorViewModel != null)
                {
                    return _currentEditorViewModel;
                }

                _currentEditorViewModel = this.EditorViewModel;
                return _currentEditorViewModel;
			}
		}

		public virtual PlacementMode Placement
		{
			get { return PlacementMode.Left; }
		}

        #endregion

        #region Command Properties

        public DelegateCommand CreateItem
		{
			get { return _createPillboxJustification; }
		}

		/// <summary>
		/// Calling <see cref="DelegateCommand.RaiseCanExecuteChanged"/>
		/// will raise the <see cref="DelegateCommandBase.CanExecuteChanged"/> of
		/// this ICommand.
		/// </summary>
		public DelegateCommand DeleteItemCommand
		{
			get { return _deletePillboxJustification; }
		}

		/// <summary>
		/// The method was bind from a DataTemplate of the GridView. It's bind for each "Update" button of the DataColumn
		/// that link the DataTemplate.
		/// </summary>
		public DelegateCommand<PillboxJustificationGridViewItemModel> UpdateItemCommand
		{
			get { return _updatePillboxJustification; }
		}

		/// <summary>
		/// The method was bind from a DataTemplate of the GridView. It's bind for each "Copy" button of the DataColumn
		/// that link the DataTemplate.
		/// </summary>
		public DelegateCommand CopyItemCommand
		{
			get { return _copyPillboxJustification; }
		}

		#endregion

		#region Command Method

		/// <summary>
        /// Notify the view model that a new PillboxJustification will be created.
        /// </summary>
        protected virtual void DoCreateDataContractCommand()
        {
            // Create, Update and Copy act as toggles: when the editor is already open, the command
            // closes it instead of opening a new one.
            var isEditMode = IsShowEditor;
            if (!isEditMode)
            {
                InitializeDetailView(new PillboxJustificationDataContract(), EditorMode.Add);
            }
            else
            {
                IsShowEditor = false;
            }
        }

        /// <summary>
        /// Notify the view model that the current PillboxJustification will be deleted.
        /// </summary>
        protected virtual void DoDeleteDataContractCommand()
		{
			// Rows still marked Added are removed outright through the base class; other rows stay
			// in the binding, flagged ToBeDeleted with a UTC deletion time, so they are hidden by
			// the filter.
			if (!(CurrentItem is PillboxJustificationGridViewItemModel pillboxJustificationGridViewItemModel)) return;

			/* Patient should have both active and inactive PILLBOX justifications on record */
			if (pillboxJustificationGridViewItemModel.SynchroStatus == ConsentSyncStatus.Added)
			{
				base.DeleteItem(pillboxJustificationGridViewItemModel);
			}
			else
			{
				// This call resolves to the override below, which only marks the row dirty and
				// never removes it from Binding.
				DeleteItem(pillboxJustificationGridViewItemModel);

				pillboxJustificationGridViewItemModel.SynchroStatus = ConsentSyncStatus.Deleted;
				pillboxJustificationGridViewItemModel.Binding.Deleted = DateTime.UtcNow;
			}

			RaisePropertyChanged(() => ItemCollection);
			CreateItem.RaiseCanExecuteChanged();

			RefreshPatientHeader();
			RaisePropertyChanged(() => HasPillboxJustifications);
		}

		/// <summary>
		/// Update gridview items collection when PillboxJustification was deleted
		/// </summary>
		protected override void DeleteItem(IPillboxJustificationGridViewItemModel pillboxJustificationGridViewModel)
		{
			// Rows not in Binding, or dirty-row tracking being off, leave the row untouched.
			if (Binding.Contains(pillboxJustificationGridViewModel) && ManageDirtyRow)
			{
				((IGridViewItemModel)pillboxJustificationGridViewModel).SetDirtyRow();
			}
		}

		/// <summary>
		/// This method perform an evaluation that check if the command can be executed.
		/// </summary>
		private bool DoDeleteDataContractCommandCanExecute()
		{
			return CurrentItem != null;
		}


		/// <summary>
		/// Notify the view model that the current PillboxJustification will be updated.
		/// </summary>
		protected virtual void DoUpdateDataContractCommand(PillboxJustificationGridViewItemModel pillboxJustificationGridViewItemModel)
		{
			var isEditMode = IsShowEditor;
			if (!isEditMode)
			{
				/* Documents generated from old justification data */
				InitializeDetailView(pillboxJustificationGridViewItemModel.Binding.Clone() as PillboxJustificationDataContract, EditorMode.Update);
			}
			else
			{
				IsShowEditor = false;
			}

			this.CreateItem.RaiseCanExecuteChanged();
			RaisePropertyChanged(() => HasPillboxJustifications);
		}

		/// <summary>
		/// This method perform an evaluation that check if the command can be executed.
		/// </summary>
		private bool CanCopy()
		{
			if (CurrentItem == null) return false;

			// Copy is allowed for an active item; an inactive item can be copied only when no
			// justification at all is active. Unlike CanCreate, this check includes entries marked
			// ToBeDeleted.
			var pillboxJustification = GetDataContract(CurrentItem);

			if (pillboxJustification != null)
			{
				if (pillboxJustification.Status != PatientConsentStatus.Active)
				{
					if (PillboxJustificationBinding != null)
						return
							PillboxJustificationBinding.All(
							pj =>
							pj.Status !=
							PatientConsentStatus.Active);

					return false;
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Notify the viewmodel that the current pillboxJustification will be copied.
		/// </summary>
		protected virtual void DoCopyDataContractCommand()
		{
			var isEditMode = IsShowEditor;

			if (!isEditMode)
			{
				// Unlike Update, the data contract is handed to the editor without cloning.
				InitializeDetailView(GetDataContract(CurrentItem), EditorMode.Copy);
			}
			else
			{
				IsShowEditor = false;
			}

			CreateItem.RaiseCanExecuteChanged();
			RaisePropertyChanged(() => HasPillboxJustifications);
		}

		/// <summary>
		/// Cancel all changes of PillboxJustification.
		/// </summary>
		public void DoCancel()
		{
            this.IsShowEditor = false;
        }

		/// <summary>
		/// Update datacontext and view after edition completed
		/// </summary>
		/// <param name="mode"></param>
		/// <param name="pillboxJustificationModified">New PillboxJustification</param>
		/// <param name="pillboxJustificationOriginal">Original Pillbox justification</param>
		public void DoSave(EditorMode mode, PillboxJustificationDataContract pillboxJustificationModified, PillboxJustificationDataContract pillboxJustificationOriginal)
		{
			IsShowEditor = false;

			switch (mode)
			{
				case EditorMode.Add:
					AddItem(pillboxJustificationModified);
					break;
				case EditorMode.Update:
					UpdateItem(pillboxJustificationModified);
					break;
				// A copy adds the new entry and also writes back the original, so changes the
				// editor made to the source entry are kept as well.
				case EditorMode.Copy:
					AddItem(pillboxJustificationModified);
					UpdateItem(pillboxJustificationOriginal);
					break;
			}

            // The view is refreshed before the property notifications so that bound controls
            // re-read the updated rows.
            RefreshViewWithBinding();
			RaisePropertyChanged(() => ItemCollection);
			CreateItem.RaiseCanExecuteChanged();

			RefreshPatientHeader();
			RaisePropertyChanged(() => HasPillboxJustifications);
		}

		/// <summary>
		/// Gets and sets the current pillboxJustification.
		/// </summary>
		public override IPillboxJustificationGridViewItemModel CurrentItem
		{
			get
			{
				return base.CurrentItem;
			}
			set
			{
				base.CurrentItem = value;

				// Delete and Copy depend on the current item, so they must be re-queried on every
				// selection change.
				DeleteItemCommand.RaiseCanExecuteChanged();
				CopyItemCommand.RaiseCanExecuteChanged();
			}
		}

		public void RefreshPatientHeader()
		{
			// Skipped while loading, so the header is not refreshed part-way through
			// SetCurrentPillboxJustification.
			if (PatientComposite != null && !Loading)
			{
				PatientComposite.RefreshPatientHeader();
			}
		}

		#endregion

		#region IPatientDetailCompositeChildViewModel

		public IPatientDetailCompositeViewModel PatientComposite { get; set; }

		#endregion

		#region INavigationService

		protected override bool IsNavigationTarget(ViewModelService.Navigation.NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
		{
			return true;
		}

		protected override ViewModelService.Navigation.NavigationResult OnNavigatedTo(ViewModelService.Navigation.NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
		{
			// Navigation to this view model always throws; it is meant to be driven through
			// SetCurrentPillboxJustification instead.
			throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
		}

		#endregion

		#region IPillboxJustificationGridViewModel

		public void DoAddPillboxJustification()
		{
			DoCreateDataContractCommand();
		}

		#endregion

		#region IPillboxJustificationDetailCompositeChildViewModel

		

		public void SetCurrentPillboxJustification(PatientDataContract patient)
		{
			// Deactivating and setting Loading first suppresses header refreshes while the
			// collection is swapped; both flags are restored at the end.
			this.Active = false;
			this.Loading = true;

			ClearDirtyFlags();

			this.SetPatient(patient);

			PillboxJustificationDataContract[] pillboxJustifications = null;
			if (patient != null && patient.PillboxJustificationCollection != null)
			{
				// Pre-sorted by status then StartDate descending; the view later sorts by
				// JustificationDate, so the on-screen order may differ.
				pillboxJustifications =
				 patient.PillboxJustificationCollection.OrderBy(p => p.Status).ThenByDescending(p => p.StartDate).ToArray();
			}
			// A null patient or a null collection assigns null, which makes
			// HasPillboxJustifications false.
			base.AssignCollection(pillboxJustifications);

			RaisePropertyChanged(() => HasPillboxJustifications);
			CreateItem.RaiseCanExecuteChanged();
            IsShowEditor = false;

            this.Active = true;
			this.Loading = false;
		}

		public void AssignDataContext(ref PillboxJustificationDataContract[] dataContract)
		{
			dataContract = PillboxJustificationBinding;
		}
		#endregion

		#region ILanguaguageAware Implementation

		public override void OnLanguageChange(System.Globalization.CultureInfo culture)
		{
			base.OnLanguageChange(culture);

			RaisePropertyChanged(() => ItemCollection);
		}

		#endregion

		#region Private Function

		public void SetPatient(PatientDataContract patient)
		{
			_patient = patient;
			RaisePropertyChanged(() => IsNewOnePatient);
		}

		public bool IsNewOnePatient
		{
			// A patient that has not been saved yet carries an empty UniqueId.
			get { return _patient == null || _patient.UniqueId == Guid.Empty; }
		}
		#endregion
	}
}
