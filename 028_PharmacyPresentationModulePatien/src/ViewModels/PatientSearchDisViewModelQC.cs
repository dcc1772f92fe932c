/*
 * A patient search screen that queries a remote registry through the base DIS search view model
 * and adds address, city, province, country and parents' names as criteria. Each criterion setter
 * calls EnableSearch, which recomputes IsSearchEnabled from the entered fields and the validation
 * errors the indexer collects, and refreshes PatientNotFoundCommand. GatherSearchParameters turns
 * the fields into a keyword dictionary for the base search call, and ProcessSearchResult fills
 * Patients, messages and flags on the UI thread. IsEHRRequirements2025Active switches on stricter
 * enable rules, truncated criteria and a score warning that blocks import and selection. After a
 * result is selected, IsSelectEnabled and the Is…ResultDifferent flags compare it with the
 * criteria that were searched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.Common.Converter;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Search;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Infrastructure.Workflow.Client.Interface.DIS;
using DisPatientSaveDataContract = Pharmacy.DataContract.DIS.DisPatientSaveDataContract;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Overrides the base search hooks to add the extra criteria, their validation, their result
    /// handling and their comparison with the selected result.
    /// </summary>
    public class PatientSearchDisViewModelQC : PatientSearchDisViewModel, IPatientSearchDisViewModelQC
    {
        #region constants
        /// <summary>
        /// The indexer flags a last name longer than 40 characters; a 41-character name gets an
        /// error and search stays disabled.
        /// </summary>
        private const short LastNameMaxLenght = 40;
        /// <summary>
        /// Same limit check for the first name, with 25 characters allowed.
        /// </summary>
        private const short FirstNameMaxLenght = 25;
        #endregion

        #region fields
        /// <summary>
        /// Static, so one country list is shared by every instance; CountryList fills it on first
        /// access.
        /// </summary>
        private static ObservableConcurrentCollection<CountryDataContract> _countryList;
        /// <summary>
        /// Static and shared like the country list; ProvinceList fills it from HardcodedCollections
        /// on first access.
        /// </summary>
        private static ProvinceDataContract[] _provinceList;
        private bool _isOnPatientNotFoundEnabled;
        private ObservableConcurrentCollection<EnumViewModel<EnumCanadaProvince>> _addressProvinceList;
        /// <summary>
        /// Set by ProcessSearchResult and cleared by OnSearch; while true, it blocks both import
        /// and select.
        /// </summary>
        private bool _isResultScoreWarningVisible = false;
        /// <summary>
        /// Keyed by property name and kept by the indexer; any entry makes IsValid false, which
        /// keeps search disabled.
        /// </summary>
        private readonly Dictionary<string, string> _validationErrors = new Dictionary<string, string>();
        private ObservableConcurrentCollection<EnumViewModel<PersonGender>> _gendersQc;
        private string _searchAddress;
        private string _searchCity;
        private ProvinceDataContract _searchProvince;
        private CountryDataContract _searchCountry;
        private string _searchMotherFirstName;
        private string _searchMotherLastName;
        private string _searchFathersFirstName;
        private string _searchFathersLastName;
        #endregion

        #region constructors

        public PatientSearchDisViewModelQC(IDisPatientSearchWorkflowProxy patientSearchWorkflowProxy,
            Func<Workflow.IWorkflowClientController> workflowClientController,
            Func<IDisDataHandler> disDataHandlerFactory) : base(
            patientSearchWorkflowProxy, workflowClientController, disDataHandlerFactory)
        {
            // The button needs both flags; the IsOnPatientNotFoundEnabled setter and EnableSearch
            // each call RaiseCanExecuteChanged so the button state follows either flag.
            PatientNotFoundCommand = new DelegateCommand(OnPatientNotFound,
                () => IsOnPatientNotFoundEnabled && IsSearchEnabled);
        }

        #endregion

        #region properties

        public DelegateCommand PatientNotFoundCommand { get; private set; }

        public bool IsOnPatientNotFoundEnabled
        {
            get { return _isOnPatientNotFoundEnabled; }
            // Skips equal values, so the notification and the can-execute refresh fire only on a
            // real change.
            protected set
            {
                if (_isOnPatientNotFoundEnabled == value)
                {
                    return;
                }

                _isOnPatientNotFoundEnabled = value;
                RaisePropertyChanged(() => IsOnPatientNotFoundEnabled);
                PatientNotFoundCommand.RaiseCanExecuteChanged();
            }
        }

        public string SearchAddress
        {
            get { return _searchAddress; }
            // Every criterion setter ends with EnableSearch because address and parent fields take
            // part in the enable rules.
            set
            {
                if (_searchAddress == value)
                {
                    return;
                }

                _searchAddress = value;
                RaisePropertyChanged(() => SearchAddress);
                EnableSearch();
            }
        }

        public string SearchCity
        {
            get { return _searchCity; }
            set
            {
                if (_searchCity == value)
                {
                    return;
                }

                _searchCity = value;
                RaisePropertyChanged(() => SearchCity);
                EnableSearch();
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<EnumCanadaProvince>> AddressProvinceList
        {
            get
            {
                // Built once per instance from the province enum, with display text from
                // ProvinceConverter.
                return _addressProvinceList ?? (_addressProvinceList =
                    EnumViewModel<EnumCanadaProvince>.GetItems((new ProvinceConverter())));
            }
        }

        /// <summary>
        /// Starts with a blank CountryDataContract so the list has an entry ahead of the real
        /// countries; Union then appends HardcodedCollections.Countries and drops any item equal to
        /// one already present.
        /// </summary>
        public ObservableConcurrentCollection<CountryDataContract> CountryList => _countryList ??
            (_countryList =
                new ObservableConcurrentCollection<CountryDataContract>(new[]
                {
                    new CountryDataContract(),
                }.Union(HardcodedCollections.Countries)));

        public ProvinceDataContract[] ProvinceList => _provinceList ??
            (_provinceList = HardcodedCollections.Provinces);
        
        public CountryDataContract SearchCountry
        {
            get
            {
                // Returns the CountryList instance whose UniqueId matches the stored id, so a
                // bound list receives one of its own items; gives null when nothing is stored or
                // no entry matches.
                return CountryList
                    .Where(c => _searchCountry != null && c.UniqueId.Equals(_searchCountry.UniqueId))
                    .FirstOrDefault();
            }
            set
            {
                // A non-null value is stored as a new contract holding only its UniqueId; the
                // getter maps it back to the full list entry.
                if (value != null)
                {
                    // When the country changes to Canada from no country or from another country,
                    // a postal code that PostalCodeValidator rejects is cleared; while Canada is
                    // already selected, the code is kept.
                    if (_searchCountry ==null || _searchCountry.UniqueId != HardcodedCollections.CountryCanada.UniqueId)
                    {
                        if (value.UniqueId == HardcodedCollections.CountryCanada.UniqueId &&
                            !PostalCodeValidator.IsPostalCodeValid(SearchPostalCode))
                        {
                            SearchPostalCode = null;
                        }
                    }

                    _searchCountry = new CountryDataContract()
                    {
                        UniqueId = value.UniqueId,
                    };
                }
                else
                {
                    // Clearing the country also clears the postal code, and the change is
                    // announced below together with the country.
                    _searchCountry = null;
                    SearchPostalCode = null;
                }

                // Runs even for null, but SetProvice acts only on a country whose name is known.
                SetProvice(value);

                RaisePropertyChanged(() => SearchCountry);
                // Raised here because the postal code may have been cleared above.
                RaisePropertyChanged(() => SearchPostalCode);
            }
        }

        /// <summary>
        /// Resets the province to None when the country's current name is present and is not
        /// "Canada" in any letter case; a null country, or one without a name, leaves the province
        /// unchanged.
        /// </summary>
        private void SetProvice(CountryDataContract country)
        {
            if (country != null && country.Name != null && country.Name.Current != null &&
                !country.Name.Current.Equals("Canada", StringComparison.InvariantCultureIgnoreCase))
            {
                SelectedProvince = EnumCanadaProvince.None;
            }
        }

        public EnumCanadaProvince SelectedProvince
        {
            // Reads through SearchProvince; with no province it reports None.
            get { return SearchProvince?.Province ?? EnumCanadaProvince.None; }
            set
            {
                // Picks the first ProvinceList entry with that enum value, or null when none has
                // it. The SearchProvince setter then handles the country.
                SearchProvince = ProvinceList.FirstOrDefault(p => p.Province == value);
                RaisePropertyChanged(() => SelectedProvince);
            }
        }

        public ProvinceDataContract SearchProvince
        {
            get
            {
                // Like SearchCountry, it hands back the ProvinceList instance with the stored
                // UniqueId rather than the object that was assigned.
                return _searchProvince != null
                    ? ProvinceList.Where(p => p.UniqueId == _searchProvince.UniqueId).FirstOrDefault()
                    : null;
            }

            set
            {
                // Normalises the value to its ProvinceList instance; a province with no matching
                // UniqueId in the list ends up stored as null.
                _searchProvince = value != null ? ProvinceList.FirstOrDefault(p => p.UniqueId == value.UniqueId) : null;
                if (_searchProvince != null)
                {
                    // Choosing a real province forces the country to Canada. SearchCountry then
                    // calls SetProvice, which resets the province only when the country's name
                    // differs from "Canada". A province of None leaves the country alone, so
                    // SetProvice resetting to None does not bounce back.
                    if (_searchProvince.Province != EnumCanadaProvince.None)
                    {
                        SearchCountry = HardcodedCollections.CountryCanada;
                    }
                }

                RaisePropertyChanged(() => SearchProvince);
                // Raised together because SelectedProvince is derived from SearchProvince.
                RaisePropertyChanged(() => SelectedProvince);
            }
        }

        public string SearchMotherFirstName
        {
            get { return _searchMotherFirstName; }
            set
            {
                if (_searchMotherFirstName == value)
                {
                    return;
                }

                _searchMotherFirstName = value;
                RaisePropertyChanged(() => SearchMotherFirstName);
                EnableSearch();
            }
        }

        public string SearchMotherLastName
        {
            get { return _searchMotherLastName; }
            set
            {
                if (_searchMotherLastName == value)
                {
                    return;
                }

                _searchMotherLastName = value;
                RaisePropertyChanged(() => SearchMotherLastName);
                EnableSearch();
            }
        }

        public string SearchFathersFirstName
        {
            get { return _searchFathersFirstName; }
            set
            {
                if (_searchFathersFirstName == value)
                {
                    return;
                }

                _searchFathersFirstName = value;
                RaisePropertyChanged(() => SearchFathersFirstName);
                EnableSearch();
            }
        }

        public string SearchFathersLastName
        {
            get { return _searchFathersLastName; }
            set
            {
                if (_searchFathersLastName == value)
                {
                    return;
                }

                _searchFathersLastName = value;
                RaisePropertyChanged(() => SearchFathersLastName);
                EnableSearch();
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<PersonGender>> GendersQc
        {
            get
            {
                // Built once per instance; the entry whose value is PersonGender.Male is removed
                // from the converter's list, and First throws if the list has no such entry.
                if (_gendersQc == null)
                {
                    _gendersQc = EnumViewModel<PersonGender>.GetItems(new PersonGenderConverter());
                    _gendersQc.Remove(_gendersQc.First(g => g.Value == PersonGender.Male));
                }

                return _gendersQc;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Builds the keyword dictionary for the search; empty or unset fields get no key, so an
        /// empty form gives an empty dictionary. IsSelectEnabled and RefreshSearchParameters read
        /// these same keys back and cast BirthDate and Gender to the types stored here.
        /// </summary>
        protected override Dictionary<SearchKeyword, object> GatherSearchParameters()
        {
            var criterias = new Dictionary<SearchKeyword, object>();

            if (!String.IsNullOrEmpty(SearchLastName))
            {
                criterias.Add(SearchKeyword.LastName, SearchLastName);
            }

            if (!String.IsNullOrEmpty(SearchFirstName))
            {
                criterias.Add(SearchKeyword.FirstName, SearchFirstName);
            }

            if (SearchBirthDate != null)
            {
                criterias.Add(SearchKeyword.BirthDate, SearchBirthDate.Value);
            }

            if (SearchGender != PersonGender.None)
            {
                criterias.Add(SearchKeyword.Gender, SearchGender);
            }

            if (!String.IsNullOrEmpty(SearchPhn))
            {
                criterias.Add(SearchKeyword.Phn, SearchPhn);
            }

            if (!String.IsNullOrEmpty(SearchAddress))
            {
                // Under the 2025 rules only the first 40 characters are sent; a 55-character
                // address sends characters 1 to 40.
                if (IsEHRRequirements2025Active)
                {
                    criterias.Add(SearchKeyword.Address, SearchAddress.Take(40));
                }
                else
                {
                    criterias.Add(SearchKeyword.Address, SearchAddress);
                }
            }

            if (!String.IsNullOrEmpty(SearchCity))
            {
                criterias.Add(SearchKeyword.City, SearchCity);
            }

            // None counts as no province and is never sent.
            if (SearchProvince != null && SearchProvince.Province != EnumCanadaProvince.None)
            {
                // The 2025 rules send at most three characters of the abbreviation; otherwise the
                // full current name is sent.
                if (IsEHRRequirements2025Active)
                {
                    criterias.Add(SearchKeyword.StateProvince, SearchProvince.Abbreviation.Current.Take(3));
                }
                else
                {
                    criterias.Add(SearchKeyword.StateProvince, SearchProvince.Name.Current);
                }
            }

            if (SearchCountry != null)
            {
                // The 2025 rules send the first two characters of the country's current name;
                // otherwise the whole name is sent.
                if (IsEHRRequirements2025Active)
                {
                    criterias.Add(SearchKeyword.Country, SearchCountry.Name.Current.Take(2));
                }
                else
                {
                    criterias.Add(SearchKeyword.Country, SearchCountry.Name.Current);
                }
            }

            if (!String.IsNullOrEmpty(SearchPostalCode))
            {
                criterias.Add(SearchKeyword.PostalCode, SearchPostalCode);
            }

            if (!String.IsNullOrEmpty(SearchMotherLastName))
            {
                criterias.Add(SearchKeyword.MothersLastName, SearchMotherLastName);
            }

            if (!String.IsNullOrEmpty(SearchMotherFirstName))
            {
                criterias.Add(SearchKeyword.MothersFirstName, SearchMotherFirstName);
            }

            if (!String.IsNullOrEmpty(SearchFathersLastName))
            {
                criterias.Add(SearchKeyword.FathersLastName, SearchFathersLastName);
            }

            if (!String.IsNullOrEmpty(SearchFathersFirstName))
            {
                criterias.Add(SearchKeyword.FathersFirstName, SearchFathersFirstName);
            }

            return criterias;
        }

        /// <summary>
        /// Recomputes IsSearchEnabled after any criterion or validation change and refreshes the
        /// dependent command and warning.
        /// </summary>
        protected override void EnableSearch()
        {
            if (IsEHRRequirements2025Active)
            {
                // Under the 2025 rules, first and last name, birth date and gender are all
                // required, plus one pairing: PHN with a full address, both mother's names, PHN
                // with both father's names, or a full address with both father's names. Since &&
                // binds tighter than ||, each pairing is grouped as written. Example: names, date,
                // gender and PHN alone leave search disabled and show the warning.
                IsSearchEnabled = IsValid
                                  && !String.IsNullOrWhiteSpace(SearchLastName)
                                  && !String.IsNullOrWhiteSpace(SearchFirstName)
                                  && SearchBirthDate != null
                                  && SearchGender != PersonGender.None
                                  && (!String.IsNullOrWhiteSpace(SearchPhn) && IsAddressSpecified
                                      || IsMotherSpecified
                                      || !String.IsNullOrWhiteSpace(SearchPhn) && IsFatherSpecified
                                      || IsAddressSpecified && IsFatherSpecified);
            }
            else
            {
                // Without the 2025 rules, a PHN alone is enough; without one, first name, last
                // name, birth date and gender are all needed.
                IsSearchEnabled = IsValid && (!String.IsNullOrEmpty(SearchPhn)
                                  || !String.IsNullOrEmpty(SearchFirstName)
                                  && !String.IsNullOrEmpty(SearchLastName)
                                  && SearchBirthDate != null
                                  && SearchGender != PersonGender.None);
            }

            // The not-found command also depends on IsSearchEnabled, so it is refreshed here.
            PatientNotFoundCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => IsSearchWarningVisible);
        }
        
        /// <summary>
        /// A full address needs street, city and postal code; province and country are not checked.
        /// </summary>
        private bool IsAddressSpecified => !String.IsNullOrWhiteSpace(SearchAddress)
                                          && !String.IsNullOrWhiteSpace(SearchCity)
                                          && !String.IsNullOrWhiteSpace(SearchPostalCode);

        private bool IsMotherSpecified => !String.IsNullOrWhiteSpace(SearchMotherLastName)
                                          && !String.IsNullOrWhiteSpace(SearchMotherFirstName);

        private bool IsFatherSpecified => !String.IsNullOrWhiteSpace(SearchFathersLastName)
                                          && !String.IsNullOrWhiteSpace(SearchFathersFirstName);

        /// <summary>
        /// The warning appears only under the 2025 rules, while their stricter conditions leave
        /// search disabled.
        /// </summary>
        public bool IsSearchWarningVisible => !IsSearchEnabled && IsEHRRequirements2025Active;

        public bool IsResultScoreWarningVisible
        {
            get => _isResultScoreWarningVisible;
            // No equality check, so every assignment raises the notification.
            set
            {
                _isResultScoreWarningVisible = value;
                RaisePropertyChanged(() => IsResultScoreWarningVisible);
            }
        }

        protected override void RefreshPatientNotFound()
        {
            IsOnPatientNotFoundEnabled = false;
        }

        /// <summary>
        /// Marshals all result handling to the UI thread, since it changes bound collections and
        /// properties.
        /// </summary>
        protected override void ProcessSearchResult(DisQueryResponse<List<PatientDisSearchResultDataContract>> searchResult)
        {
            Dispatcher.RunInUiThread(() =>
            {
                // Captured before ResetSearch so the keywords stamped on each result are those in
                // use before the reset.
                var savedKeywords = _usedSearchKeywords;
                ResetSearch();

                // A null response returns right after the reset, skipping EnableSearch and
                // IsResetEnabled at the end.
                if(searchResult == null)
                {
                    return;
                }

                IsOnPatientNotFoundEnabled = false;

                if (searchResult.Result != null && searchResult.Result.Count > 0)
                {
                    // Each result carries the keywords of the search that produced it;
                    // StartCreatePatientWorkflow later passes them on.
                    searchResult.Result.ForEach(p => p.UsedSearchKeywords = savedKeywords);
                    searchResult.Result.ForEach(p => Patients.Add(new PatientDisDataModel(p, true)));
                    // The first result is selected automatically, so SelectedPatient is never null
                    // on this path.
                    SelectedPatient = Patients.First();

                    IsError = false;
                    SearchResultIssues = string.Empty;
                    IsOnPatientNotFoundEnabled = true;
                    // Under the 2025 rules, a selected result whose score IsScoreValid rejects
                    // raises the warning, which blocks import and select.
                    IsResultScoreWarningVisible = IsEHRRequirements2025Active &&
                                                  !SelectedPatient.PatientDisSearchResult.IsScoreValid();
                }
                else if (searchResult.Issues != null)
                {
                    // Joins the visible issues, one line each, and appends extra guidance after
                    // codes MAXOCCURS and NOTFND. Example: issues A and B, with B coded NOTFND,
                    // give "A", "B", then the no-result text, each on its own line.
                    SearchResultIssues = searchResult.Issues.Where(i => i.Visible).Aggregate(string.Empty, (text, i) =>
                    {
                        var displayMessage = text + i.Text + Environment.NewLine;
                        switch (i.Code)
                        {
                            case "MAXOCCURS":
                                displayMessage += Resources.PatientSearchDisViewModelQC.RefineSearch + Environment.NewLine;
                                break;
                            // When search by name and demographic chosen, 
                            // there's a chance that no patient found for such request,
                            // so further invitation for adding new patient is needed
                            case "NOTFND":
                                displayMessage += Resources.PatientSearchDisViewModelQC.Search_NoResult + Environment.NewLine;
                                break;
                        }

                        return displayMessage;
                    });
                    IsError = true;
                    // With issues present, the user can still go on to create the patient through
                    // the not-found command.
                    IsOnPatientNotFoundEnabled = true;
                }
                else
                {
                    // No results and no issues: a generic message is shown, and the not-found
                    // command stays disabled from the assignment above.
                    SearchResultIssues = Resources.PatientSearchDisViewModel.Search_NoResult;
                    IsError = true;
                }

                EnableSearch();
                IsResetEnabled = true;
            });
        }


        /// <summary>
        /// Clears the added criteria after the base ones; each setter re-runs EnableSearch where it
        /// applies.
        /// </summary>
        protected override void ResetSearchParameters()
        {
            base.ResetSearchParameters();
            SearchAddress = String.Empty;
            SearchCity = String.Empty;
            SelectedProvince = EnumCanadaProvince.None;
            // Setting a null country also clears the postal code.
            SearchCountry = null;
            SearchMotherFirstName = String.Empty;
            SearchMotherLastName = String.Empty;
            SearchFathersFirstName = String.Empty;
            SearchFathersLastName = String.Empty;
        }

        public override void OnSearch()
        {
            ResetSearch();
            // Hides the score warning from a previous result before the new call starts.
            IsResultScoreWarningVisible = false;
            var workflowPatientSearchDataContract = GenerateSearchParameters();
            DoSearchCall(workflowPatientSearchDataContract);
        }

        protected override void StartCreatePatientWorkflow(PatientDisDataModel patient)
        {
            // Marks the save as an import that skips the question and passes on the result's key
            // and the keywords that found it; the keywords are null when the model has no search
            // result.
            var disPatientSaveDataContract = new DisPatientSaveDataContract
            {
                BypassQuestion = true,
                PatientKey = patient.PatientKey,
                UsedSearchKeywords = patient.PatientDisSearchResult?.UsedSearchKeywords,
                IsImporting = true,
            };
            var patientDataContract = patient.ToPatientDataContract();
            // Any culture name starting with "en-" gives English; every other culture, including a
            // bare "en", gives French.
            patientDataContract.Language = ViewModelFactory.ApplicationContext.ActiveCultureName.StartsWith("en-") ? EnumLanguage.English : EnumLanguage.French;

            WorkflowClientController.StartCreationPatientFile(
                new Presentation.Workflow.CreationPatientFileParameter(null,
                    new WorkflowPatientCompositeDataContract()
                    {
                        DisPatientSaveData = disPatientSaveDataContract,
                        Patient = patientDataContract,
                    }
                )
            );
        }

        /// <summary>
        /// Column validation for the bound fields. Only the two name columns have rules; any other
        /// column yields an empty message, and an earlier entry under its name is removed.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                var errorMessage = String.Empty;

                switch (columnName)
                {
                    case nameof(SearchLastName):
                        if (SearchLastName.Length > LastNameMaxLenght)
                        {
                            errorMessage = Resources.PatientSearchDisViewModelQC.SearchLastNameLength;
                        }
                        break;
                    case nameof(SearchFirstName):
                        if (SearchFirstName.Length > FirstNameMaxLenght)
                        {
                            errorMessage = Resources.PatientSearchDisViewModelQC.SearchFirstNameLength;
                        }
                        break;
                }

                // Keeps _validationErrors in step with the current message, adding or removing the
                // column's entry, so IsValid reflects every column checked so far.
                if (String.IsNullOrEmpty(errorMessage))
                {
                    if (_validationErrors.ContainsKey(columnName))
                    {
                        _validationErrors.Remove(columnName);
                    }
                }
                else if (!_validationErrors.ContainsKey(columnName))
                {
                    _validationErrors.Add(columnName, errorMessage);
                }

                // Re-runs EnableSearch because a new or cleared error changes IsValid.
                EnableSearch();

                return errorMessage;
            }
        }

        private bool IsValid => !_validationErrors.Any();

        /// <summary>
        /// Import needs a selected result, an enabled search, the search context, and no score
        /// warning.
        /// </summary>
        public override bool IsImportEnabled => IsPatientSelected && IsSearchEnabled && IsPatientSearchContext
                                                       && !IsResultScoreWarningVisible;

        /// <summary>
        /// Beyond the base conditions, this getter compares the selected result with the criteria
        /// last searched, and sets SearchResultIssues and IsError as a side effect each time it is
        /// read.
        /// </summary>
        public override bool IsSelectEnabled
        {
            get
            {
                var ret = IsPatientSelected &&
                       IsSearchEnabled &&
                       (IsPatientCreationContext || IsPatientDisAddContext)
                       && !IsResultScoreWarningVisible;

                // Without criteria or a selection there is nothing to compare, so the base outcome
                // is returned and no message is set.
                if (!ret || SearchCriterias == null || 
                    !SearchCriterias.Any() || 
                    !IsPatientSelected)
                {
                    return ret;
                }

                var searchPhn = SearchCriterias.ContainsKey(SearchKeyword.Phn)
                    ? SearchCriterias[SearchKeyword.Phn].ToString()
                    : string.Empty;

                // A PHN present on both sides that differs, ignoring case and accents, sets an
                // error and blocks selection outright.
                if (!string.IsNullOrEmpty(SelectedPatient.Phn) && 
                    !string.IsNullOrEmpty(searchPhn) &&
                    string.Compare(SelectedPatient.Phn, searchPhn,
                        System.Globalization.CultureInfo.CurrentCulture, 
                        System.Globalization.CompareOptions.IgnoreCase | System.Globalization.CompareOptions.IgnoreNonSpace) != 0)
                {
                    SearchResultIssues = Resources.PatientSearchDisViewModelQC.PhnNotMatchingError;

                    IsError = true;
                    return false;
                }

                var fieldsNotMatching = new List<string>();

                var similarityCritery = SearchCriterias.ContainsKey(SearchKeyword.LastName)
                    ? SearchCriterias[SearchKeyword.LastName].ToString()
                    : string.Empty;

                // Names compare ignoring case and diacritics, so "Éric" and "eric" match; a name
                // that was not searched compares with an empty string, so a non-empty result name
                // is listed.
                if (string.Compare(SelectedPatient.LastName, similarityCritery,
                        System.Globalization.CultureInfo.CurrentCulture, 
                        System.Globalization.CompareOptions.IgnoreCase | System.Globalization.CompareOptions.IgnoreNonSpace) != 0)
                {
                    fieldsNotMatching.Add(Resources.PatientSearchDisViewModelQC.LastName);
                }

                similarityCritery = SearchCriterias.ContainsKey(SearchKeyword.FirstName)
                    ? SearchCriterias[SearchKeyword.FirstName].ToString()
                    : string.Empty;
                if (string.Compare(SelectedPatient.FirstName, similarityCritery,
                        System.Globalization.CultureInfo.CurrentCulture,
                        System.Globalization.CompareOptions.IgnoreCase | System.Globalization.CompareOptions.IgnoreNonSpace) != 0)
                {
                    fieldsNotMatching.Add(Resources.PatientSearchDisViewModelQC.FirstName);
                }

                DateTime? currentPatientBirthDate = SelectedPatient.BirthDate;
                DateTime? createdPatientBirthDate 
                    = SearchCriterias.ContainsKey(SearchKeyword.BirthDate)
                    ? (DateTime?) SearchCriterias[SearchKeyword.BirthDate] 
                    : null;

                if (IsBirthDateDifferent(currentPatientBirthDate, createdPatientBirthDate))
                {
                    fieldsNotMatching.Add(Resources.PatientSearchDisViewModelQC.DOB);
                }

                // Compared as integers; with no gender criterion the result is compared with 0.
                var patientGender = (int) SelectedPatient.Gender;
                if (patientGender!= 
                    (SearchCriterias.ContainsKey(SearchKeyword.Gender)
                        ? (int) (PersonGender) SearchCriterias[SearchKeyword.Gender]
                        : 0))
                {
                    fieldsNotMatching.Add(Resources.PatientSearchDisViewModelQC.Gender);
                }

                // A result with a PHN is listed as not matching when the search had no PHN.
                if (!string.IsNullOrEmpty(SelectedPatient.Phn) &&
                    !SearchCriterias.ContainsKey(SearchKeyword.Phn))
                {
                    fieldsNotMatching.Add(Resources.PatientSearchDisViewModelQC.Phn);
                }

                // Mismatches only set a warning listing the field labels; unlike a PHN conflict,
                // they leave the returned value unchanged.
                if (fieldsNotMatching.Any())
                {
                    SearchResultIssues =
                        string.Format(Resources.PatientSearchDisViewModelQC.PatientInfoNotMatchingWarning,
                            string.Join(", ", fieldsNotMatching));
                    IsError = true;
                }

                return ret;
            }
        }
        /// <summary>
        /// Compares calendar dates only, ignoring time. Two nulls match; exactly one null is a
        /// mismatch. The first argument is the selected patient's date and the second the searched
        /// one.
        /// </summary>
        private bool IsBirthDateDifferent(DateTime? selectedPatientBirthDate, DateTime? currentPatientBirthDate)
        {
            if (selectedPatientBirthDate == null && currentPatientBirthDate == null)
            {
                return false;
            }

            if (selectedPatientBirthDate == null || currentPatientBirthDate==null)
            {
                return true;
            }

            return selectedPatientBirthDate.Value.Date != currentPatientBirthDate.Value.Date;
        }

        /// <summary>
        /// Fills the form back from a criteria dictionary after the base fields.
        /// </summary>
        protected override void RefreshSearchParameters(Dictionary<SearchKeyword, object> criterias)
        {
            base.RefreshSearchParameters(criterias);

            if (criterias.ContainsKey(SearchKeyword.Address))
            {
                SearchAddress = criterias[SearchKeyword.Address].ToString();
            }
            if (criterias.ContainsKey(SearchKeyword.City))
            {
                SearchCity = criterias[SearchKeyword.City].ToString();
            }
            if (criterias.ContainsKey(SearchKeyword.StateProvince))
            {
                // A province is found when either its abbreviation or its name equals the stored
                // text, ignoring case; no match sets the province to null.
                SearchProvince = HardcodedCollections.Provinces
                    .FirstOrDefault(i => (!string.IsNullOrEmpty(i.Abbreviation.Current) &&
                                          i.Abbreviation.Current.Equals(criterias[SearchKeyword.StateProvince].ToString(),
                                              StringComparison.InvariantCultureIgnoreCase)) ||
                                         (!string.IsNullOrEmpty(i.Name.Current) &&
                                          i.Name.Current.Equals(criterias[SearchKeyword.StateProvince].ToString(),
                                              StringComparison.InvariantCultureIgnoreCase))
                    );
            }
            if (criterias.ContainsKey(SearchKeyword.Country))
            {
                // A country is found only by its full current name, ignoring case; no match clears
                // the country and the postal code.
                SearchCountry = HardcodedCollections.Countries.FirstOrDefault(
                    i => i.Name.Current.Equals(criterias[SearchKeyword.Country].ToString(),
                        StringComparison.InvariantCultureIgnoreCase));
            }
        }

        protected override void SetSelectedPatient()
        {
            // After a new selection, every highlight flag is re-announced because they all depend
            // on SelectedPatient.
            base.SetSelectedPatient();

            RaisePropertyChanged(() => IsLastNameResultDifferent);
            RaisePropertyChanged(() => IsFirstNameResultDifferent);
            RaisePropertyChanged(() => IsBirthDateResultDifferent);
            RaisePropertyChanged(() => IsGenderResultDifferent);
            RaisePropertyChanged(() => IsPhnResultDifferent);
            RaisePropertyChanged(() => IsAddressResultDifferent);
            RaisePropertyChanged(() => IsCityResultDifferent);
            RaisePropertyChanged(() => IsProvinceResultDifferent);
            RaisePropertyChanged(() => IsCountryResultDifferent);
            RaisePropertyChanged(() => IsPostalCodeResultDifferent);
            RaisePropertyChanged(() => IsMotherLastNameResultDifferent);
            RaisePropertyChanged(() => IsMotherFirstNameResultDifferent);
            RaisePropertyChanged(() => IsFatherLastNameResultDifferent);
            RaisePropertyChanged(() => IsFatherFirstNameResultDifferent);
        }

        /// <summary>
        /// Each flag marks a field where the entered criterion differs from the selected result,
        /// using the matching IsDifferent overload.
        /// </summary>
        public bool IsLastNameResultDifferent => IsDifferent(SearchLastName, SelectedPatient?.LastName);

        public bool IsFirstNameResultDifferent => IsDifferent(SearchFirstName, SelectedPatient?.FirstName);

        public bool IsBirthDateResultDifferent => IsDifferent(SearchBirthDate, SelectedPatient?.BirthDate);

        public bool IsGenderResultDifferent => IsDifferent(SearchGender, SelectedPatient?.Gender);

        public bool IsPhnResultDifferent => IsDifferent(SearchPhn, SelectedPatient?.Phn);

        public bool IsAddressResultDifferent => IsDifferent(SearchAddress, SelectedPatient?.FormattedAddress);

        public bool IsCityResultDifferent => IsDifferent(SearchCity, SelectedPatient?.Address?.City);

        public bool IsProvinceResultDifferent => IsDifferent(SearchProvince?.Name?.Current, SelectedPatient?.Address?.Province?.Name?.Current);

        /// <summary>
        /// A result country that is not a CountryDataContract compares as null, which counts as
        /// different when a country was searched.
        /// </summary>
        public bool IsCountryResultDifferent => IsDifferent(SearchCountry?.Name?.Current, (SelectedPatient?.Address?.Country as CountryDataContract)?.Name?.Current);

        public bool IsPostalCodeResultDifferent => IsDifferent(SearchPostalCode, SelectedPatient?.Address?.PostalCode);

        public bool IsMotherLastNameResultDifferent => IsDifferent(SearchMotherLastName, SelectedPatient?.MotherLastName);

        public bool IsMotherFirstNameResultDifferent => IsDifferent(SearchMotherFirstName, SelectedPatient?.MotherFirstName);

        public bool IsFatherLastNameResultDifferent => IsDifferent(SearchFathersLastName, SelectedPatient?.FatherLastName);

        public bool IsFatherFirstNameResultDifferent => IsDifferent(SearchFathersFirstName, SelectedPatient?.FatherFirstName);

        /// <summary>
        /// A blank search field or no selection is never marked; otherwise the texts compare
        /// ignoring case under the invariant culture, and a null result text counts as different.
        /// "Québec" against "QUÉBEC" is not marked.
        /// </summary>
        public bool IsDifferent(string searchText, string resultText)
        {
            if (SelectedPatient == null || string.IsNullOrWhiteSpace(searchText))
            {
                return false;
            }

            return !searchText.Equals(resultText, StringComparison.InvariantCultureIgnoreCase);
        }
        /// <summary>
        /// Unlike IsBirthDateDifferent, this includes the time of day, and a missing result date
        /// counts as different.
        /// </summary>
        public bool IsDifferent(DateTime? searchDate, DateTime? resultDate)
        {
            if (SelectedPatient == null || searchDate == null)
            {
                return false;
            }

            return searchDate != resultDate;
        }
        /// <summary>
        /// An unset gender, or None, is never marked; otherwise any other result value, including
        /// null, counts as different.
        /// </summary>
        public bool IsDifferent(PersonGender? searchGender, PersonGender? resultGender)
        {
            if (SelectedPatient == null || searchGender == null || searchGender == PersonGender.None)
            {
                return false;
            }

            return searchGender != resultGender;
        }

        #endregion
    }
}
