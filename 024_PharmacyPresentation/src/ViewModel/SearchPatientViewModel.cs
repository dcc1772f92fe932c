/*
 * Holds the shared state and commands behind a "search for a patient, then confirm or cancel"
 * dialog, leaving the title, OK text, OK action, validation and closing to derived classes. The
 * autocomplete search box view model is created lazily, and its two events are wired on that first
 * access. Choosing a result sets PatientSearchResult and then runs ValidatePatient. Typing in the
 * box clears the selection. Every change to the selection or to ErrorMessage re-evaluates whether
 * OK is enabled. Cancel, and the application going inactive, raise the closing event and then
 * reset the selection, the search text and the error.
 */
using System;
using System.Globalization;
using Microsoft.Practices.Prism.Commands;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.Common;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.ViewModel
{
    public abstract class SearchPatientViewModel : CompositeViewModel, ISearchPatientViewModel
    {
        private readonly Lazy<IPatientSearchAutoCompleteBoxViewModel> _searchViewModel;

        /// <summary>
        /// Backing store for PatientSearchResult; writing it directly skips the search-text update,
        /// the error reset and all change notifications that the property setter performs.
        /// </summary>
        internal PatientSearchResultDataContract PatientSearchResultInternal;

        private string _errorMessage;
        private string _warningMessage;

        /// <summary>
        /// Gets the header of the search patient view
        /// </summary>
        public abstract string Title { get; }

        /// <summary>
        /// Gets the content of the “Ok” button in the search patient view
        /// </summary>
        public abstract string OkButtonContent { get; }

        /// <summary>
        /// Represents the “Ok” button in the search patient view
        /// Note: CanExecute is defined in the child Delegate Commands
        /// </summary>
        public DelegateCommand OkCommand { get; private set; }

        /// <summary>
        /// Represents the “Cancel” button in the search patient view
        /// </summary>
        public DelegateCommand CancelCommand { get; private set; }
       
        /// <summary>
        /// Gets the patient search view model that provides patient and name search autocomplete functionality.
        /// </summary>
        public IPatientSearchAutoCompleteBoxViewModel SearchViewModel
        {
            get
            {
                // Subscribes only while the Lazy is still uncreated, so the handlers are attached
                // exactly once: the Value access just below creates the instance, and later calls
                // skip this block.
                if (!_searchViewModel.IsValueCreated)
                {
                    _searchViewModel.Value.SearchResultChosenEvent += OnPatientSearchSelection;
                    _searchViewModel.Value.SearchStringChangingEvent += OnPatientSearchStringChanging;
                }

                return _searchViewModel.Value;
            }
        }

        protected SearchPatientViewModel(Func<IPatientSearchAutoCompleteBoxViewModel> searchViewModel)
        {
            // The lambda reads CanExecuteOk on each query, so derived overrides apply; the
            // selection and ErrorMessage setters call RaiseCanExecuteChanged to trigger that
            // re-query.
            OkCommand = new DelegateCommand(ExecuteOk, () => CanExecuteOk);
            CancelCommand = new DelegateCommand(ExecuteCancel);

            _searchViewModel = new Lazy<IPatientSearchAutoCompleteBoxViewModel>(searchViewModel);
        }

        public override void OnApplicationInactive(ApplicationInactiveEvent e)
        {
            // Treats the app losing focus like pressing Cancel: the dialog closes and its state is
            // cleared.
            ExecuteCancel();
        }

        #region Command Logic

        /// <summary>
        ///  Defined in the child Delegate Commands
        /// </summary>
        protected virtual bool CanExecuteOk => (PatientSearchResult != null) && (string.IsNullOrEmpty(ErrorMessage));

        /// <summary>
        /// Empty in the base class; derived classes supply the actual OK action.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecuteOk() { }

        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            RaiseClosingEvent();
            ResetViewModel();
        }

        #endregion Command Logic

        /// <summary>
        /// Executes the event of the language change.
        /// </summary>
        /// <param name="culture">The culture.</param>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => Title);
            RaisePropertyChanged(() => OkButtonContent);
        }

        protected virtual void ResetViewModel()
        {
            PatientSearchResult = null;
            // Clearing the selection first also nulls every displayed patient detail, so the view
            // is blank before the search text is emptied.
            SearchViewModel.SetSearchStringValue(string.Empty);
            ErrorMessage = null;
        }

        internal void OnPatientSearchSelection(object sender, SearchResultChosenEventArgs e)
        {
            // An empty choice is ignored, so the previously selected patient and any existing
            // messages stay as they were.
            if ((e.Choice == null) || (e.Choice.Value == null))
                return;

            // Validation must follow the assignment, because the setter resets ErrorMessage to
            // null; any error found before the assignment would be wiped. A value of another type
            // throws InvalidCastException.
            PatientSearchResult = (PatientSearchResultDataContract)e.Choice.Value;
            ValidatePatient();
        }

        internal void OnPatientSearchStringChanging(object sender, SearchStringChangedEventArgs e)
        {
            // Any edit to the search text drops the chosen patient, which disables OK until a
            // result is picked again.
            PatientSearchResult = null;
        }

        protected virtual PatientSearchResultDataContract PatientSearchResult
        {
            get => PatientSearchResultInternal;
            set
            {
                PatientSearchResultInternal = value;

                if (PatientSearchResultInternal != null)
                {
                    // Shows the selection in the box as "LastName, FirstName", e.g. "Smith, Ann".
                    // A null value leaves the typed text untouched.
                    SearchViewModel.SetSearchStringValue($"{PatientSearchResultInternal.LastName}, {PatientSearchResultInternal.FirstName}");
                }

                // A new or cleared selection starts with no error. With a non-null patient, this
                // alone re-enables OK until ValidatePatient sets an error.
                ErrorMessage = null;

                // The detail properties below are computed from the selection, so each must be
                // re-announced here for bound fields to refresh.
                RaisePropertyChanged(() => Phone);
                RaisePropertyChanged(() => PHN);
                RaisePropertyChanged(() => DateOfBirth);
                RaisePropertyChanged(() => Address);
                RaisePropertyChanged(() => Gender);
                RaisePropertyChanged(() => IsDeceased);

                OkCommand.RaiseCanExecuteChanged();
            }
        }

        protected abstract void RaiseClosingEvent();

        /// <summary>
        /// Runs after each non-empty selection; a non-empty ErrorMessage set by a derived class
        /// here keeps OK disabled.
        /// </summary>
        protected abstract void ValidatePatient();

        public string Phone => PatientSearchResult == null
                ? null
                : PhoneNumberFormatter.GetFormattedPhoneNumberWithExtension(PatientSearchResult.PhoneNumber, PatientSearchResult.PhoneExtension, true);

        public string PHN => PatientSearchResult == null
                ? null
                : PatientSearchResult.Phn;

        public DateTime? DateOfBirth => PatientSearchResult == null
                ? null
                : PatientSearchResult.DateOfBirth;

        public string Address => PatientSearchResult == null
                ? null
                : PatientSearchResult.Address.FormattedFullAddress();

        public string Gender => PatientSearchResult == null
                ? null
                : EnumHelper.GetLocalizedText(PatientSearchResult.Gender);

        public string ErrorMessage
        {
            get => _errorMessage;
            protected set
            {
                _errorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
                // OK depends on the error being null or empty, so every change refreshes the
                // command; WarningMessage has no such effect.
                OkCommand.RaiseCanExecuteChanged();
            }
        }
        
        public string WarningMessage
        {
            get => _warningMessage;
            protected set
            {
                _warningMessage = value;
                RaisePropertyChanged(() => WarningMessage);
            }
        }

        /// <summary>
        /// False when no patient is selected, as well as for any status other than Deceased.
        /// </summary>
        public bool IsDeceased
            => PatientSearchResult != null &&
               PatientSearchResult.Status == TypeState.Deceased;
    }
}
