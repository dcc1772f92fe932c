/*
 * Presents the active detail entries of one note as a grid of row models and lets the user add,
 * delete and save entries through three delegate commands. SetCurrentNote loads a note and fills
 * the Binding rows, and ItemCollection exposes those rows to the view. CurrentItem, NewNoteDetail
 * and the permission flags raise change notifications and re-evaluate the commands whenever they
 * change. IsPrivateAvailable, IsOnlyPrivate and CanModify combine with the selected row's
 * importance and type to decide what may be edited. Dirty checks and saves go to each row's view
 * as Refresh navigation requests carrying a GetIsDirty or DoSave parameter.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Data;
using System.Windows.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Extension;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Defines the ViewModel for Note Grids
    /// </summary>
    public class NoteGridViewModel : GridViewModelNoEditor<INoteGridViewItemModel, NoteDetailDataContract>, INoteGridViewModel
    {
        #region Fields

        /// <summary>
        /// Built lazily over Binding on first access and reused after that.
        /// </summary>
        private ListCollectionView _itemCollection;

        private bool _isPrivateAvailable;
        private bool _isPrivate;
        private bool _isOnlyPrivate;
        private bool _isBtnNoteVisible;

        private string _newNoteDetail;

        private bool _canModify;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NoteGridViewModel"/> class.
        /// </summary>
        public NoteGridViewModel()
            : base(typeof(NoteGridViewModel).Name)
        {
            // AddNoteCommand depends only on NewNoteDetail, so the NewNoteDetail setter is what
            // re-evaluates it.
            AddNoteCommand = new DelegateCommand(DoAddNote, CanDoAddNote);
            DeleteNoteCommand = new DelegateCommand<INoteGridViewItemModel>(DoDeleteNote, CanDoDeleteNote);
            SaveNoteCommand = new DelegateCommand<INoteGridViewItemModel>(DoUpdateNote, CanDoSaveNote);
            // Assigns the field rather than the property, because the property setter would set
            // IsPrivate to the opposite value (true here).
            _isPrivateAvailable = false;
            IsPrivate = false;
            _canModify = true;
        }

        #endregion Constructors

        #region Properties

        public IParentNoteGridViewModel ParentNoteGridViewModel { get; set; }

        public override INoteGridViewItemModel CurrentItem
        {
            get
            {
                return base.CurrentItem;
            }
            set
            {
                // EnableModification and both row commands depend on CurrentDetail, which is
                // derived from the selected item, so they must be re-evaluated on every selection
                // change.
                base.CurrentItem = value;
                RaisePropertyChanged(() => EnableModification);
                SaveNoteCommand.RaiseCanExecuteChanged();
                DeleteNoteCommand.RaiseCanExecuteChanged();
            }
        }

        public NoteDetailDataContract CurrentDetail
        {
            get
            {
                // Recomputed through GetDataContract on each read; it is null when nothing is
                // selected.
                return CurrentItem == null ? null : GetDataContract(CurrentItem);
            }
        }

        public static NoteDetailDataContract CreateNoteDetailDataContract(Infrastructure.DataContract.IUserContext userContext, string text, NoteType type, TypeState status, bool isPrivate)
        {
            // Creation and modification times come from two separate reads of
            // DateTimeContext.UtcNow. Importance is Private only when isPrivate is true and Normal
            // otherwise.
            return new NoteDetailDataContract()
            {
                CreationDate = DateTimeContext.UtcNow,
                ModificationDate = DateTimeContext.UtcNow,
                Status = status,
                Type = type,
                Text = text,
                CreatorUserIdentifier = new UserIdentifierDataContract
                {
                    UniqueId = userContext.UserUid,
                    UserName = userContext.FullName
                },
                Importance = (isPrivate ? Importance.Private : Importance.Normal)
            };
        }

        public NoteDataContract Note { get; private set; }

        public bool IsLastUpdateVisible
        { 
            get 
            {  
                // The last-update line is hidden when the current user's province is Quebec.
                return ViewModelFactory.UserContextManager.Current.Province != Infrastructure.DataContract.Enum.EnumCanadaProvince.Quebec;
            } 
        }

        public virtual ListCollectionView ItemCollection
        {
            get
            {
                if (_itemCollection == null)
                {
                    _itemCollection = new ListCollectionView(Binding);
                }

                // Remove sorting
                _itemCollection.SortDescriptions.Clear();
                // Sort descriptions are cleared on every read so rows keep Binding order, which
                // keeps a note added by DoAddNote at index 0 on top.
                return _itemCollection;
            }
        }

        public virtual bool EnableModification
        {
            get
            {
                // For example, with CanModify and IsPrivateAvailable both true, a saved Normal
                // detail gives false, a Private detail or a new one with an empty UniqueId gives
                // true, and an External detail is never editable.
                return CanModify && !CurrentDetailIsExternal && (!IsPrivateAvailable || CurrentDetailIsPrivate || CurrentDetailIsNewOne);
            }
        }

        public virtual bool EnableCreation
        {
            get
            {
                return !IsPrivateAvailable || CanModify;
            }
        }

        public virtual bool IsPrivateAvailable
        {
            get { return _isPrivateAvailable; }
            set
            {
                _isPrivateAvailable = value;
                // Turning private mode on clears the private checkbox, and turning it off sets it,
                // so IsPrivate must be raised by its own setter.
                IsPrivate = !_isPrivateAvailable;
                RaisePropertyChanged(() => EnableCreation);
                RaisePropertyChanged(() => EnableModification);
                RaisePropertyChanged(() => IsPrivateAvailable);
            }
        }

        public bool IsPrivate
        {
            // IsOnlyPrivate forces this to read true whatever was stored, which is why the
            // IsOnlyPrivate setter also raises IsPrivate.
            get { return _isOnlyPrivate || _isPrivate; }
            set
            {
                _isPrivate = value;
                RaisePropertyChanged(() => IsPrivate);
            }
        }

        public bool IsNewOne { get; set; }

        public bool IsOnlyPrivate
        {
            get { return _isOnlyPrivate; }
            set
            {
                _isOnlyPrivate = value;
                RaisePropertyChanged(() => IsPrivate);
                RaisePropertyChanged(() => IsOnlyPrivate);
                RaisePropertyChanged(() => IsPrivateCheckboxEnabled);
            }
        }

        public bool IsPrivateCheckboxEnabled
        {
            get { return !_isOnlyPrivate && CanModify; }
        }

        public bool IsBtnNoteVisible
        {
            get { return _isBtnNoteVisible; }
            set
            {
                _isBtnNoteVisible = value;
                RaisePropertyChanged(() => IsBtnNoteVisible);
            }
        }

        public string Subject
        {
            get
            {
                return Note != null && Note.Subject != null ? Note.Subject.Name : string.Empty;
            }
        }

        public string LastUpdate
        {
            get
            {
                // Produces the user name followed by the local short date, or an empty string when
                // there is no note, its modification date is unset (MinValue), or it has no
                // details.
                return Note != null && !Note.ModificationDate.Equals(DateTime.MinValue) && Note.NoteDetails != null && Note.NoteDetails.Any() ? string.Format("{0} {1:d}", Username, Note.ModificationDate.ToLocalTime()) : string.Empty;
            }
        }

        public DateTime? ModificationDate
        {
            get
            {
                return Note != null ? (DateTime?)Note.ModificationDate.ToLocalTime() : null;
            }
        }

        public string Username
        {
            get
            {
                if (Note == null || Note.NoteDetails == null || !Note.NoteDetails.Any())
                {
                    return ViewModelFactory.UserContextManager.Current.FullName;
                }

                // Picks the detail with the latest ModificationDate and, on a tie, the first such
                // detail in list order.
                var lastModification = Note.NoteDetails.FirstOrDefault(note => note.ModificationDate == Note.NoteDetails.Max(max => max.ModificationDate));
                return lastModification == null ? ViewModelFactory.UserContextManager.Current.FullName :
                                                  lastModification.CreatorUserIdentifier.UserName;
            }
        }

        public string NewNoteDetail
        {
            get { return _newNoteDetail; }
            set
            {
                _newNoteDetail = value;
                RaisePropertyChanged(() => NewNoteDetail);
                // Adding is enabled only by non-empty text, so each text change must re-evaluate
                // AddNoteCommand.
                AddNoteCommand.RaiseCanExecuteChanged();

                // Propagate the change to the parent model
                if (ParentNoteGridViewModel != null)
                {
                    ParentNoteGridViewModel.NewNoteDetailChanged();
                }
            }
        }

        public bool CanModify
        {
            get
            {
                return _canModify;
            }
            set
            {
                _canModify = value;
                RaisePropertyChanged(() => CanModify);
                RaisePropertyChanged(() => EnableCreation);
                RaisePropertyChanged(() => EnableModification);
                RaisePropertyChanged(() => IsPrivateCheckboxEnabled);
            }
        }

        protected bool CurrentDetailIsNewOne
        {
            get
            {
                // A detail with an empty UniqueId is treated as newly added and not yet saved.
                return CurrentDetail != null && CurrentDetail.UniqueId == Guid.Empty;
            }
        }

        protected bool CurrentDetailIsPrivate
        {
            get
            {
                return CurrentDetail != null && CurrentDetail.Importance == Importance.Private;
            }
        }

        protected bool CurrentDetailIsExternal
        {
            get
            {
                return CurrentDetail != null && CurrentDetail.Type == NoteType.External;
            }
        }

        #endregion Properties

        #region Command properties

        public DelegateCommand AddNoteCommand { get; private set; }

        public DelegateCommand<INoteGridViewItemModel> DeleteNoteCommand { get; private set; }

        public DelegateCommand<INoteGridViewItemModel> SaveNoteCommand { get; private set; }

        #endregion Command properties

        #region Command methods

        private bool CanDoAddNote()
        {
            // Any non-empty text is enough, including text made only of whitespace.
            return !string.IsNullOrEmpty(NewNoteDetail);
        }

        public bool CanDoDeleteNote(INoteGridViewItemModel noteGridViewItemModel)
        {
            // Ignores its argument and checks the selected detail. Without private mode any detail
            // may be deleted; with it, external details may not.
            return CanModify && (!IsPrivateAvailable || !CurrentDetailIsExternal);
        }

        public bool CanDoSaveNote(INoteGridViewItemModel noteGridViewItemModel)
        {
            return EnableModification;
        }

        public virtual void DoAddNote()
        {
            // Repeats the guard so a direct call with empty text does nothing.
            if (!CanDoAddNote()) return;

            // The private flag is honored only in private mode; otherwise the new detail is
            // Normal.
            var isPrivateAvailable = IsPrivateAvailable ? IsPrivate : false;
            var blankNoteDetails = CreateNoteDetailDataContract(ViewModelFactory.UserContextManager.Current, NewNoteDetail, NoteType.Normal, TypeState.Active, isPrivateAvailable);

            InsertItem(0, blankNoteDetails);

            // Selecting the new row re-evaluates the edit and delete rules for it, and clearing
            // the text afterwards disables AddNoteCommand and notifies the parent.
            CurrentItem = Binding[0];

            NewNoteDetail = string.Empty;
            IsPrivate = false;

            RaisePropertyChanged(() => Binding);
        }

        protected override INoteGridViewItemModel CreateDataModel(NoteDetailDataContract dataContract)
        {
            INoteGridViewItemModel dataModel = base.CreateDataModel(dataContract);
            // Each row model receives this grid's ViewState when it is created.
            dataModel.ViewState = ViewState;
            return dataModel;
        }

        private void DoDeleteNote(INoteGridViewItemModel item)
        {
            // Deletes the selected row, not the command argument.
            DeleteItem(CurrentItem);
        }

        public void SaveModifiedNote()
        {
            // Asks each row's view whether it is dirty. The answer is the Context of the
            // navigation result, cast to bool. Dirty rows are updated and then sent a further
            // DoSave request.
            foreach (var note in Binding.Where(note => (bool)RequestNavigate(note, NavigationRequestType.Refresh, new ViewParameterCollection { { "GetIsDirty", null } }).Context))
            {
                DoUpdateNote(note);
                RequestNavigate(note, NavigationRequestType.Refresh, new ViewParameterCollection { { "DoSave", null } });
            }
        }

        private void DoUpdateNote(INoteGridViewItemModel item)
        {
            // Selects the row, asks its view to save, and only then reads the row's data contract
            // for UpdateItem.
            CurrentItem = item;
            RequestNavigate(item, NavigationRequestType.Refresh, new ViewParameterCollection { { "DoSave", null } });
            UpdateItem(GetDataContract(item));
        }

        public void SetFirstNoteInferred()
        {
            // For example, if the earliest-created detail is private and the second is normal, the
            // second detail gets Inferred set. Nothing is flagged when all details are private.
            var firstNote = Binding.Select(GetDataContract).OrderBy(n => n.CreationDate).FirstOrDefault(n => n.Importance != Importance.Private);

            if (firstNote != null)
            {
                firstNote.Inferred = true;
            }
        }

        #endregion Command methods

        protected override void InsertItem(int position, NoteDetailDataContract dataContract, bool validateManageDirtyRow = true)
        {
            var dataModel = CreateDataModel(dataContract);

            // The insert runs through the UI dispatcher because Binding is bound to the view. The
            // validateManageDirtyRow argument is not used.
            MainDispatcher.RunInUiThread(() => Binding.Insert(position, dataModel));

            RaisePropertyChanged(() => Binding);
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Accepts every navigation request.
            return true;
        }

        public void SetCurrentNote(NoteDataContract note)
        {
            // While the note is swapped, the grid is marked inactive and loading. Dirty flags are
            // cleared both before and after the note is replaced.
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            NewNoteDetail = string.Empty;
            Note = note;

            ClearDirtyFlags();

            if (note != null)
            {
                // Only Active details are shown. A note without a detail list passes null to
                // AssignCollection.
                NoteDetailDataContract[] notes = note.NoteDetails != null ? note.NoteDetails.Where(n => n.Status == TypeState.Active).ToArray() : null;
                AssignCollection(notes);
            }
            else
            {
                Binding.Clear();
            }

            // An empty property name announces that every property changed, which refreshes
            // Subject, LastUpdate, Username and the Enable flags together.
            RaisePropertyChanged(string.Empty);

            Active = true;
            Loading = false;
        }

        public bool CanSave()
        {
            var isDirty = Binding.Where(note => (bool)RequestNavigate(note, NavigationRequestType.Refresh, new ViewParameterCollection { { "GetIsDirty", null } }).Context);

            // Pending text short-circuits the check, so rows are queried only when the text is
            // empty, and Any stops at the first dirty row.
            return AddNoteCommand.CanExecute() || isDirty.Any();
        }

        public void RefreshDataModel(NoteDataContract note)
        {
            // Unlike SetCurrentNote, this leaves Note, the flags and the input text untouched, and
            // a null note leaves the rows as they are.
            if (note != null)
            {
                NoteDetailDataContract[] notes = note.NoteDetails != null ? note.NoteDetails.Where(n => n.Status == TypeState.Active).ToArray() : null;
                AssignCollection(notes);
            }
        }


        public void ClearDataModel()
        {
            Binding.Clear();
        }

        #region Obsolete methods

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Any navigation to this view model throws instead of being handled.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        public void AssignDataContext(ref NoteDetailDataContract[] dataContract)
        {
            // With no rows, the caller's array is replaced by an empty one.
            if (Binding == null || !Binding.Any())
            {
                dataContract = new NoteDetailDataContract[] { };
                return;
            }

            // Otherwise the array gets one data contract per row, in Binding order.
            var noteGridViewModels =
                Binding.
                    Select(noteDetailModel => new { noteDetailModel, rowDataContract = GetDataContract(noteDetailModel) } ).
                        Select(n => n.rowDataContract).ToList();

            dataContract = noteGridViewModels.ToArray();
        }

        #endregion Obsolete methods
    }
}
