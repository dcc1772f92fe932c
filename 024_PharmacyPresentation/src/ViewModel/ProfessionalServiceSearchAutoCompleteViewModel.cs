/*
 * Feeds an autocomplete box with professional services found for one patient. The base class calls
 * Search with the current SearchString. The request goes through the patient controller, and its
 * callback passes the result array to SetSearchResults. PatientUniqueId must be set first, because
 * no request is sent without it.
 */
using System;
using Infrastructure.DataContract.Patient;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel
{
    public class ProfessionalServiceSearchAutoCompleteViewModel : AutoCompleteSearchViewModel<ProfessionalServiceSearchResultDataContract>,
        IProfessionalServiceSearchAutoCompleteViewModel
    {
        private Guid? _patientUniqueId;

        public ProfessionalServiceSearchAutoCompleteViewModel(Func<IPatientController> patientController)
            : base(typeof(ProfessionalServiceSearchAutoCompleteViewModel).Name)
        {
            // The factory is wrapped in a Lazy, so the controller is not resolved until the first
            // search or cancel needs it.
            _patientController = new Lazy<IPatientController>(patientController);
        }

        public Guid? PatientUniqueId
        {
            get { return _patientUniqueId; }
            set { _patientUniqueId = value; }
        }

        readonly Lazy<IPatientController> _patientController;
        private IPatientController PatientController { get { return _patientController.Value; } }

        protected override void CancelAllSearch()
        {
            // Cancelling uses the same controller call as searching, with no criteria and no
            // callback.
            PatientController.SearchProfessionalServiceByPatient(null, null, false);
        }

        protected override void Search(bool direct = false)
        {
            // When no patient is set, the search is skipped and the current results are left as
            // they are.
            if (_patientUniqueId.HasValue)
            {
                // The typed text is sent twice, as the SearchString inside the patient criteria
                // and as the Keywords.
                var searchCriteria = new SearchStringByPatientSearchCriteriaDataContract()
                {
                    SearchStringByPatientDataContract = new SearchStringByPatientDataContract()
                    {
                        PatientUniqueId = _patientUniqueId.Value,
                        SearchString = SearchString
                    },
                    Keywords = SearchString
                };

                PatientController.SearchProfessionalServiceByPatient(searchCriteria, SearchCallback, false);
            }
        }

        private void SearchCallback(ProfessionalServiceSearchResultDataContract[] result)
        {
            SetSearchResults(result);
        }
    }
}
