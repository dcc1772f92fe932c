/*
 * Keeps a patient's care-provider list in the base grid's Binding collection and shows it through
 * a CollectionViewSource grouped by the PrimaryPhysician flag. The same view model drives an
 * inline editor panel. Add and Edit toggle that panel, and when they open it they pass the editor
 * the full list, the entry being edited and whether another entry is already primary physician.
 * DoSave and DoCancel close the panel and reset the editor, and save also adds or updates the
 * entry and refreshes the view. The grouped view is only built after
 * SetPatientDetailCareProviderData has run its creation on the UI thread.
 */
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Linq;
using System.Windows.Data;
using System.Windows.Threading;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.DataContract;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
	[System.ComponentModel.TypeConverter(typeof (ViewModelConverter<PatientDetailCareProviderViewModel, IPatientDetailCareProviderViewModel>))]
	public class PatientDetailCareProviderViewModel : GridViewModel<IPatientDetailCareProviderGridViewItemModel, IPatientDetailCareProviderEditorViewModel, PatientCareProviderDataContract>, IPatientDetailCareProviderViewModel
	{
		#region Fields

		private CollectionViewSource _careProviders;
		private IPatientDetailCareProviderEditorViewModel _careProviderEditorViewModel;

		private bool _isShowDetailCareProvider;
		private bool _isDefaultFieldFocused;

		private readonly DelegateCommand _addCommand;
		private readonly DelegateCommand _deleteCommand;
		private readonly DelegateCommand _editCommand;

		#endregion

		public CollectionViewSource CareProviders
		{
			get { return _careProviders; }
			set
			{
				_careProviders = value;
				RaisePropertyChanged(() => CareProviders);
			}
		}

        /// <summary>
        /// Closes the panel first, then adds a new entry or replaces the existing one. It then
        /// resets the editor and re-raises Binding notifications, so the view re-sorts and a
        /// changed PrimaryPhysician flag moves the row into its new group.
        /// </summary>
        public override void DoSave(ModalResult<PatientCareProviderDataContract> modalResult)
        {
            IsShowDetailCareProvider = false;

            if (modalResult.IsNewOne)
            {
                AddItem(modalResult.Data, true, false);
            }
            else
            {
                UpdateItem(modalResult.Data);
            }

            // Uses the same reset arguments as DoCancel: not new, with no list and no data, so the
            // editor holds no stale contract.
            CareProviderEditorViewModel.SetPatientDetailCareProviderEditorData(false, true, null, null);

            RefreshViewWithBinding();
            RaiseBindingChanged();
        }

        public override void DoCancel(ModalResult<PatientCareProviderDataContract> modalResult)
        {
            IsShowDetailCareProvider = false;

            CareProviderEditorViewModel.SetPatientDetailCareProviderEditorData(false, true, null, null);
        }

        /// <summary>
        /// On first read this is taken from the base EditorViewModel and gets this instance as its
        /// ParentViewModel. Later reads return the cached editor.
        /// </summary>
        public IPatientDetailCareProviderEditorViewModel CareProviderEditorViewModel
		{
			get
			{
				if (_careProviderEditorViewModel != null) return _careProviderEditorViewModel;

				_careProviderEditorViewModel = EditorViewModel;
				_careProviderEditorViewModel.ParentViewModel = this;

				return _careProviderEditorViewModel;
			}
		}

		#region Constructor
		public PatientDetailCareProviderViewModel()
			: base(typeof(PatientDetailCareProviderViewModel).Name)
		{
			_addCommand = new DelegateCommand(DoCreateDataContract);
			_editCommand = new DelegateCommand(DoEditDataContract);
			_deleteCommand = new DelegateCommand(DoDelete, CanDoDelete);

			IsShowDetailCareProvider = false;
		}

		protected override IPatientDetailCareProviderGridViewItemModel CreateDataModel(PatientCareProviderDataContract dataContract)
		{
			var careProvider = new PatientDetailCareProviderGridViewItemModel();
			RegisterDataModel(careProvider, dataContract);
			careProvider.RefreshDataModel();
			return careProvider;
		}
		#endregion

		/// <summary>
		/// DeleteCommand is re-evaluated on each selection change because CanDoDelete depends on
		/// CurrentItem being non-null.
		/// </summary>
		public override IPatientDetailCareProviderGridViewItemModel CurrentItem
		{
			get { return base.CurrentItem; }
			set
			{
				base.CurrentItem = value;
				DeleteCommand.RaiseCanExecuteChanged();
			}
		}

		public bool IsShowDetailCareProvider
		{
			get { return _isShowDetailCareProvider; }
			set
			{
				// The equality guard means repeated assignments of the same value raise no change
				// notification.
				if (_isShowDetailCareProvider == value) return;

				_isShowDetailCareProvider = value;

				RaisePropertyChanged(() => IsShowDetailCareProvider);
			}
		}

		public bool IsDefaultFieldFocused
		{
			get { return _isDefaultFieldFocused; }
			set
			{
				_isDefaultFieldFocused = value;
				RaisePropertyChanged(() => IsDefaultFieldFocused);
			}
		}

		public bool HasNoCareProvider
		{
			// This is computed, so RaiseBindingChanged must raise it by hand. It is true when
			// Binding is null or empty.
			get { return Binding == null || !Binding.Any(); }
		}

		#region Commands
		public DelegateCommand AddCommand
		{
			get { return _addCommand; }
		}

		public DelegateCommand EditCommand
		{
			get { return _editCommand; }
		}

		public DelegateCommand DeleteCommand
		{
			get { return _deleteCommand; }
		}

		/// <summary>
		/// Add works as a toggle. If the panel is open it only closes it and discards any edits.
		/// Otherwise it opens the panel with a blank contract marked as new.
		/// </summary>
		private void DoCreateDataContract()
		{
			if (IsShowDetailCareProvider)
			{
				IsShowDetailCareProvider = false;
			}
			else
			{
				InitializeDetailView(new PatientCareProviderDataContract(), true);
			}
		}

		/// <summary>
		/// Edit uses the same toggle, but opens the panel with the contract behind CurrentItem.
		/// </summary>
		private void DoEditDataContract()
		{
			if (IsShowDetailCareProvider)
			{
				IsShowDetailCareProvider = false;
			}
			else
			{
				InitializeDetailView(GetDataContract(CurrentItem), false);
			}
		}

		/// <summary>
		/// Deleting also closes the editor, whatever row it was showing.
		/// </summary>
		private void DoDelete()
		{
			DeleteItem(CurrentItem);
			RaiseBindingChanged();
			IsShowDetailCareProvider = false;
		}

		private bool CanDoDelete()
		{
			return CurrentItem != null;
		}
		#endregion

		private void InitializeDetailView(PatientCareProviderDataContract binding, bool newOne)
		{
			// The editor gets the new flag, the primary-physician check, a snapshot list of every
			// current contract and the contract to edit. The refresh runs after the panel is
			// shown.
			CareProviderEditorViewModel.SetPatientDetailCareProviderEditorData(newOne, CheckIfPrimaryPhysicianAlreadyExist(binding), Binding.Select(t => GetDataContract(t)).ToList(), binding);

			IsShowDetailCareProvider = true;

			CareProviderEditorViewModel.PatientDetailCareProviderEditorRefresh();
		}

		/// <summary>
		/// Entries with the same HealthProfessionalUniqueId are skipped, so an entry never
		/// conflicts with itself. For example, with A marked primary and B not, editing A gives
		/// false and editing B gives true.
		/// </summary>
		private bool CheckIfPrimaryPhysicianAlreadyExist(PatientCareProviderDataContract patientCareProviderDataContract)
		{
			return Binding.Select(item => new {item = item, dataContract = GetDataContract(item)}).Where(a => a.dataContract.PrimaryPhysician && !a.dataContract.HealthProfessionalUniqueId.Equals(patientCareProviderDataContract.HealthProfessionalUniqueId)).Select(a => a.dataContract).ToList().Any();
		}

		/// <summary>
		/// Active is off and Loading is on while the collection is replaced, and dirty flags are
		/// cleared before the load. Both flags are restored right away, even though the view itself
		/// is built through the dispatcher.
		/// </summary>
		public void SetPatientDetailCareProviderData(PatientCareProviderDataContract[] patientCareProviderDataContract)
		{
			Active = false;

			Loading = true;
			ClearDirtyFlags();
			IsShowDetailCareProvider = false;

			AssignCollection(patientCareProviderDataContract, false);
			InitCollectionView();

			Active = true;
			Loading = false;
		}

		private void InitCollectionView()
		{
			// The view is built through Dispatcher.RunInUiThread at Normal priority. Binding
			// notifications are raised only after CareProviders exists.
			Dispatcher.RunInUiThread(delegate 
			{ 
				DoInitCollectionView();
				RaiseBindingChanged();
			}, DispatcherPriority.Normal);
		}

		private void DoInitCollectionView()
		{
			// A fresh source is created on each load. The group and sort property names are
			// strings looked up on the item models at runtime, so renaming those properties
			// silently breaks grouping or sorting.
			CareProviders = new CollectionViewSource();
			CareProviders.Source = Binding;
			CareProviders.GroupDescriptions.Clear();
			CareProviders.SortDescriptions.Clear();
			CareProviders.GroupDescriptions.Add(new PropertyGroupDescription("PrimaryPhysician"));
			CareProviders.SortDescriptions.Add(new System.ComponentModel.SortDescription("PrimarySortDescription", System.ComponentModel.ListSortDirection.Descending));
		}

		private void RaiseBindingChanged()
		{
            RaisePropertyChanged(() => Binding);
            RaisePropertyChanged(() => CareProviders);
			RaisePropertyChanged(() => HasNoCareProvider);

            // Refresh re-applies grouping and sorting after in-place adds, updates or deletes.
            CareProviders.View.Refresh();
		}

		public bool ConfirmationOnDeletion
		{
			// This is read from application configuration on each access, so it is never cached
			// here.
			get { return ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.ConfirmationOnDefaultDeletion); }
		}

		public void AssignDataContext(ref PatientCareProviderDataContract[] dataContract)
		{
			// The caller's array is replaced through ref. An empty Binding yields an empty array,
			// not null.
			dataContract = Binding.Any() ? Binding.Select(GetDataContract).ToArray() : new PatientCareProviderDataContract[0];
		}

		/// <summary>
		/// This view model is not reached by navigation, and any navigation request throws
		/// RequestNavigateDeprecatedException.
		/// </summary>
		protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
		}

		protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
		}
	}
}
