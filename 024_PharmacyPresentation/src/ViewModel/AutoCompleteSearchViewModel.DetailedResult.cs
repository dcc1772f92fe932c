/*
 * An auto-complete search box that turns typed or code-set text into searches and tracks whether
 * the user actually picked a result. Typing flows through the SearchString setter into
 * HandleSearchStringChanged, which raises the changing and changed events, clears old results and
 * starts a search once the trimmed text is long enough. SetSearchStringValue writes the text
 * without that path, so it runs a search only when forced. The flags _isSearchStringChanged and
 * the base's _searchChoosed are shared between these paths and OnLostFocus, which adds an "invalid
 * value selected" error when text was typed but no result was chosen.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Infrastructure.DataContract;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Common;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Adds free-text entry, validation and dirty-flag hooks on top of the base search list, paging
    /// and detailed-search handling.
    /// </summary>
    public class AutoCompleteSearchViewModel<TSearchResultDataContract, TDetailedSearchResultDataContract>
        : BaseSearchViewModel<TSearchResultDataContract, TDetailedSearchResultDataContract>,
          IAutoCompleteSearchViewModel<TSearchResultDataContract>
        where TSearchResultDataContract : DataContractBase, new()
        where TDetailedSearchResultDataContract : DataContractBase
    {
        #region Member
        /// <summary>
        /// One-shot permission: a forced SetSearchStringValue searches only while this is true (or
        /// bypassCanSearch is passed), and it is reset to false after that search.
        /// </summary>
        protected bool CanForceSearch;
        private readonly DelegateCommand _launchSearch;
        private string _searchString;
        private const string _searchStringPropertyName = "SearchString";

        private Guid? _searchItemUniqueId;

        private bool _isSearchStringChanged;

        private const char Cedilla = '¸';
        #endregion

        /// <summary>
        /// Minimum trimmed length before typing starts a search; with the default 1, "  " trims to
        /// length 0 and no search is launched.
        /// </summary>
        protected int MinLenghtStartSearch = 1;


        public event EventHandler<SearchStringChangedEventArgs> SearchStringChangingEvent;
        public event EventHandler<SearchStringChangedEventArgs> SearchStringChangedEvent;
        public event EventHandler<DependencyPropertyChangedEventArgs> OnVisibilityChanged;

        #region Constructor
        public AutoCompleteSearchViewModel(string name) : base(name)
        {
            _launchSearch = new DelegateCommand(OnLaunchSearch);
        }
        #endregion

        #region Commands
        public DelegateCommand LaunchSearch
        {
            get { return _launchSearch; }
        }

        /// <summary>
        /// Whitespace-only or null text is ignored; otherwise Search(true) runs with direct set.
        /// </summary>
        private void OnLaunchSearch()
        {
            if (SearchString == null
                || SearchString.Trim() == string.Empty)
            {
                return;
            }
            Search(true);
        }
        #endregion

        #region Properties
        public string ActualTextBoxValue { get; private set; }
        public string SearchString
        {
            get { return _searchString; }
            set
            {
                // ActualTextBoxValue always takes the raw input, even when
                // HandleSearchStringChanged keeps _searchString unchanged because of a trailing
                // accent.
                ActualTextBoxValue = value;
                HandleSearchStringChanged(value);

                // Clearing the text drops the remembered item id, whatever
                // HandleSearchStringChanged decided.
                if (string.IsNullOrEmpty(value))
                {
                    SearchItemUniqueId = null;
                }
            }
        }
        #endregion

        #region Dirty
        /// <summary>
        /// The dirty-flag methods only forward to the base dirty-flag handling.
        /// </summary>
        public void GatherSearchStringDirtyFlag(DirtyFlagsDataContract dirtyFlagsDataContract)
        {
            GatherDirtyFlags(dirtyFlagsDataContract);
        }

        public void RestoreSearchStringDirtyFlag(DirtyFlagsDataContract dirtyFlagsDataContract)
        {
            RestoreDirtyFlags(dirtyFlagsDataContract);
        }

        public bool IsWorkflowContextSensitive { get; set; }

        public void ClearSearchStringDirtyFlag()
        {
            ClearDirtyFlags();
        }
        #endregion

        #region Validation
        private void AddSearchStringValueSelectedError()
        {
            // Adds the message only when the key has no errors yet, so repeated lost-focus calls
            // do not stack duplicates; the errors-changed event is raised either way.
            if (!_errors.ContainsKey(_searchStringPropertyName)
                || !_errors[_searchStringPropertyName].Any())
            {
                AddError(_searchStringPropertyName, ViewModel.Resources.AutoCompleteSearchViewModel.InvalidValueSelected);
            }
            RaiseSearchResultsErrorsChangedEvent();
        }

        private void RemoveSearchStringValueSelectedError()
        {
            if (_errors.ContainsKey(_searchStringPropertyName))
            {
                // Errors for the key are removed only when one of them is the invalid-value
                // message, so an error set through PutSearchStringValueInError with other text
                // stays.
                if (_errors[_searchStringPropertyName].Any(i => i.Equals(ViewModel.Resources.AutoCompleteSearchViewModel.InvalidValueSelected)))
                {
                    RemoveError(_searchStringPropertyName);
                }
            }
            RaiseSearchResultsErrorsChangedEvent();
        }

        /// <summary>
        /// A null or whitespace message clears the SearchString error; any other text is added as
        /// an error.
        /// </summary>
        public void PutSearchStringValueInError(string errorMessage)
        {
            if (string.IsNullOrWhiteSpace(errorMessage))
            {
                RemoveError(_searchStringPropertyName);
            }
            else
            {
                AddError(_searchStringPropertyName, errorMessage);
            }
            RaiseSearchResultsErrorsChangedEvent();
        }
        #endregion

        #region Method

        protected virtual void SearchItemUniqueIdChanged()
        {
        }

        public Guid? SearchItemUniqueId
        {
            get { return _searchItemUniqueId; }
            set
            {
                _searchItemUniqueId = value;
                SearchItemUniqueIdChanged();
            }
        }

        /// <summary>
        /// Allows to set the search field by code instead of by the interface.
        /// </summary>
        public void SetSearchStringValue(string searchStringValue, bool forceSearch = false, bool bypassCanSearch = false, Guid? searchItemUniqueId = null)
        {
            // The id is stored first, so it is updated even when the method returns early below.
            SearchItemUniqueId = searchItemUniqueId;
            // Unforced calls skip work when the trimmed input equals the current text: current
            // "abc" and input " abc " returns here. Null or whitespace input never skips.
            if (!forceSearch
                && !string.IsNullOrWhiteSpace(searchStringValue)
                && _searchString == searchStringValue.Trim())
            {
                return;
            }
            RemoveSearchStringValueSelectedError();
            ClearSearchResults();
            // Without bypassCanSearch, Search runs before the new text is written below; with it,
            // the text is written first so Search sees the new value.
            if (forceSearch && (CanForceSearch || bypassCanSearch))
            {
                if (bypassCanSearch)
                {
                    SetSearchStringValueInternal(searchStringValue);
                }
                Search();
                CanForceSearch = false;
            }

            ActualTextBoxValue = searchStringValue;
            // Writes the text through the internal setter, so no changing/changed events fire and
            // no automatic search starts.
            SetSearchStringValueInternal(searchStringValue);
            // A non-empty id counts as a chosen result, so OnLostFocus will not flag the text as
            // invalid.
            if (SearchItemUniqueId != null)
            {
                if (SearchItemUniqueId.Value != Guid.Empty)
                {
                    _searchChoosed = true;
                }
            }
        }

        private void HandleSearchStringChanged(string newValue)
        {
            if (newValue == _searchString)
                return;

            // Text ending in a spacing accent mark (^, ¨, ¸, `, ´) is not committed and starts no
            // search, so "caf´" leaves the previous text and results in place.
            if (!string.IsNullOrEmpty(newValue)
                && IsInvalidLastCharacter(newValue[newValue.Length - 1]))
            {
                return;
            }

            _isSearchStringChanged = true;
            _searchChoosed = false;
            RemoveSearchStringValueSelectedError();
            // The changing event fires before _searchString is updated, so handlers still see the
            // old value on the view model.
            var launchSearch = NotifySearchStringChanging(newValue);
            _searchString = newValue;
            ActualTextBoxValue = newValue;
            NotifySearchStringChanged(newValue);
            // forceCancel makes the clear also cancel pending searches even when there are no
            // current results.
            ClearSearchResults(true);
            // The Search call below is skipped when the changing notification returns true, when
            // the text is null, or when the trimmed text is shorter than MinLenghtStartSearch.
            if (launchSearch ||
                _searchString == null
                || ((_searchString.Trim()).Length < MinLenghtStartSearch))
            {
                return;
            }
            Search();
        }

        /// <summary>
        /// With free text allowed nothing is checked; otherwise typed, non-empty text with no
        /// chosen result gets the invalid-value error.
        /// </summary>
        public override void OnLostFocus(bool acceptFreeText)
        {
            if (acceptFreeText)
                return;

            if (_isSearchStringChanged
                && !string.IsNullOrEmpty(ActualTextBoxValue)
                && !_searchChoosed)
            {
                AddSearchStringValueSelectedError();
            }
        }

        private static bool IsInvalidLastCharacter(char characterToValidate)
        {
            switch (characterToValidate)
            {
                case '^':
                    return true;
                case '¨':
                    return true;
                case '¸':
                    return true;
                case '`':
                    return true;
                case '´':
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sets the backing field and raises PropertyChanged so bindings update without running the
        /// setter's change handling.
        /// </summary>
        private void SetSearchStringValueInternal(string searchStringValue)
        {
            _searchString = searchStringValue;
            RaisePropertyChanged(() => SearchString);
        }
        #endregion

        #region Notifiy Change event
        public virtual void NotifyVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (OnVisibilityChanged != null)
                OnVisibilityChanged(sender, e);

        }

        /// <summary>
        /// When a handler sets CanSetDirtyFlag, the SearchString property is marked dirty. Both
        /// branches of this base version return false.
        /// </summary>
        protected virtual bool NotifySearchStringChanging(string newValue)
        {
            if (SearchStringChangingEvent != null)
            {
                var searchStringChangedEventArgs = new SearchStringChangedEventArgs { NewValue = newValue };
                SearchStringChangingEvent(this, searchStringChangedEventArgs);
                if (searchStringChangedEventArgs.CanSetDirtyFlag)
                {
                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => SearchString));
                }
                return false;
            }
            return false;
        }

        protected virtual void NotifySearchStringChanged(string newValue)
        {
            if (SearchStringChangedEvent != null)
            {
                var searchStringChangedEventArgs = new SearchStringChangedEventArgs { NewValue = newValue };
                SearchStringChangedEvent(this, searchStringChangedEventArgs);
            }
        }

        /// <summary>
        /// Runs the action through the application's dispatcher, falling back to the current
        /// thread's dispatcher when there is no Application.
        /// </summary>
        protected void Dispatcher_LaunchInUiThread(Action action)
        {
            Dispatcher dispatcher;
            if (Application.Current != null)
            {
                dispatcher = Application.Current.Dispatcher;
            }
            else
            {
                dispatcher = Dispatcher.CurrentDispatcher;
            }
            dispatcher.LaunchInUiThread(action, DispatcherPriority.Normal);
        }
        #endregion
    }
}
