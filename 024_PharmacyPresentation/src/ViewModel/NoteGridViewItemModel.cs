/*
 * Wraps a note data contract as an editable grid row. Setting Binding copies the contract's text
 * into Note, and edits to Note go through the dirty-flag handling. DoUpdate writes the text back
 * with a UTC modification time and, when none is set, fills in a creator from the current user
 * context. The date, user, external/private flags and tooltip strings read straight from the bound
 * contract. Navigate requests load a NoteDetailDataContract through SetCurrentNotDetail, and
 * Refresh requests use parameter keys to refresh, mark dirty, report dirtiness or save.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Infrastructure.Common;
using Infrastructure.Common.Collection;
using Infrastructure.DataContract;
using Infrastructure.WPF.ViewModelService.Event;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel
{
    public class NoteGridViewItemModel : GridViewItemModel<NoteDetailDataContract>, INoteGridViewItemModel
    {

        #region Members

        /// <summary>
        /// Editable copy of the note text; the bound contract only receives it when DoUpdate runs.
        /// </summary>
        private string _note;
        private readonly ICommand _updateCommand;
        #endregion

        #region Constructor
        public NoteGridViewItemModel()
            : base(typeof(NoteGridViewItemModel).Name)
        {
            _updateCommand
                = new DelegateCommand(DoUpdate);
        }

        #endregion

        #region Properties

        public string Note
        {
            get
            {
                return _note;
            }
            set
            {
                _note = value;
                // Runs on every assignment, including the one made by the Binding setter, which is
                // why that setter clears the dirty flags right after assigning Note.
                SetDirtyRow();
                RaisePropertyChanged(() => Note);
            }
        }

        public DateTime Date
        {
            get { return Binding.CreationDate.ToLocalTime(); }
        }

        public string Username
        {
            get { return Binding.CreatorUserIdentifier.UserName; }
        }

        public bool IsExternal
        {
            get
            {
                return Binding.Type == NoteType.External;
            }
        }

        public bool IsPrivate
        {
            get
            {
                return Binding.Importance == Importance.Private;
            }
        }

        /// <summary>
        /// Property in charge to create the Creator content to highlight in the tool tip
        /// </summary>
        public string CreatorValue
        {
            get
            {
                return
                    string.Format(Resources.NoteGridViewItemModel.CreatedBy,
                                  Binding.CreatorUserIdentifier.UserName,
                                  Binding.CreationDate.ToLocalTime().ToString("g"));
            }
        }

        /// <summary>
        /// Property in charge to create the Last Update content to highlight in the tool tip
        /// </summary>
        public string LastUpdateValue
        {
            get
            {
                // The update line appears only when a last-update user with a non-empty name
                // exists and the dates differ; a note whose ModificationDate still equals its
                // CreationDate yields null, so the tooltip shows no update text.
                if (Binding.LastUpdateUserIdentifier != null &&
                    !String.IsNullOrEmpty(Binding.LastUpdateUserIdentifier.UserName) &&
                    !Binding.CreationDate.Equals(Binding.ModificationDate))
                {
                    return
                        string.Format(Resources.NoteGridViewItemModel.UpdatedBy,
                                      Binding.LastUpdateUserIdentifier.UserName,
                                      Binding.ModificationDate.ToLocalTime().ToString("g"));
                }
                return null;
            }
        }

        public override NoteDetailDataContract Binding
        {
            get
            {
                return base.Binding;
            }
            set
            {
                base.Binding = value;
                // A null contract leaves Note null rather than keeping the previous row's text.
                Note = value != null ? value.Text : null;
                // Undoes the dirty marking caused by the Note assignment above, so a freshly
                // loaded note does not count as edited.
                ClearDirtyFlags();
                // RefreshDataModel raises the change for Note; Date, Username, IsExternal, IsPrivate
                // and the tooltip values read the binding directly and are raised here as well.
                RefreshDataModel();
                // The raises are guarded because these getters dereference Binding.
                if (value != null)
                {
                    RaisePropertyChanged(() => Date);
                    RaisePropertyChanged(() => Username);
                    RaisePropertyChanged(() => IsExternal);
                    RaisePropertyChanged(() => IsPrivate);
                    RaisePropertyChanged(() => CreatorValue);
                    RaisePropertyChanged(() => LastUpdateValue);
                }
            }
        }
        #endregion

        #region Helper

        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => Note);
        }

        public override void SetDirtyRow()
        {
            // Records Note as the dirty property through the base class, then raises its change so
            // bindings refresh.
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Note));
            RaisePropertyChanged(() => Note);
        }

        #endregion

        #region Commands
        public ICommand UpdateNote
        {
            get
            {
                return _updateCommand;
            }
        }
        private void DoUpdate()
        {
            // Stores the edited text; the timestamp is kept in UTC, while the display properties
            // convert it to local time.
            Binding.Text = Note;
            Binding.ModificationDate = DateTimeContext.UtcNow;

            // Only a note without a creator gets the current user as creator; existing creators
            // are left unchanged.
            if (Binding.CreatorUserIdentifier == null)
            {
                Binding.CreatorUserIdentifier = new UserIdentifierDataContract
                {
                    UniqueId = ((IUserContextBase)ViewModelFactory.UserContextManager.Current).UserUid,
                    UserName = ((IUserContextBase)ViewModelFactory.UserContextManager.Current).FullName
                };
            }
        }
        #endregion

        #region NavigationService
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    // Navigate is accepted only when the parameters carry a NoteDetailDataContract
                    // to load.
                    return parameterCollection.Any()
                            && parameterCollection.Contains<NoteDetailDataContract>();

                case NavigationRequestType.Refresh:
                    // Refresh is accepted when any of the four recognised keys is present.
                    return parameterCollection.Any()
                        && (parameterCollection.ContainsKey(RefreshDataModelParameter)
                            || parameterCollection.ContainsKey(SetDirtyRowParameter)
                            || parameterCollection.ContainsKey("DoSave")
                            || parameterCollection.ContainsKey("GetIsDirty"));
                default:
                    return false;
            }
        }
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType,
                                                                            ViewParameterCollection parameterCollection)
        {
            var handled = false;

            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    SetCurrentNotDetail(parameterCollection.Item<NoteDetailDataContract>());
                    // Counts as handled only if the loaded contract was non-null.
                    handled = Binding != null;
                    break;
                case NavigationRequestType.Refresh:
                    // The flag keys must hold true; a key that is present but false leaves the row
                    // untouched.
                    if (parameterCollection.ContainsKey(RefreshDataModelParameter)
                        && (bool)parameterCollection[RefreshDataModelParameter])
                    {
                        RefreshDataModel();
                        handled = true;
                    }

                    if (parameterCollection.ContainsKey(SetDirtyRowParameter)
                        && (bool)parameterCollection[SetDirtyRowParameter])
                    {
                        SetDirtyRow();
                        handled = true;
                    }

                    // Returns at once with IsDirty as the payload. Any refresh or dirty-row step
                    // above has already run, but a DoSave in the same request is skipped.
                    if (parameterCollection.ContainsKey("GetIsDirty"))
                    {
                        return new NavigationResult(true, IsDirty);
                    }

                    if (parameterCollection.ContainsKey("DoSave"))
                    {
                        DoUpdate();
                        handled = true;
                    }
                    break;
            }
            // Reached with handled false when no branch acted, including for request types other
            // than Navigate and Refresh.
            return new NavigationResult(handled, null);
        }
        #endregion

        #region IPersistenceService
        public override void AssignDataContext(ref NoteDetailDataContract dataContract)
        {

            // Hands out the same contract instance the row is bound to, so the text and dates
            // written by DoUpdate are what gets persisted.
            dataContract = Binding;
        }

        #endregion

        #region INoteGridViewItemModel Members
        public void SetCurrentNotDetail(NoteDetailDataContract noteDetailDataContract)
        {
            // The row is inactive and marked loading while the contract is swapped. Dirty flags
            // are cleared here and again inside the Binding setter after Note is assigned.
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            Binding = noteDetailDataContract;

            Active = true;
            Loading = false;
        }

        public override void SetCurrentModel(NoteDetailDataContract model)
        {
            // The base-class entry point for loading a model goes through the same
            // inactive/loading sequence.
            SetCurrentNotDetail(model);
        }
        #endregion
    }
}
