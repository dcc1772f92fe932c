/*
 * Extends the shared DIS patient search with address, city, province, country and middle-name
 * criteria. It adds a two-step lookup: a search fills the result list, and ShowDetail then runs a
 * demographic search for the selected entry to fetch its full details. Setters for the extra
 * criteria re-run EnableSearch. GatherSearchParameters and RefreshSearchParameters move those
 * criteria into and out of the keyword dictionary, after the base call handles the rest.
 * OnSearchRefresh records whether the search came from a consult or create-patient workflow, and
 * Close reads those flags to decide whether to hand control back through the refresh event's
 * cancel callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.DIS;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.Workflow;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.NL
{
    public class PatientSearchDisViewModelNL : PatientSearchDisViewModel, IPatientSearchDisViewModelNL
    {
        /// <summary>
        /// Back the extra search criteria; each setter skips unchanged values and otherwise
        /// re-evaluates EnableSearch.
        /// </summary>
        private string _searchAddress;
        private string _searchCity;
        private string _searchProvince;
        private string _searchCountry;
        private string _searchMiddleName;

        /// <summary>
        /// Holds the patient returned by the demographic lookup; null means details have not been
        /// fetched for the current selection, since SetSelectedPatient clears it.
        /// </summary>
        private PatientDisDataModel _selectedPatientDemographic;
        /// <summary>
        /// Starts true; the IsCancelEnabled override stores it and signals the Cancel command
        /// rather than raising a property change.
        /// </summary>
        private bool _isCancelEnabled;

        /// <summary>
        /// Set by OnSearchRefresh and read by Close; at most one can be true, because they test
        /// different workflow types.
        /// </summary>
        private bool _isFromConsultPatient;
        private bool _isFromCreatePatient;

        public PatientSearchDisViewModelNL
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

            // No details and no searching until EnableSearch finds enough criteria.
            SelectedPatientDemographic = null;
            IsSearchEnabled = false;

            _isCancelEnabled = true;

            _isFromConsultPatient = false;
            _isFromCreatePatient = false;
        }

        protected override void EnableSearch()
        {
            // && binds tighter than ||, so search is enabled by a non-empty PHN of exactly 12
            // characters, or by a last name paired with a first name, a birth date or a middle
            // name. Example: PHN of 11 characters plus last name only gives false; adding a first
            // name gives true. Address, city, province and country call this method but never
            // enable search on their own.
            IsSearchEnabled = !string.IsNullOrEmpty(SearchPhn)
                              && SearchPhn.Count() == 12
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
        /// Picks the select-specific wording when the select message shows, otherwise the generic
        /// text. The message is visible when either message applies. Message and MessageVisible are
        /// plain auto-properties, so the caller must raise their change notifications afterwards.
        /// </summary>
        private void SetSearchWarningMessage()
        {
            Message = IsSelectMessageVisible
                          ? Resources.PatientSearchDisViewModel.AlertTextDecoratorSelect_Content
                          : Resources.PatientSearchDisViewModel.AlertTextDecorator_Content;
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
        /// Copies the selected model's PHN, ECID and patient key onto its underlying search result
        /// before the base call. Then it drops any fetched demographic, so details must be fetched
        /// again for the new selection. The cast throws if the result is not a
        /// PatientSearchResultDataContract.
        /// </summary>
        protected override void SetSelectedPatient()
        {
            if (SelectedPatient != null
                && SelectedPatient.PatientDisSearchResult != null)
            {
                ((Pharmacy.DataContract.Search.PatientSearchResultDataContract)SelectedPatient.PatientDisSearchResult).Phn = SelectedPatient.Phn;
            }

            if (SelectedPatient != null
                && SelectedPatient.PatientDisSearchResult != null)
            {
                SelectedPatient.PatientDisSearchResult.Ecid = SelectedPatient.Ecid;
            }

            if (SelectedPatient != null
                && SelectedPatient.PatientDisSearchResult != null)
            {
                SelectedPatient.PatientDisSearchResult.PatientKey = SelectedPatient.PatientKey;
            }

            base.SetSelectedPatient();

            SelectedPatientDemographic = null;

            // Both values derive from SelectedPatientDemographic and IsPatientSelected, which just
            // changed, so the bindings are told explicitly.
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
            // Equal values return early, so rebinding the same text neither notifies nor re-runs
            // EnableSearch.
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
            // Raises only its own change; callers raise IsDetailAvailable and the other dependent
            // flags.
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

        /// <summary>
        /// Setting a new value re-queries the Cancel command's CanExecute instead of raising a
        /// property change.
        /// </summary>
        public override bool IsCancelEnabled
        {
            get => _isCancelEnabled;
            set
            {
                if (value == _isCancelEnabled)
                {
                    return;
                }

                _isCancelEnabled = value;
                Cancel.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// With an active ConsultPatient workflow, the parameters are attached to that workflow as
        /// request data under a fixed key, and SetData is called with the same key. Any other case,
        /// including no active workflow, goes to the base.
        /// </summary>
        protected override void StartWorkflowAddRequestData(WorkflowPatientSearchDataContract searchParameters)
        {
            if (ViewModelFactory.ApplicationContext.ActiveWorkflow != null
                && ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.ConsultPatient)
            {
                var workflowDataContext = ViewModelFactory.ApplicationContext.ActiveWorkflow;
                workflowDataContext.TryAddRequestData("PublishPatientSearchDisParametersRequest"
                        , searchParameters);
                workflowDataContext.SetData("PublishPatientSearchDisParametersRequest");
            }
            else
            {
                base.StartWorkflowAddRequestData(searchParameters);
            }
        }

        protected override void OnSearchStateChange(PatientSearchDisActivation e)
        {
            // Each state change re-enables cancel before the base handles it.
            IsCancelEnabled = true;

            base.OnSearchStateChange(e);
        }

        protected override void OnSearchRefresh(PatientDisSearchRefreshEvent e)
        {
            // True only for a non-null event in patient-creation context whose workflow is
            // ConsultPatient; a null event or a null workflow gives false.
            _isFromConsultPatient = e != null
                                    && e.PatientCreationContext
                                    && e.CurrentWorkflow != null
                                    && e.CurrentWorkflow.WorkflowType == WorkflowType.ConsultPatient;

            _isFromCreatePatient = e != null
                                   && e.PatientCreationContext
                                   && e.CurrentWorkflow != null
                                   && e.CurrentWorkflow.WorkflowType == WorkflowType.CreatePatient;


            // Cancel stays enabled only when the search came from one of those two workflows; any
            // other refresh, including a null event, disables it.
            IsCancelEnabled = _isFromConsultPatient || _isFromCreatePatient;

            base.OnSearchRefresh(e);
        }

        protected override void Close(bool closeOnly)
        {
            // When only closing a search opened from consult or create-patient, the view is hidden
            // through OnSearchStateChange (which also re-enables cancel) and the cancel callback
            // of LastSearchRefreshEvent returns control to that workflow. All other closes go to
            // the base.
            if (closeOnly && (_isFromConsultPatient || _isFromCreatePatient))
            {
                OnSearchStateChange(new PatientSearchDisActivation { IsVisible = false });
                LastSearchRefreshEvent.CancelPatientWorkflowCallback.Invoke();
            }
            else
            {
                base.Close(closeOnly);
            }
        }

        /// <summary>
        /// Without a patient, the typed PHN is sent with an empty key and ECID; with a patient, its
        /// own key, PHN and ECID are sent.
        /// </summary>
        protected override WorkflowPatientSearchDataContract GenerateDemographicParameters(PatientDisDataModel patient)
        {
            return new WorkflowPatientSearchDataContract
                   {
                       DemographicSearch = new PatientDemographicSearchParametersDataContract
                                           {
                                               PatientKey = patient == null
                                                                ? string.Empty
                                                                : patient.PatientKey,
                                               Phn = patient == null
                                                         ? SearchPhn
                                                         : patient.Phn,
                                               ECID = patient == null
                                                          ? string.Empty
                                                          : patient.Ecid
                                           }
                   };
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
            // The count passed on is 1 for a successful response with a result, otherwise 0, so
            // the five-or-more branch of ProcessResult never applies here.
            ProcessResult(response.Status == DisResponseStatus.Success && response.Result != null ? 1 : 0,
                response,
                () =>
                {
                    // The model is flagged as a detailed result. It is added to the list only when
                    // no detail fetch for an existing entry is running, so fetching details does
                    // not duplicate that entry. It is then made both the selection and the
                    // demographic.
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

                    RefreshCommand();

                    IsFetchingDetails = false;
                });
        }

        /// <summary>
        /// Stops the timer and records seconds, e.g. 2350 ms gives 2.35. Five or more results set
        /// the refine-search text and the error flag but still run the callback. One to four run
        /// the callback first and then clear the error. A count of zero or less shows the joined
        /// visible issues when the response has any, or else an authentication or no-result
        /// message. Search and reset are re-enabled on every path.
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
                        SearchResultIssues = Resources.PatientSearchDisViewModel.RefineSearch;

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
                    // Each visible issue text is followed by a newline, e.g. visible "A" and "B"
                    // give "A\nB\n"; hidden issues are dropped.
                    SearchResultIssues = response
                       .Issues
                       .Where(i => i.Visible)
                       .Aggregate(string.Empty,
                           (text, i) => text + i.Text + Environment.NewLine);

                    IsError = true;
                    break;
                default:
                    SearchResultIssues = response.Status == DisResponseStatus.AuthenticationError
                                             ? Resources.PatientSearchDisViewModel.AuthenticationError
                                             : Resources.PatientSearchDisViewModel.Search_NoResult;

                    IsError = true;
                    break;
            }

            IsSearchEnabled = true;
            IsResetEnabled = true;
        }

        protected override void RefreshSearchParameters(Dictionary<Infrastructure.Common.Search.SearchKeyword, object> criterias)
        {
            // Base criteria are restored first. Only keys present in the dictionary change a
            // field; absent keys leave the current value. A key mapped to null would throw on
            // ToString.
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

        /// <summary>
        /// Empty criteria are left out of the dictionary. Dictionary.Add throws if the base result
        /// already holds the same key.
        /// </summary>
        protected override Dictionary<Infrastructure.Common.Search.SearchKeyword, object> GatherSearchParameters()
        {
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
            // The import is described by the patient's key and ECID, with the question bypassed
            // and the importing flag set. It is passed with the patient converted to a data
            // contract and a null first argument.
            var saveData = new DisPatientSaveDataContract
                           {
                               BypassQuestion = true,
                               PatientKey = patient.PatientKey,
                               Ecid = patient.Ecid,
                               IsImporting = true
                           };

            WorkflowClientController.StartCreationPatientFile(new CreationPatientFileParameter(null
                                                                                                   , new WorkflowPatientCompositeDataContract
                                                                                                     {
                                                                                                         DisPatientSaveData = saveData,
                                                                                                         Patient = patient.ToPatientDataContract()
                                                                                                     }));
        }

        /// <summary>
        /// Each setter re-runs EnableSearch as the fields are cleared. MessageVisible is an
        /// auto-property, so its change is raised by hand.
        /// </summary>
        protected override void ResetSearchParameters()
        {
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
