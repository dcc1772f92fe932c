using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Grid of patient authorizations with an inline editor; rows are sorted by end date, newest
    /// first.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<AuthorizationGridViewModel, IAuthorizationGridViewModel>))]
    public class AuthorizationGridViewModel : GridViewModel<IAuthorizationGridViewItemModel, IAuthorizationEditorViewModel, AuthorizationDataContract>, IAuthorizationGridViewModel
    {
        #region Fields
        private ListCollectionView _itemCollection;
        private bool _isShowEditor;
        private bool _isShowNoteEditor;
        private bool _includeInactive;
        private readonly ICommand _showNoteCommand;
        private readonly ICommand _createAuthorization;
        private readonly ICommand _deleteAuthorization;
        private bool _isEditionEnabled = true;
        private IAuthorizationEditorViewModel _editorViewModel;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor passing the object name
        /// </summary>
        public AuthorizationGridViewModel() : base(typeof(AuthorizationGridViewModel).Name)
        {
            _createAuthorization = new DelegateCommand(DoCreateDataContractCommand);
            _deleteAuthorization = new DelegateCommand<IAuthorizationGridViewItemModel>(DoDeleteDataContractCommand);
            _showNoteCommand = new DelegateCommand<IAuthorizationGridViewItemModel>(DoShowNoteCommand);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the authorization data contracts.
        /// </summary>
        /// <value>The authorization data contracts.</value>
        public AuthorizationDataContract[] AuthorizationBinding
        {
            get
            {
                // Rebuilt from the grid rows on every read, so it reflects edits made through the
                // editor, not the array last assigned.
                var result = (from IAuthorizationGridViewItemModel item in Binding select GetDataContract(item)).ToArray();
                return result;
            }
            set
            {
                CurrentAuthorizationDataContractCollection = value;
                // A null array is replaced by an empty one so the grid is cleared instead of
                // failing.
                AssignCollection(CurrentAuthorizationDataContractCollection ?? new AuthorizationDataContract[0], false);
                RaisePropertyChanged(() => Binding);
                RaisePropertyChanged(() => ItemCollection);
            }
        }

        protected bool IsEditionEnabled
        {
            get => _isEditionEnabled;
            set
            {
                _isEditionEnabled = value;
            }
        }
        private void InitializeDetailView(AuthorizationDataContract binding, bool newOne)
        {
            AuthorizationEditor.SetAuthorizationEditorData(newOne, binding);

            IsShowEditor = true;
        }

        #endregion

        protected AuthorizationDataContract[] CurrentAuthorizationDataContractCollection { get; set; }
        /// <summary>
        /// Gets the item collection.
        /// </summary>
        /// <value>The item collection.</value>
        public ListCollectionView ItemCollection
        {
            get
            {
                if (_itemCollection == null)
                {
                    // Created once over Binding; later reassignments change the contents of
                    // Binding, not this view.
                    _itemCollection = new ListCollectionView(Binding);
                    // Authorizations that ended before today are inactive: hidden unless IncludeInactive
                    // is set, as the patient's other grids filter theirs (the filter reads it live).
                    _itemCollection.Filter = item => IncludeInactive
                        || !(item is AuthorizationGridViewItemModel authorization)
                        || authorization.EndDate == null
                        || authorization.EndDate >= DateTime.Today;
                }

                // Cleared before adding so repeated reads do not stack duplicate sort
                // descriptions.
                _itemCollection.SortDescriptions.Clear();
                _itemCollection.SortDescriptions.Add(new SortDescription("EndDate", ListSortDirection.Descending));
                return _itemCollection;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is show detail.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is show detail; otherwise, <c>false</c>.
        /// </value>
        public bool IsShowEditor
        {
            get => _isShowEditor;
            set
            {
                _isShowEditor = value;
                RaisePropertyChanged(() => IsShowEditor);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is show note detail.
        /// </summary>
        public bool IsShowNoteEditor
        {
            get => _isShowNoteEditor;
            set
            {
                _isShowNoteEditor = value;
                RaisePropertyChanged(() => IsShowNoteEditor);
            }
        }
        /// <summary>
        /// Gets or sets the include inactive.
        /// </summary>
        /// <value>The include inactive.</value>
        public virtual bool IncludeInactive
        {
            get => _includeInactive;
            set
            {
                _includeInactive = value;
                RaisePropertyChanged(() => IncludeInactive);
                // Refreshes the collection so bindings re-read the view when inactive items are
                // toggled.
                RaisePropertyChanged(() => ItemCollection);
            }
        }

        /// <summary>
        /// Gets the show note command.
        /// </summary>
        /// <value>The show note command.</value>
        public ICommand ShowNoteCommand
        {
            get { return _showNoteCommand; }
        }

        /// <summary>
        /// Gets the create item command.
        /// </summary>
        /// <value>The create item command.</value>
        public ICommand CreateItem
        {
            get { return _createAuthorization; }
        }

        /// <summary>
        /// Gets the delete item command.
        /// </summary>
        /// <value>The delete item command.</value>
        public ICommand DeleteItemCommand
        {
            get { return _deleteAuthorization; }
        }

        /// <summary>
        /// Acts as a toggle: with the editor open it closes it; otherwise it opens a cloned copy so
        /// cancelling leaves the row unchanged.
        /// </summary>
        private void DoShowNoteCommand(IAuthorizationGridViewItemModel item)
        {
            // set the active item
            CurrentItem = item;

            // Initialize the editor view
            if (!IsShowEditor)
            {
                var authorizationDataContract = GetDataContract(CurrentItem).Clone() as AuthorizationDataContract;

                // initialize the editor view
                InitializeDetailView(authorizationDataContract, false);
            }
            else
            {
                // Hide the editor view
                IsShowEditor = false;
            }
        }

        /// <summary>
        /// Performs the create authorization command.
        /// </summary>
        protected virtual void DoCreateDataContractCommand()
        {
            // Also a toggle; a new record is built only when the editor is closed.
            if (!IsShowEditor)
            {
                var authorizationDataContract = new AuthorizationDataContract
                {
                    PatientId = ViewModelFactory.ApplicationContext.ActivePatient.ToDataContractBase(),
                    DateFrom = DateTime.Now,
                    DateTo = null,
                    Note = null
                };

                authorizationDataContract.Creation = DateTimeContext.UtcNow;
                authorizationDataContract.Modification = DateTimeContext.UtcNow;

                // Creator and modifier are both the current user, since the record is new.
                authorizationDataContract.CreationUserIdentifier = new UserIdentifierDataContract { UniqueId = ViewModelFactory.UserContextManager.Current.UserUid, UserName = ViewModelFactory.UserContextManager.Current.FullName };
                authorizationDataContract.ModificationUserIdentifier = new UserIdentifierDataContract { UniqueId = ViewModelFactory.UserContextManager.Current.UserUid, UserName = ViewModelFactory.UserContextManager.Current.FullName };

                InitializeDetailView(authorizationDataContract, true);
            }
            else
            {
                IsShowEditor = false;
            }
        }

        /// <summary>
        /// Performs the delete authorization command.
        /// </summary>
        protected virtual void DoDeleteDataContractCommand(IAuthorizationGridViewItemModel item)
        {
            CurrentItem = item;

            // Delete the item
            DeleteItem(CurrentItem);
        }

        public bool ConfirmationOnAuthorizationDeletion
        {
            get { return ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.ConfirmationOnDefaultDeletion); }
        }

        #region GridViewModel<...> members ................................



        public override void DoSave(ModalResult<AuthorizationDataContract> modalResult)
        {
            // The editor closes before the grid is updated, for both new and edited records.
            IsShowEditor = false;
            if (modalResult.IsNewOne)
            {
                //insert new one
                Add(modalResult.Data);
            }
            else
            {
                //update existing
                UpdateItem(modalResult.Data);
            }

            RaisePropertyChanged(() => ItemCollection);
        }

        /// <summary>
        /// Performs the cancel command, hide the editor
        /// </summary>
        /// <param name="modalResult"></param>
        public override void DoCancel(ModalResult<AuthorizationDataContract> modalResult)
        {
            IsShowEditor = false;
        }



        #endregion

        /// <summary>
        /// Set the Data from the data container.
        /// If you need to set a special binding
        /// override this method and set the binding.
        /// </summary>
        /// <param name="authorizationData">The authorization data.</param>
        public void SetAuthorizationGridData(AuthorizationDataContract[] authorizationData)
        {
            // Inactive and loading while the collection is replaced, and dirty flags cleared
            // first, so loading data does not count as a user edit.
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            AuthorizationBinding = authorizationData;
            IsShowEditor = false;
            Active = true;
            Loading = false;
        }


        public void AssignDataContext(ref AuthorizationDataContract[] dataContract)
        {
            // Writes the current rows back through the ref parameter, replacing the caller's
            // array.
            dataContract = AuthorizationBinding;
        }
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Re-raised so the grid re-reads the view with the new culture.
            RaisePropertyChanged(() => ItemCollection);
        }

        public virtual IAuthorizationEditorViewModel AuthorizationEditor
        {
            get
            {
                if (_editorViewModel == null)
                {
                    // Created lazily once and linked back to this grid, so the editor can report
                    // save or cancel.
                    _editorViewModel = EditorViewModel;
                    _editorViewModel.ParentViewModel = this;
                }
                return _editorViewModel;
            }
        }
        #region Navigation

        /// <summary>
        /// Gets wether the view model supports navigation..
        /// </summary>
        /// <param name="requestType">Type of the request.</param>
        /// <param name="parameterCollection">The parameter collection.</param>
        /// <returns></returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType,
            ViewParameterCollection parameterCollection)
        {
            // Navigation to this view is no longer supported; both overrides throw.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="requestType">Type of the request.</param>
        /// <param name="parameterCollection">The parameter collection.</param>
        /// <returns></returns>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType,
            ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
        #endregion
    }
}
