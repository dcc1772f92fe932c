/*
 * Extends the shared DIS patient search with address, city, province, country and middle-name
 * criteria. It adds a detail lookup that fetches full demographics for the selected result. Search
 * is gated on a 9-character PHN or on a last name paired with a first name, birth date or middle
 * name. The PHN doubles as the patient key: it is written into the selected search result and sent
 * as the key when importing. Gather and refresh methods move the extra criteria into and out of
 * the keyword dictionary after the base call.
 */
using Infrastructure.DataContract.DIS;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.DIS;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientSearchDisViewModelAB : PatientSearchDisViewModel, IPatientSearchDisViewModelAB
    {
        /// <summary>
        /// Back the extra search criteria; each setter skips unchanged values and otherwise re-runs
        /// EnableSearch.
        /// </summary>
        private string _searchAddress;
        private string _searchCity;
        private string _searchProvince;
        private string _searchCountry;
        private string _searchMiddleName;
        /// <summary>
        /// Patient returned by the detail lookup; null means the current selection has no fetched
        /// details, since SetSelectedPatient clears it.
        /// </summary>
        private PatientDisDataModel _selectedPatientDemographic;

        public PatientSearchDisViewModelAB
            (
                IDisPatientSearchWorkflowProxy patientSearchWorkflowProxy,
                Func<IWorkflowClientController> workflowClientController,
                Func<IDisDataHandler> disDataHandlerFactory
            ) : base(patientSearchWorkflowProxy, workflowClientController, disDataHandlerFactory)
        {
            // Show detail can run only while a patient is selected; patient-not-found can always
            // run.
            ShowDetailCommand = new DelegateCommand(ShowDetail, () => IsPatientSelected);
            PatientNotFoundCommand = new DelegateCommand(OnPatientNotFound, () => true);

            SelectedPatientDemographic = null;
            IsSearchEnabled = false;
        }

        protected override void EnableSearch()
        {
            // && binds tighter than ||, so a non-empty PHN of exactly 9 characters is enough on
            // its own. Otherwise a last name must come with a first name, a birth date or a middle
            // name. Example: PHN of 10 characters with last name and birth date still gives true
            // through the second branch. Address, city, province and country never enable search
            // alone.
            IsSearchEnabled = !string.IsNullOrEmpty(SearchPhn)
                              && SearchPhn.Count() == 9
                              || (!string.IsNullOrEmpty(SearchFirstName)
                                  && !string.IsNullOrEmpty(SearchLastName)
                                  || (!string.IsNullOrEmpty(SearchLastName)
                                      && SearchBirthDate != null)
                                  || (!string.IsNullOrEmpty(SearchLastName)
                                      && !string.IsNullOrEmpty(SearchMiddleName)));
        }

        /// <summary>
        /// Gets a value indicating whether the selected patient is fetched from Source (with details)
        /// </summary>
        public override bool IsDetailAvailable => SelectedPatientDemographic != null;

        /// <summary>
        /// Gets a value indicating whether the selected patient is not fetched from Source (No details)
        /// </summary>
        public override bool IsDetailNotAvailable => IsPatientSelected && !IsDetailAvailable;

        /// <summary>
        /// Gets or sets the message on to be displayed on the search UI
        /// </summary>
        public override string Message { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether message is visible or not
        /// </summary>
        public bool MessageVisible { get; set; }

        /// <summary>
        /// Import needs fetched details and a patient-search context.
        /// </summary>
        public override bool IsImportEnabled => IsDetailAvailable && IsPatientSearchContext;

        public override bool IsImportMessageVisible => IsDetailAvailable && IsImportVisible;

        public override bool IsSelectMessageVisible => IsDetailAvailable && IsSelectVisible;

        /// <summary>
        /// Select wording when the select message shows, otherwise the generic alert. Both
        /// properties are auto-properties, so callers must raise their change notifications.
        /// </summary>
        private void SetSearchWarningMessage()
        {
            Message = IsSelectMessageVisible
                          ? Resources.PatientSearchDisViewModelAB.AlertTextDecoratorSelect_Content
                          : Resources.PatientSearchDisViewModelAB.AlertTextDecorator_Content;
            MessageVisible = IsSelectMessageVisible || IsImportMessageVisible;
        }

        /// <summary>
        /// Selecting needs fetched details, a selection, enabled search, and a creation or DIS-add
        /// context.
        /// </summary>
        public override bool IsSelectEnabled => IsDetailAvailable
                                                && IsPatientSelected
                                                && IsSearchEnabled
                                                && (IsPatientCreationContext
                                                    || IsPatientDisAddContext);


        /// <summary>
        /// Writes the selected model's PHN into its search result's PatientKey before the base
        /// call. It then drops any fetched demographic, so details must be fetched again for the
        /// new selection.
        /// </summary>
        protected override void SetSelectedPatient()
        {
            if (SelectedPatient != null
                && SelectedPatient.PatientDisSearchResult != null)
            {
                SelectedPatient.PatientDisSearchResult.PatientKey = SelectedPatient.Phn;
            }

            base.SetSelectedPatient();

            SelectedPatientDemographic = null;

            // These flags derive from values that just changed, so the bindings are told
            // explicitly.
            RaisePropertyChanged(() => IsDetailAvailable);
            RaisePropertyChanged(() => IsDetailNotAvailable);

            RefreshCommand();
        }

        /// <summary>
        /// Gets or sets the patient's address to use in the search
        /// </summary>
        public string SearchAddress
        {
            get => _searchAddress;
            // Equal values return early, so no notification is raised and EnableSearch is not
            // re-run.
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

        /// <summary>
        /// Gets or sets the patient's city to use in the search
        /// </summary>
        public string SearchCity
        {
            get => _searchCity;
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

        /// <summary>
        /// Gets or sets the patient's province to use in the search
        /// </summary>
        public string SearchProvince
        {
            get => _searchProvince;
            set
            {
                if (_searchProvince == value)
                {
                    return;
                }

                _searchProvince = value;
                RaisePropertyChanged(() => SearchProvince);
                EnableSearch();
            }
        }

        /// <summary>
        /// Gets or sets the patient's country to use in the search
        /// </summary>
        public string SearchCountry
        {
            get => _searchCountry;
            set
            {
                if (_searchCountry == value)
                {
                    return;
                }

                _searchCountry = value;
                RaisePropertyChanged(() => SearchCountry);
                EnableSearch();
            }
        }

        /// <summary>
        /// Gets or sets the patient's middle name to use in the search
        /// </summary>
        public string SearchMiddleName
        {
            get => _searchMiddleName;
            set
            {
                if (_searchMiddleName == value)
                {
                    return;
                }

                _searchMiddleName = value;
                RaisePropertyChanged(() => SearchMiddleName);
                EnableSearch();
            }
        }

        /// <summary>
        /// Gets or sets the selected patient's demographic
        /// </summary>
        public PatientDisDataModel SelectedPatientDemographic
        {
            get => _selectedPatientDemographic;
            // Raises only its own change; dependent flags are raised by callers.
            set
            {
                if (_selectedPatientDemographic == value)
                {
                    return;
                }

                _selectedPatientDemographic = value;
                RaisePropertyChanged(() => SelectedPatientDemographic);
            }
        }

        public DelegateCommand ShowDetailCommand { get; private set; }

        public DelegateCommand PatientNotFoundCommand { get; private set; }

        /// <summary>
        /// Fetches full details for the current selection.
        /// </summary>
        private void ShowDetail()
        {
            RunDemographicSearch(SelectedPatient);
        }

        protected override void ProcessDemographicResult(DisQueryResponse<PatientDisSearchResultDataContract> response)
        {
            // The count is 1 for a successful response with a result, otherwise 0. The callback
            // adds the new detailed model to the list only when no detail fetch for an existing
            // entry is running, then makes it the selection and the demographic. Unlike
            // SetSelectedPatient, this callback does not call RefreshCommand.
            ProcessResult(response.Status == DisResponseStatus.Success && response.Result != null ? 1 : 0,
                response,
                () =>
                {
                    var newPatient = new PatientDisDataModel(response.Result, true);

                    if (!IsFetchingDetails)
                    {
                        Patients.Add(newPatient);
                    }

                    SelectedPatient = newPatient;
                    // Set after SelectedPatient, because SetSelectedPatient nulls this field.
                    SelectedPatientDemographic = newPatient;

                    RaisePropertyChanged(() => IsDetailAvailable);
                    SetSearchWarningMessage();
                    RaisePropertyChanged(() => Message);
                    RaisePropertyChanged(() => MessageVisible);
                    RaisePropertyChanged(() => IsDetailNotAvailable);

                    IsFetchingDetails = false;
                });
        }

        /// <summary>
        /// Stops the timer and records seconds, e.g. 800 ms gives 0.8. Five or more results set the
        /// refine-search text and the error flag but still run the callback. One to four run it and
        /// clear the error. A count of zero or less reports the response issues, or else an
        /// authentication or no-result message. Search and reset are re-enabled on every path.
        /// </summary>
        protected override void ProcessResult(int nbResults, DisResponse response, Action processResponse)
        {
            SearchStopWatch.Stop();
            SearchSpeed = SearchStopWatch.ElapsedMilliseconds / 1000d;

            switch (nbResults)
            {
                case int n when n > 0:
                {
                    if (nbResults >= 5)
                    {
                        SearchResultIssues = Resources.PatientSearchDisViewModelAB.RefineSearch;

                        IsError = true;
                        processResponse.Invoke();
                    }
                    else
                    {
                        processResponse.Invoke();
                        IsError = false;
                        SearchResultIssues = string.Empty;
                    }
                }
                    break;
                case int _ when response.Issues != null:
                    // Each visible issue adds one line. An issue flagged RefineQuery shows the
                    // refine-search text from the PatientSearchDisViewModel resources instead of
                    // its own text, e.g. visible "A" plus one refine issue gives "A\n" followed by
                    // that text and a newline.
                    SearchResultIssues = response
                       .Issues
                       .Where(i => i.Visible)
                       .Aggregate(string.Empty,
                           (text, i)
                               => text + (i.RefineQuery
                                              ? Presentation.Module.Patient.ViewModels.Resources.PatientSearchDisViewModel.RefineSearch
                                              : i.Text)
                                       + Environment.NewLine);

                    IsError = true;
                    break;
                default:
                    SearchResultIssues = response.Status == DisResponseStatus.AuthenticationError
                                             ? Resources.PatientSearchDisViewModelAB.AuthenticationError
                                             : Resources.PatientSearchDisViewModelAB.Search_NoResult;

                    IsError = true;
                    break;
            }

            IsSearchEnabled = true;
            IsResetEnabled = true;
        }

        protected override void RefreshSearchParameters(Dictionary<Infrastructure.Common.Search.SearchKeyword, object> criterias)
        {
            // Base criteria are restored first. Absent keys leave fields unchanged, and a key
            // mapped to null would throw on ToString.
            base.RefreshSearchParameters(criterias);

            if (criterias.ContainsKey(Infrastructure.Common.Search.SearchKeyword.Address))
            {
                SearchAddress = criterias[Infrastructure.Common.Search.SearchKeyword.Address].ToString();
            }

            if (criterias.ContainsKey(Infrastructure.Common.Search.SearchKeyword.MiddleName))
            {
                SearchMiddleName = criterias[Infrastructure.Common.Search.SearchKeyword.MiddleName].ToString();
            }

            if (criterias.ContainsKey(Infrastructure.Common.Search.SearchKeyword.City))
            {
                SearchCity = criterias[Infrastructure.Common.Search.SearchKeyword.City].ToString();
            }

            if (criterias.ContainsKey(Infrastructure.Common.Search.SearchKeyword.StateProvince))
            {
                SearchProvince = criterias[Infrastructure.Common.Search.SearchKeyword.StateProvince].ToString();
            }

            if (criterias.ContainsKey(Infrastructure.Common.Search.SearchKeyword.Country))
            {
                SearchCountry = criterias[Infrastructure.Common.Search.SearchKeyword.Country].ToString();
            }
        }

        protected override Dictionary<Infrastructure.Common.Search.SearchKeyword, object> GatherSearchParameters()
        {
            // Empty criteria are omitted. Dictionary.Add throws if the base result already holds
            // the key.
            var parameters = base.GatherSearchParameters();

            if (!string.IsNullOrEmpty(SearchAddress))
            {
                parameters.Add(Infrastructure.Common.Search.SearchKeyword.Address, SearchAddress);
            }

            if (!string.IsNullOrEmpty(SearchMiddleName))
            {
                parameters.Add(Infrastructure.Common.Search.SearchKeyword.MiddleName, SearchMiddleName);
            }

            if (!string.IsNullOrEmpty(SearchCity))
            {
                parameters.Add(Infrastructure.Common.Search.SearchKeyword.City, SearchCity);
            }

            if (!string.IsNullOrEmpty(SearchProvince))
            {
                parameters.Add(Infrastructure.Common.Search.SearchKeyword.StateProvince, SearchProvince);
            }

            if (!string.IsNullOrEmpty(SearchCountry))
            {
                parameters.Add(Infrastructure.Common.Search.SearchKeyword.Country, SearchCountry);
            }

            return parameters;
        }

        protected override void StartCreatePatientWorkflow(PatientDisDataModel patient)
        {
            // The patient's PHN is sent as the import key, with the question bypassed and
            // importing flagged. It is passed with the converted patient and a null first
            // argument.
            var saveData = new DisPatientSaveDataContract
                           {
                               BypassQuestion = true,
                               PatientKey = patient.Phn,
                               IsImporting = true
                           };

            WorkflowClientController.StartCreationPatientFile(new CreationPatientFileParameter(null
                                                                                                   , new WorkflowPatientCompositeDataContract
                                                                                                     {
                                                                                                         DisPatientSaveData = saveData,
                                                                                                         Patient = patient.ToPatientDataContract()
                                                                                                     }));
        }

        protected override void ResetSearchParameters()
        {
            // Clearing runs each setter, so EnableSearch re-evaluates. MessageVisible needs a
            // manual change notification.
            base.ResetSearchParameters();

            SearchMiddleName = string.Empty;
            SearchAddress = string.Empty;
            SearchCity = string.Empty;
            SearchCountry = string.Empty;
            SearchProvince = string.Empty;
            MessageVisible = false;

            RaisePropertyChanged(() => MessageVisible);
        }
    }
}
