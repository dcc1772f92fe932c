/*
 * Feeds an autocomplete box with prescription (Rx number) results for one patient, through the
 * patient controller. Search builds criteria from PatientUniqueId and the current SearchString,
 * and does nothing while no patient is set. The controller's callback passes the array to
 * SetSearchResults. CancelAllSearch sends the prescription search call with no criteria and no
 * callback.
 */
using System;
using Infrastructure.DataContract.Patient;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.ViewModel
{
    public class RxNumberSearchAutoCompleteViewModel : AutoCompleteSearchViewModel<RxNumberSearchResultDataContract>, IRxNumberSearchAutoCompleteViewModel
    {
        public RxNumberSearchAutoCompleteViewModel(Func<IPatientController> patientController)
            : base(typeof(RxNumberSearchAutoCompleteViewModel).Name)
        {
            // The controller is resolved on first use, not when the view model is built.
            _patientController = new Lazy<IPatientController>(patientController);
        }

        public Guid? PatientUniqueId { get; set; }

        readonly Lazy<IPatientController> _patientController;
        private IPatientController PatientController { get { return _patientController.Value; } }

        protected override void CancelAllSearch()
        {
            PatientController.SearchPrescriptionsByPatient(null, null, false);
        }

        protected override void Search(bool direct = false)
        {
            if (PatientUniqueId.HasValue)
            {
                // The same search text fills both the patient-scoped SearchString and the
                // Keywords.
                var searchCriteria = new SearchStringByPatientSearchCriteriaDataContract()
                {
                    SearchStringByPatientDataContract = new SearchStringByPatientDataContract()
                    {
                        PatientUniqueId = PatientUniqueId.Value,
                        SearchString = SearchString
                    },
                    Keywords = SearchString
                };

                PatientController.SearchPrescriptionsByPatient(searchCriteria, SearchCallback, false);
            }
        }

        private void SearchCallback(RxNumberSearchResultDataContract[] result)
        {
            SetSearchResults(result);
        }
    }
}
