/*
 * Drives a patient auto-complete box. Typed keywords become paged searches for active patients
 * that exclude the current active patient, and each result is unwrapped to its Detail before it
 * reaches the base class. A second, preloaded mode shows the active patient's family, when
 * ShowFamilyMembers is set, followed by recently viewed patients from the cache. A flag records
 * which mode is showing so that next-page requests go to the matching source. The controller and
 * the cache handler are created from the injected factories on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Microsoft.Practices.Prism.ViewModel;
using Unity;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.ViewModel
{
    public class PatientSearchAutoCompleteBoxViewModel : AutoCompleteSearchViewModel<PatientSearchResultDataContract>, IPatientSearchAutoCompleteBoxViewModel
    {
        /// <summary>
        /// Wrapping the factories in Lazy delays creating the controller until the first search,
        /// cancel or family lookup.
        /// </summary>
        private readonly Lazy<IPatientModuleController> _patientController;
        private IPatientModuleController PatientModuleController
        {
            get { return _patientController.Value; }
        }

        private readonly Lazy<IRecentPatientsCacheDataHandler> _recentPatientsCacheDataHandler;
        private IRecentPatientsCacheDataHandler RecentPatientsCacheDataHandler
        {
            get { return _recentPatientsCacheDataHandler.Value; }
        }

        /// <summary>
        /// Set by ShowPreLoadedPatients and cleared by each Search; LoadNextPage reads it to choose
        /// where more results come from.
        /// </summary>
        private bool _isMostRecentSearch;

        /// <summary>
        /// Caches the family of the last active patient and is fetched again only when the active
        /// patient changes.
        /// </summary>
        private PatientDataContract _patientFamily;

        public PatientSearchAutoCompleteBoxViewModel(
             Func<IPatientModuleController> patientController,
             Func<IRecentPatientsCacheDataHandler> recentPatientsCacheDataHandler)
            : base(typeof(PatientSearchAutoCompleteBoxViewModel).Name)
        {
            _patientController = new Lazy<IPatientModuleController>(patientController);
            _recentPatientsCacheDataHandler = new Lazy<IRecentPatientsCacheDataHandler>(recentPatientsCacheDataHandler);

            // Results are grouped by the Grouping property. ExtractPropertyName takes the name
            // from the lambda, so renaming the property keeps the grouping in step.
            GroupList = new List<string>
            {
                ExtractPropertyName(() => new PatientSearchResultDataContract().Grouping),
            };
        }

        public bool ShowFamilyMembers { get; set; }

        protected override void CancelAllSearch()
        {
            PatientModuleController.SearchPatient(null, null, false);
        }

        protected override void Search(bool direct = false)
        {
            // Leaves preloaded mode so that later pages come from the controller rather than the
            // family and recent lists.
            _isMostRecentSearch = false;
            // The active patient, if any, is excluded so it is not suggested as a match for
            // itself.
            PatientSearchParametersDataContract searchOrder = new PatientSearchParametersDataContract
            {
                Status = (byte)Pharmacy.DataContract.Common.RecordStatus.Active,
                Keywords = SearchString,
                PageSize = PageSize,
                PageNumber = 1,
                ExcludedPatients = ViewModelFactory.ApplicationContext.ActivePatient == null
                    ? null 
                    : new[] { ViewModelFactory.ApplicationContext.ActivePatient.UniqueId }
            };

            PatientModuleController.SearchPatient(searchOrder, SearchCallback, direct);
        }
        
        private void SearchCallback(AggregateSearchResultDataContract<PatientSearchResultDataContract> result)
        {
            // A null Results list is passed on as null; the total comes from ResultCount.
            SetSearchResults(result.Results == null ? null : result.Results.Select(p => p.Detail), result.ResultCount);
        }

        protected override void LoadNextPage(short pageNumber)
        {
            PatientSearchParametersDataContract searchOrder = new PatientSearchParametersDataContract
            {
                Status = (byte)Pharmacy.DataContract.Common.RecordStatus.Active,
                Keywords = SearchString,
                PageSize = PageSize,
                PageNumber = pageNumber,
                ExcludedPatients = ViewModelFactory.ApplicationContext.ActivePatient == null
                    ? null
                    : new[] { ViewModelFactory.ApplicationContext.ActivePatient.UniqueId }
            };

            // In preloaded mode, GetPreLoadedPatients adds entries only while CurrentPageNumber is
            // 1, so paging past the first page adds nothing from that source.
            AggregateSearchResultDataContract<PatientSearchResultDataContract> result = _isMostRecentSearch
                     ? GetPreLoadedPatients()
                     : PatientModuleController.SearchPatientLoadNextPage(searchOrder);

            AddToSearchResults(result == null || result.Results == null ? null : result.Results.Select(p => p.Detail));
        }

        protected override PatientSearchResultDataContract GetMoreResultDataContract()
        {
            var moreResults = base.GetMoreResultDataContract();
            // The placeholder row for more results shows "..." in its last-name field.
            moreResults.LastName = "...";
            return moreResults;
        }

        public void ShowPreLoadedPatients()
        {
            // The page and the mode flag must be set before GetPreLoadedPatients runs, because it
            // builds entries only for page 1.
            CanAutoSelect = false;
            CurrentPageNumber = 1;
            _isMostRecentSearch = true;

            ShowResult(GetPreLoadedPatients());

            CanAutoSelect = true;
        }

        protected void ShowResult(AggregateSearchResultDataContract<PatientSearchResultDataContract> result)
        {
            // Resets to page 1 so that later LoadNextPage calls continue from the first page.
            CurrentPageNumber = 1;
            SetSearchResults(result.Results == null ? null : result.Results.Select(p => p.Detail), result.ResultCount);
        }

        private AggregateSearchResultDataContract<PatientSearchResultDataContract> GetPreLoadedPatients()
        {
            // Family members (FamilyMember group) come first, then recent patients (Recent group).
            // ResultCount is not set here.
            AggregateSearchResultDataContract<PatientSearchResultDataContract> patients
                = new AggregateSearchResultDataContract<PatientSearchResultDataContract> { Results = new List<SearchProviderResultDataContract<PatientSearchResultDataContract>>() };

            if (CurrentPageNumber == 1)
            {
                if (ShowFamilyMembers && ViewModelFactory.ApplicationContext.ActivePatient != null)
                {
                    // Fetches the family again only when nothing is cached or the active patient
                    // has changed since the last fetch.
                    if (_patientFamily == null || _patientFamily.UniqueId != ViewModelFactory.ApplicationContext.ActivePatient.UniqueId) 
                    {
                        _patientFamily = PatientModuleController.GetPatientFamily(new Infrastructure.DataContract.DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId));
                    }

                    // A null family result, or one without a Family list, adds no family rows.
                    if (_patientFamily?.Family != null)
                    {
                        patients.Results.AddRange(_patientFamily.Family.Select(i => new SearchProviderResultDataContract<PatientSearchResultDataContract> { Detail = i.ToPatientSearchResult(PatientSearchGroup.FamilyMember) }));
                    }
                }           

                PatientCacheHistoryDisplayDataContract[] recentPatients = RecentPatientsCacheDataHandler.RecentPatients;
                // Only the active patient is removed from the recent list; family members are not
                // checked against it, so one patient can appear in both groups.
                if (ViewModelFactory.ApplicationContext.ActivePatient != null)
                {
                    recentPatients = recentPatients
                        .Where(i => i.PatientUniqueId != ViewModelFactory.ApplicationContext.ActivePatient.UniqueId)
                        .ToArray();
                }
                
                patients.Results.AddRange(recentPatients.Select(i => new SearchProviderResultDataContract<PatientSearchResultDataContract> { Detail = i.ToPatientSearchResult(PatientSearchGroup.Recent) }));
            }

            return patients;
        }

    }
}
