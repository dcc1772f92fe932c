/*
 * Lists a patient's groups in a grid and edits them in an inline editor that IsShowEditor shows
 * and hides. The add, edit and delete commands fill the editor, or remove the current row. DoSave
 * and DoCancel close the editor and reset its data. DoSave also writes the result into the grid.
 * Saves and deletes refresh the patient header on PatientComposite unless a load is running.
 * SetPatientDetailGroupData loads the rows, and AssignDataContext exports them as an array.
 */
using System.ComponentModel;
using System.Linq;
using Infrastructure.Common.Exception;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<ViewModels.PatientDetailGroupViewModel, IPatientDetailGroupViewModel>))]
    public class PatientDetailGroupViewModel : GridViewModel<IPatientDetailGroupGridViewItemModel, IPatientDetailGroupEditorViewModel, PatientGroupDataContract>, IPatientDetailGroupViewModel
    { 
        #region Constructor

        public PatientDetailGroupViewModel()
            : base(typeof(PatientDetailGroupViewModel).Name)
        {
            // Edit has no can-execute predicate, so it is always enabled. Add and Delete are only
            // re-evaluated when RaiseCanExecuteChanged is called, which is why every state change
            // below raises it.
            this._addCommand = new DelegateCommand(this.DoCreateDataContract, CanCreate);
            this._editCommand = new DelegateCommand(this.DoEditDataContract);
            this._deleteCommand = new DelegateCommand(this.DoDelete, CanDelete);
        }

        #endregion

        #region Properties

        private IPatientDetailGroupEditorViewModel _patientGroupEditorViewModel;
        public IPatientDetailGroupEditorViewModel PatientGroupEditorViewModel
        {
            get
            {
                if (this._patientGroupEditorViewModel != null)
                {
                    return this._patientGroupEditorViewModel;
                }

                // Resolved on first access, so EditorViewModel must be set by then; the editor is
                // also given a reference back to this grid.
                this._patientGroupEditorViewModel = this.EditorViewModel as IPatientDetailGroupEditorViewModel;
                this._patientGroupEditorViewModel.ParentGridViewModel = this;
                return this._patientGroupEditorViewModel;
            }
        }


        private readonly DelegateCommand _addCommand;
        public DelegateCommand AddCommand
        {
            get { return this._addCommand; }
        }

        private readonly DelegateCommand _editCommand;
        public DelegateCommand EditCommand
        {
            get { return this._editCommand; }
        }

        private readonly DelegateCommand _deleteCommand;
        public DelegateCommand DeleteCommand
        {
            get { return this._deleteCommand; }
        }

        private bool _isShowEditor;
        public bool IsShowEditor
        {
            get { return this._isShowEditor; }
            set
            {
                // Skips the notification when the value is unchanged.
                if (this._isShowEditor == value)
                {
                    return;
                }

                this._isShowEditor = value;
                this.RaisePropertyChanged(() => IsShowEditor);
            } 
        }

        /// <summary>
        /// While this is null, CanCreate is false and RefreshPatientHeader does nothing.
        /// </summary>
        public IPatientDetailCompositeViewModel PatientComposite { get; set; }

        #endregion

        #region Save,Cancel,Delete

        public override void DoSave(ModalResult<PatientGroupDataContract> modalResult)
        {
            this.IsShowEditor = false;

            // A new contract is added as a row; an existing one replaces its row's data.
            if (modalResult.IsNewOne)
            {
                // forceRefresh is false here; the header refresh at the end of this method
                // reports the change instead.
                this.AddItem(modalResult.Data, true, false);
            }
            else
            {
                this.UpdateItem(modalResult.Data);
            }

            // Resets the editor to a non-new, empty state so the next add or edit starts from
            // fresh data.
            this.PatientGroupEditorViewModel.SetPatientDetailGroupEditorData(isNewOne: false, patientGroup: null);

            this.RefreshViewWithBinding();

            // Selection moves to the first row, whichever item was just saved.
            this.CurrentItem = this.Binding[0];
            this.RaisePropertyChanged(() => this.CurrentItem);
            this.RaisePropertyChanged(() => this.IsSelectedItem);

            // After an add the grid is no longer empty, so CanCreate now turns Add off.
            this.AddCommand.RaiseCanExecuteChanged();
            this.DeleteCommand.RaiseCanExecuteChanged();

            this.RefreshPatientHeader(); 
        }

        private void RefreshPatientHeader()
        { 
            // Suppressed while Loading is set, so a bulk load does not trigger header refreshes.
            if (this.PatientComposite != null && !this.Loading)
            {
                this.PatientComposite.RefreshPatientHeader(false);    
            }
        }

        public override void DoCancel(ModalResult<PatientGroupDataContract> modalResult)
        {
            this.IsShowEditor = false;
            // Cancel writes nothing to the grid; any edits made in the editor are dropped with the
            // editor's data.
            this.PatientGroupEditorViewModel.SetPatientDetailGroupEditorData(isNewOne: false, patientGroup: null);
        }

        /// <summary>
        /// For outside callers, for example after PatientComposite.CanAdd changes, since the
        /// commands cannot see that change themselves.
        /// </summary>
        public void RefreshCommand()
        {
            this._addCommand.RaiseCanExecuteChanged();
            this._deleteCommand.RaiseCanExecuteChanged();
        }  
        #endregion

        #region private

        private bool CanCreate()
        {
            // Adding is only allowed while the grid is empty: with one group loaded, Any() is true
            // and Add is disabled, which limits additions through the command to one group.
            return this.PatientComposite != null && this.PatientComposite.CanAdd() && (this.Binding == null || !this.Binding.Any());
        }

        private void DoCreateDataContract()
        {
            InitializeDetailView(new PatientGroupDataContract(), newOne: true);
        }

        private void DoEditDataContract()
        {
            var dataContract = this.GetDataContract(this.CurrentItem);
            // The editor gets the Clone() result, not the grid's own contract; the row is only
            // updated when DoSave calls UpdateItem.
            InitializeDetailView(dataContract.Clone() as PatientGroupDataContract, newOne: false);
        }

        private bool CanDelete()
        {
            return this.CurrentItem != null;
        }

        private void DoDelete()
        {
            // Guards a direct call, because CanDelete is only checked through the command.
            if (this.CurrentItem == null)
            {
                return;
            }

            this.DeleteItem(this.CurrentItem);
            // After removal nothing is selected and the editor is hidden; if the grid is now
            // empty, Add becomes available again.
            this.CurrentItem = null;
            this.RaisePropertyChanged(() => this.CurrentItem);
            this.RaisePropertyChanged(() => this.IsSelectedItem); 
            this.IsShowEditor = false;
            this.AddCommand.RaiseCanExecuteChanged();
            this.DeleteCommand.RaiseCanExecuteChanged();

            this.RefreshPatientHeader();
        } 

        private void InitializeDetailView(PatientGroupDataContract binding, bool newOne)
        {
            // The data is given to the editor before it is shown, and the editor refreshes last,
            // against the new data.
            this.PatientGroupEditorViewModel.SetPatientDetailGroupEditorData(newOne, binding);
            this.IsShowEditor = true;
            this.PatientGroupEditorViewModel.RefreshPatientDetailGroupEditor();
        }

        #endregion

        #region Methods

        public void SetPatientDetailGroupData(PatientGroupDataContract[] patientGroup)
        {
            // Active off and Loading on for the whole reload; dirty flags are cleared and any open
            // editor is hidden before the rows are replaced.
            this.Active = false;
            this.Loading = true;
            
            this.ClearDirtyFlags();

            this.IsShowEditor = false;
            
            this.AssignCollection(patientGroup, false);
            // Selects the first loaded group, or nothing when the array is empty.
            this.CurrentItem = this.Binding != null && this.Binding.Any() ? this.Binding[0] : null;
            this.RaisePropertyChanged(() => this.CurrentItem);
            this.RaisePropertyChanged(() => this.IsSelectedItem);
            this.AddCommand.RaiseCanExecuteChanged();
            this.DeleteCommand.RaiseCanExecuteChanged();

            this.Active = true;
            this.Loading = false;
        }

        public void CreatePatientDetailGroup()
        {
            // Calls DoCreateDataContract directly, so CanCreate is not consulted on this path.
            this.DoCreateDataContract();
        }

        #endregion

        #region NavigationAware

        /// <summary>
        /// Throws for every request type; neither hook ever returns.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            //Dummy code --> NavigationService.RequestNavigate should be not used
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            //Dummy code --> NavigationService.RequestNavigate should be not used
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }
        #endregion

        #region IPersistenceService

        public void AssignDataContext(ref PatientGroupDataContract[] dataContract)
        {
            // Maps each row back to its contract through GetDataContract; an empty grid yields an
            // empty array, not null.
            dataContract = this.Binding.Any() ? this.Binding.Select(this.GetDataContract).ToArray() : new PatientGroupDataContract[0];
        }
         
        #endregion

    }
}
