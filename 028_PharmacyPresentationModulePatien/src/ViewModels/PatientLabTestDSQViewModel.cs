/*
 * Fetches lab test results for the active patient from the DSQ service and shows them as a list of
 * item view models, with date filters, a loading flag and status messages. A load starts from
 * ValidateRefreshInitial, from LoadDSQLabTestCommand, or from any change to the quick, from or to
 * date filter. LoadDSQLabTestExecute checks eligibility, asks for DIS credentials if needed, then
 * hands off to LoadDSQLabTest on the UI thread, which builds the request objects, reuses one Bilby
 * object and awaits the query. The stored response and the list feed IsEmpty, EmptyMessage,
 * DsqLaboratoryMoreDataDSQ and ConsentText through RefreshBinding.
 */
using EO.WebBrowser;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using Syrafen.Shared.DSQ;
using Syrafen.Shared.DSQ.BusinessObjects;
using ConfigurationProperty = Infrastructure.DataContract.Enum.ConfigurationProperty;
using PatientLabTestDSQViewModelRes = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientLabTestDSQViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientLabTestDSQViewModel, IPatientLabTestDSQViewModel>))]
    public class PatientLabTestDSQViewModel : ContainerViewModel, IPatientLabTestDSQViewModel
    {
        #region Variables

        /// <summary>
        /// Lazy wrappers put off calling the injected factories until first use; each factory runs
        /// at most once, and later accesses reuse the same instance.
        /// </summary>
        private readonly Lazy<IPatientLabTestDSQController> _patientLabTestDSQControllerFactory;
        private readonly Lazy<IDisDataHandler> _disDataHandlerFactory;
        public PatientLabTestCompositeViewModel ParentCompositeViewModel { get; set; }

        #endregion Variables

        #region Properties

        /// <summary>
        /// Gets the patient lab test controller
        /// </summary>
        protected IPatientLabTestDSQController PatientLabTestDSQController
        {
            // The first read invokes the controller factory given to the constructor;
            // LoadDSQLabTest reads it to get common request information.
            get { return _patientLabTestDSQControllerFactory.Value; }
        }

        /// <summary>
        /// Gets the DIS dataHandler.
        /// </summary>
        /// <value>
        /// The DIS data handler.
        /// </value>
        public IDisDataHandler DisDataHandler
        {
            get
            {
                // LoadDSQLabTestExecute uses this handler only to show the DIS authentication view
                // when no usable credentials are stored.
                return _disDataHandlerFactory.Value;
            }
        }

        /// <summary>
        /// Gets the LoadLabTestCommand.
        /// </summary>
        public ICommand LoadDSQLabTestCommand
        {
            // Executes LoadDSQLabTestExecute; its can-execute always returns true, so eligibility
            // is checked inside the load itself.
            get { return _loadDSQLabTestCommand; }
        }

        private readonly DelegateCommand _loadDSQLabTestCommand;

        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="patientLabTestDSQControllerFactory">patientLabTestDSQControllerFactory</param>
        /// <param name="disDataHandlerFactory">disDataHandlerFactory</param>
        public PatientLabTestDSQViewModel(Func<IPatientLabTestDSQController> patientLabTestDSQControllerFactory,
            Func<IDisDataHandler> disDataHandlerFactory)
            : base(typeof(PatientLabTestDSQViewModel).Name)
        {
            // Assign Commands Instance
            _loadDSQLabTestCommand = new DelegateCommand(LoadDSQLabTestExecute, LoadDSQLabTestCanExecute);

            // Manage the IPatientLabTestDSQController by Lazy
            _patientLabTestDSQControllerFactory = new Lazy<IPatientLabTestDSQController>(patientLabTestDSQControllerFactory);
            _disDataHandlerFactory = new Lazy<IDisDataHandler>(disDataHandlerFactory);

            // With patientChanged false, _loadData stays true, so if the quick filter actually
            // changes to LastYear here, the setter recomputes the dates and starts a load at once.
            ResetDefault(false, true);
        }


        #endregion

        #region Methodes

        /// <summary>
        /// Reset the ViewModel state.
        /// </summary>
        public void ResetDefault(bool patientChanged, bool resetFilter)
        {
            // A patient change suppresses loads for the rest of the reset, so the filter reset
            // only recomputes dates. Example: ResetDefault(true, true) while on LastMonth switches
            // to LastYear with no load, whereas ResetDefault(false, true) would also load.
            _loadData = !patientChanged;

            // The setter returns early when the value is already LastYear, so in that case neither
            // the dates nor a load are triggered.
            if (resetFilter) { QuickDateFilterValue = QuickDateFilter.LastYear; }

            // The list setter refreshes bindings while the old response is still stored; the
            // response is cleared next, so the explicit RefreshBinding below makes the derived
            // texts see both as null.
            DsqLaboratoryTestList = null;
            _dsqLaboratoryTestListResponse = null;

            RefreshBinding();

            IsLoading = false;
            RaisePropertyChanged(() => IsEmpty);
            RaisePropertyChanged(() => EmptyMessage);
            RaisePropertyChanged(() => IsLoading);
            // Clearing this flag lets ValidateRefreshInitial run one automatic load for the new
            // patient.
            if (patientChanged) _alreadyLoadedForThisPatient = false;

            // Re-enables loads from later filter changes.
            _loadData = true;
        }


        /// <summary>
        /// Reset the default parameter if there is an error
        /// </summary>
        public void ResetError()
        {
            // Keeps the current filters and the already-loaded flag, clears the list and response,
            // and drops the loading state, so EmptyMessage falls back to its status checks.
            ResetDefault(false, false);
        }

        /// <summary>
        /// Validate if a refresh is required when the tab is initial
        /// </summary>
        public void ValidateRefreshInitial()
        {
            // At most one automatic load per patient until ResetDefault(true, …) clears the flag.
            // The flag is set even when the load exits early through ResetError, but while
            // IsLoading is true nothing runs and a later call can try again.
            if (!_alreadyLoadedForThisPatient)
            {
                if (IsLoading == false)
                {
                    LoadDSQLabTestExecute();
                    _alreadyLoadedForThisPatient = true;
                }
            }
        }

        /// <summary>
        /// Manage the OnLanguageChange
        /// </summary>
        /// <param name="culture"></param>
        public override void OnLanguageChange(CultureInfo culture)
        {
            // The base call updates the culture first, so the properties raised below re-read
            // localized texts.
            base.OnLanguageChange(culture);

            //prevent the quickDate filter from getting cleared by the QuickDateFilterList refresh
            QuickDateFilter savedQuickDateFilterValue = QuickDateFilterValue;
            // The list getter builds a new collection on every read, so a bound selector may drop
            // its selection; the saved value is written straight to the field to skip the setter's
            // date recompute and load.
            RaisePropertyChanged(() => QuickDateFilterList);
            _quickDateFilterValue = savedQuickDateFilterValue;
            RaisePropertyChanged(() => QuickDateFilterValue);

            // Status texts come from resources, so they are re-read in the new language.
            RaisePropertyChanged(() => EmptyMessage);
        }

        /// <summary>
        /// DSQs the lab test can execute.
        /// </summary>
        /// <returns>True/False</returns>
        private bool LoadDSQLabTestCanExecute()
        {
            return true;
        }

        #endregion

        #region Properties        

        /// <summary>
        /// DSQs that lab results can execute only if the user is using DIS connectivity and if patient is not marked deceased
        /// </summary>
        /// <returns>True/False</returns>
        private bool DsqLabResultsCanExecute()
        {
            // Guid.Empty means the user has no such role; the responsible-pharmacist path also
            // needs a logged-in DIS user.
            bool isUserHealthProfessional = ViewModelFactory.ApplicationContext.ActiveUser.HealthProfessionalUid != Guid.Empty;

            bool isUserResponsiblePharmacist = ViewModelFactory.ApplicationContext.ActiveUser.ResponsiblePharmacist != Guid.Empty
                                                        && ViewModelFactory.ApplicationContext.DisUserLogged;

            // Every condition must hold. The null check on ActivePatient comes before the calls
            // that take the patient, so short-circuiting keeps them from receiving null.
            return ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.Quebec) &&
                   ViewModelFactory.ApplicationContext.ActivePatient != null &&
                   Pharmacy.Presentation.DIS.DisDataHandler.IsPatientIncludedOnDIs(ViewModelFactory.ApplicationContext.ActivePatient) &&
                   (isUserHealthProfessional || isUserResponsiblePharmacist) &&
                   !ViewModelFactory.ApplicationContext.ActivePatient.IsDeceased();
        }

        /// <summary>
        /// Loads the lab tests
        /// </summary>
        private void LoadDSQLabTestExecute()
        {
            // Any failed condition clears the list and response through ResetError, and
            // EmptyMessage then explains the reason, such as offline, not linked or deceased.
            if (!DsqLabResultsCanExecute() || ViewModelFactory.ApplicationContext.DisUserWorkingOffline || ViewModelFactory.ApplicationContext.State != ApplicationContextState.Ready)
            {
                ResetError();
                return;
            }
            // Set before the credential prompt; if the user cancels, the failure callback runs
            // ResetError, which sets it back to false.
            IsLoading = true;
            DisCredentialContextDataContract disCredentialContext = new DisCredentialContextDataContract
            {
                Stage = DisAuthenticationStage.Login,
                UserUid = ViewModelFactory.ApplicationContext.ActiveUser.UserUid
            };

            // If no DIS credentials were entered by user then ask for them
            if (!ViewModelFactory.ApplicationContext.DisUserLogged ||
                ViewModelFactory.ApplicationContext.ActiveDisCredential.CertificateInformation == null)
            {
                // On success, the entered credentials go to LoadDSQLabTest on the UI thread; on
                // failure or cancel, the view is reset.
                DisDataHandler.ShowAuthenticationView(new DisCredentialContextParamDataContract
                {
                    DisCredentialContext = disCredentialContext
                },
                            (credentials) => Dispatcher.LaunchInUiThread(() => LoadDSQLabTest(credentials)),
                            () => Dispatcher.LaunchInUiThread(ResetError), false);
            }
            else
            {
                // Stored credentials are used directly when the user is logged in and a
                // certificate is present.
                Dispatcher.LaunchInUiThread(() => LoadDSQLabTest(ViewModelFactory.ApplicationContext.ActiveDisCredential));
            }

        }

        /// <summary>
        /// Loads the Lab Test
        /// </summary>
        private async void LoadDSQLabTest(Infrastructure.DataContract.DIS.DisCredential credentials)
        {
            // Checked again because the patient, offline mode or application state can change
            // between dispatching and running.
            if (!DsqLabResultsCanExecute() || ViewModelFactory.ApplicationContext.DisUserWorkingOffline || ViewModelFactory.ApplicationContext.State != ApplicationContextState.Ready)
            {
                ResetError();
                return;
            }

            // Force reading the DIS credentials to insure they are good
            var disCommonRequestInformationDataContract = PatientLabTestDSQController.ReadDisCommonRequestInformation(new ReadDisCommonRequestInformation
            {
                DataEntererUniqueId = ViewModelFactory.UserContextManager.Current.HealthProfessionalUid,
                ResponsiblePharmacistUniqueId = ViewModelFactory.UserContextManager.Current.ResponsiblePharmacist,
                EstablishmentUniqueId = ViewModelFactory.UserContextManager.Current.EstablishmentUniqueId,
                ThirdPartyUniqueId = DisHelper.GetDisThirdPartyUniqueId(ViewModelFactory.UserContextManager.Current.Province),
                // Don't exclude pharmacist signature on generate document
                ExcludePharmacist = false
            });
            // Nom prefers the establishment third party's name and falls back to the service
            // location's name when that is null.
            _dsqBureau = new DsqBureau()
            {
                Niu = disCommonRequestInformationDataContract.ServiceLocationCredential.PharmacyLicense,
                Nom = disCommonRequestInformationDataContract.ServiceLocation.EstablishmentThirdParty?.Name ?? disCommonRequestInformationDataContract.ServiceLocation.Name
            };

            // The professional is built from the data enterer returned by the controller, not from
            // the user context passed in the request.
            _dsqProfessionnel = new DsqProfessionnel()
            {
                Nom = disCommonRequestInformationDataContract.DataEnterer.LastName,
                Prenom = disCommonRequestInformationDataContract.DataEnterer.FirstName,
                NoPermis = disCommonRequestInformationDataContract.DataEnterer.ProfessionalLicense,
                Niu = disCommonRequestInformationDataContract.DataEntererLicense.License
            };

            // Root comes from the service location credential; these three objects are rebuilt on
            // each load and passed to LoadLaboAsync.
            _dsqProduit = new DsqProduit()
            {
                Root = disCommonRequestInformationDataContract.ServiceLocationCredential.CurrentOID,
                NomApplicationCourt = "Cyvivex",
                NomApplicationLong = "Cyvivex",
            };

            // The Bilby object is created once per view model, with the certificate decoded from
            // base64 and its password decrypted. Later loads and the double-click report reuse it
            // with the configuration captured here.
            if (bilbyObject == null)
            {
                bilbyObject = new Bilby.BilbyObject(new ConfigurationDataContract
                {
                    DsqPharmacyCertificate = Convert.FromBase64String(disCommonRequestInformationDataContract.ServiceLocationCredential.Certificate),
                    DsqPharmacyCertificatePassword = StrongPasswordEncrypter.Decrypt(disCommonRequestInformationDataContract.ServiceLocationCredential.PasswordCertificate),
                    DsqProcessingCodeShort = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.LabTestProcessingCode),
                    DsqWsBaseUrl = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.LabTestBaseURL),
                    DsqLogPath = ConfigurationManager.AppSettings["BilbyLogPath"],
                    DsqEnvironment = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.LabTestDSEEnvironment)
                });
            }

            // Checked again right before LoadKey, which reads the active patient's DIS key.
            if (!DsqLabResultsCanExecute() || ViewModelFactory.ApplicationContext.DisUserWorkingOffline || ViewModelFactory.ApplicationContext.State != ApplicationContextState.Ready)
            {
                ResetError();
                return;
            }
            // Loads the patient key together with the user's certificate serial number, the
            // configured issuer, the password and the main window's native handle.
            bilbyObject.LoadKey(ViewModelFactory.ApplicationContext.ActivePatient.DisPatient.PatientKey,
                credentials.CertificateInformation.SerialNumber,
                ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.DisCertificateIssuer),
                credentials.UserPassword,
                new WindowInteropHelper(Application.Current.MainWindow).Handle);

            // When the credential check does not report true, loading stops and the current list
            // is left as it was.
            if (bilbyObject?.IsBilbyCredentialOk != true)
            {
                IsLoading = false;
                MessageBox.Show("Credential: " + bilbyObject.IsBilbyCredentialOk);
                return;
            }

            // Patient values are captured before the await so the request uses one snapshot;
            // UniqueId is kept to spot a patient switch after the await.
            string lastName = ViewModelFactory.ApplicationContext.ActivePatient.LastName;
            string firstName = ViewModelFactory.ApplicationContext.ActivePatient.FirstName;
            string patientKey = ViewModelFactory.ApplicationContext.ActivePatient.DisPatient.PatientKey;
            Guid currentPatient = ViewModelFactory.ApplicationContext.ActivePatient.UniqueId;

            DsqPatient dsqPatient = new DsqPatient()
            {
                Nom = lastName,
                Prenom = firstName,
                Niu = patientKey,
            };

            // The current FromDateFilter and ToDateFilter are read when the call starts. Because
            // this runs on the dispatcher, the code after the await resumes on the UI thread.
            DsqLaboratoryTestListResponse dsqLaboratoryTestListResponse = await bilbyObject.LoadLaboAsync(_dsqProfessionnel, _dsqBureau, dsqPatient, _dsqProduit, FromDateFilter, ToDateFilter);

            // If the patient changed or was cleared during the await, the result is thrown away
            // and the list is replaced by an empty collection without storing the response.
            if (ViewModelFactory.ApplicationContext.ActivePatient == null ||
                ViewModelFactory.ApplicationContext.ActivePatient.UniqueId != currentPatient)
            {
                DsqLaboratoryTestList = new System.Collections.ObjectModel.ObservableCollection<PatientLabTestDSQItemViewModel>();
                RefreshBinding();
                IsLoading = false;
                return;
            }

            // Stored before the list is set, so the refresh in the list setter already sees this
            // response's error, remaining count and consent text.
            _dsqLaboratoryTestListResponse = dsqLaboratoryTestListResponse;

            // When Items is null, the list keeps whatever value it had before.
            if (_dsqLaboratoryTestListResponse.Items != null)
            {
                // Each result is wrapped one-to-one in an item view model, keeping the service's
                // order.
                DsqLaboratoryTestList = new System.Collections.ObjectModel.ObservableCollection<PatientLabTestDSQItemViewModel>(_dsqLaboratoryTestListResponse.Items.Select((DsqLaboratoryTestList result) =>
                {
                    return new PatientLabTestDSQItemViewModel(result);
                }));
            }

            // The error is logged but any items are still shown; EmptyMessage shows the error text
            // only when none of its earlier checks apply.
            if (_dsqLaboratoryTestListResponse.Exception != null)
            {
                ViewModelFactory.ViewModelContainer.Resolve<Infrastructure.DataContract.Interface.IApplicationLogger>().LogError(_dsqLaboratoryTestListResponse.Exception, ErrorCode.DSQService_PatientEpisodesListQuerySearchFailed, ViewModelFactory.UserContextManager.Current);
            }

            // Covers the case where Items was null and the list setter never ran.
            RefreshBinding();
            IsLoading = false;
        }

        /// <summary>
        /// Refresh all binding once the model is updated
        /// </summary>
        private void RefreshBinding()
        {
            // Every derived property is raised so bindings re-read the list and the stored
            // response together.
            RaisePropertyChanged(() => DsqLaboratoryTestList);
            RaisePropertyChanged(() => IsEmpty);
            RaisePropertyChanged(() => EmptyMessage);
            RaisePropertyChanged(() => DsqLaboratoryMoreDataDSQ);
            RaisePropertyChanged(() => ConsentText);
        }

        /// <summary>
        /// Quick Date Filter List
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<QuickDateFilter>> QuickDateFilterList
        {
            // Builds a new collection on every read, leaving out Default and the zero value.
            get
            {
                // Filter the enum value
                return new ObservableConcurrentCollection<EnumViewModel<QuickDateFilter>>(EnumViewModel<QuickDateFilter>.GetItems(null, filteredFunc: null).
                                                                                           Where(f => f.Value != QuickDateFilter.Default && f.Value != 0)); //The Enum Value 8 is being remove in view model
            }
        }

        /// <summary>
        /// Quick date filter value
        /// </summary>
        public QuickDateFilter QuickDateFilterValue
        {
            get { return _quickDateFilterValue; }
            set
            {
                // The equality guard stops a repeated selection of the same value from recomputing
                // the dates and reloading.
                if (_quickDateFilterValue == value)
                {
                    return;
                }

                _quickDateFilterValue = value;

                RaisePropertyChanged(() => QuickDateFilterValue);
                UpdateDateFilters();
            }
        }

        /// <summary>
        /// From date filter value
        /// </summary>
        public DateTime FromDateFilter
        {
            get { return _fromDateFilter; }
            set
            {
                if (_fromDateFilter == value)
                {
                    return;
                }

                _fromDateFilter = value;

                RaisePropertyChanged(() => FromDateFilter);
                // Editing either date marks the filter Customized by writing the field directly.
                // UpdateDateFilters has no case for Customized, so the typed dates stay and a load
                // starts. Example: setting From while on LastMonth gives Customized and keeps both
                // dates.
                _quickDateFilterValue = QuickDateFilter.Customized;
                UpdateDateFilters();
            }
        }

        /// <summary>
        /// To date filter value
        /// </summary>
        public DateTime ToDateFilter
        {
            get { return _toDateFilter; }
            set
            {
                if (_toDateFilter == value)
                {
                    return;
                }

                _toDateFilter = value;

                RaisePropertyChanged(() => ToDateFilter);
                _quickDateFilterValue = QuickDateFilter.Customized;
                UpdateDateFilters();
            }
        }

        /// <summary>
        /// Updates the date filters based on the quick date filter value
        /// </summary>
        private void UpdateDateFilters()
        {
            // Each preset sets To to today at midnight and From to now minus the period, including
            // the time of day. Example: LastWeek at 15:00 on the 10th gives From = the 3rd at
            // 15:00 and To = the 10th at 00:00. Other values leave the dates unchanged.
            switch (QuickDateFilterValue)
            {
                case QuickDateFilter.LastWeek:
                    _toDateFilter = DateTime.Today;
                    _fromDateFilter = DateTime.Now.AddDays(-7);
                    break;

                case QuickDateFilter.Last2Weeks:
                    _toDateFilter = DateTime.Today;
                    _fromDateFilter = DateTime.Now.AddDays(-14);
                    break;
                case QuickDateFilter.LastMonth:
                    _toDateFilter = DateTime.Today;
                    _fromDateFilter = DateTime.Now.AddMonths(-1);
                    break;

                case QuickDateFilter.Last3Months:
                    _toDateFilter = DateTime.Today;
                    _fromDateFilter = DateTime.Now.AddMonths(-3);
                    break;

                case QuickDateFilter.Last6Months:
                    _toDateFilter = DateTime.Today;
                    _fromDateFilter = DateTime.Now.AddMonths(-6);
                    break;

                case QuickDateFilter.LastYear:
                    _toDateFilter = DateTime.Today;
                    _fromDateFilter = DateTime.Now.AddYears(-1);
                    break;
            }

            // Raised in every case, so bindings pick up both the preset dates and a switch to
            // Customized.
            RaisePropertyChanged(() => QuickDateFilterValue);
            RaisePropertyChanged(() => ToDateFilter);
            RaisePropertyChanged(() => FromDateFilter);

            // False only during a ResetDefault for a changed patient.
            if (_loadData)
            {
                LoadDSQLabTestExecute();
            }
        }

        /// <summary>
        /// Gets the IsLoading.
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                // No equality check, so every set raises a change, including the same value.
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        /// <summary>
        /// Gets the IsEmpty
        /// </summary>
        public bool IsEmpty
        {
            // Both a null list and an empty list count as empty.
            get { return DsqLaboratoryTestList == null || DsqLaboratoryTestList.Count == 0; }
        }

        /// <summary>
        /// Gets the EmptyMessage
        /// </summary>
        public string EmptyMessage
        {
            get
            {
                // The order sets the priority: offline, not linked, deceased, service error, no
                // data; an empty string means items are shown. Example: a deceased patient with a
                // stored error shows the deceased message.
                if (ViewModelFactory.ApplicationContext.DisUserWorkingOffline)
                {
                    return PatientLabTestDSQViewModelRes.DisUserWorkingOffline;
                }
                if (ViewModelFactory.ApplicationContext.ActivePatient != null && !Pharmacy.Presentation.DIS.DisDataHandler.IsPatientIncludedOnDIs(ViewModelFactory.ApplicationContext.ActivePatient))
                {
                    return PatientLabTestDSQViewModelRes.PatientNotLinkedOnDIs;
                }

                if (ViewModelFactory.ApplicationContext.ActivePatient != null && ViewModelFactory.ApplicationContext.ActivePatient.IsDeceased())
                {
                    return PatientLabTestDSQViewModelRes.IsDeceased;
                }

                if (_dsqLaboratoryTestListResponse?.Exception != null)
                {
                    return String.Format(PatientLabTestDSQViewModelRes.ErrorOccured, _dsqLaboratoryTestListResponse.Exception.Message);
                }

                if (DsqLaboratoryTestList == null || DsqLaboratoryTestList.Count == 0)
                {
                    return PatientLabTestDSQViewModelRes.NoData;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the DsqLaboratoryTestList.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PatientLabTestDSQItemViewModel> DsqLaboratoryTestList
        {
            get { return dsqLaboratoryTestList; }
            set
            {
                // Every set refreshes all derived bindings, including a set to null.
                dsqLaboratoryTestList = value;
                RefreshBinding();
            }
        }

        /// <summary>
        /// Gets the DSQLaboratoryMoreDataDSQ
        /// </summary>
        public string DsqLaboratoryMoreDataDSQ
        {
            get
            {
                // With a null response, the lifted comparison is false and null is returned.
                // Example: RemainingQuantity 25 formats the resource text with 25.
                if (_dsqLaboratoryTestListResponse?.RemainingQuantity > 0)
                {
                    return string.Format(PatientLabTestDSQViewModelRes.MoreResultAvailable, _dsqLaboratoryTestListResponse.RemainingQuantity);
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the ConsentText
        /// </summary>
        public string ConsentText
        {
            get
            {
                // Null, empty or whitespace-only consent text all give null.
                if (_dsqLaboratoryTestListResponse != null && !string.IsNullOrWhiteSpace(_dsqLaboratoryTestListResponse.ConsentText))
                {
                    return _dsqLaboratoryTestListResponse.ConsentText;
                }
                return null;
            }
        }
        /// <summary>
        /// Gets the double click command of the lab test list.
        /// </summary>
        public ICommand DsqLaboratoryTestListDoubleClickCommand
        {
            get
            {
                // A new command instance is created on every read.
                return new DelegateCommand<PatientLabTestDSQItemViewModel>(DsqLaboratoryTestListDoubleClickExecute);
            }
        }

        /// <summary>
        /// Uses the Bilby object that LoadDSQLabTest created and keyed.
        /// </summary>
        private async void DsqLaboratoryTestListDoubleClickExecute(PatientLabTestDSQItemViewModel dsqLaboratoryTestList)
        {
            // A double-click with no row selected does nothing.
            if (dsqLaboratoryTestList == null)
            {
                return;
            }

            // The popup event is published only when the result is a non-null
            // DsqLaboratoryTestReportResponse.
            if (await bilbyObject.LoadLaboReportAsync(dsqLaboratoryTestList.DSQLaboratoryTestList) is DsqLaboratoryTestReportResponse response)
            {
                // The report response travels with the event as AdditionalData for the detail
                // popup.
                ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<DsqLaboratoryTestReportResponse>()
                {
                    Show = true,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.PatientLabTestDSQDetail,
                    AdditionalData = response
                };

                EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
            }
        }

        #endregion

        #region Variables

        /// <summary>
        /// Set on each LoadDSQLabTest and used only for the lab query.
        /// </summary>
        private DsqBureau _dsqBureau;
        private DsqProfessionnel _dsqProfessionnel;
        private DsqProduit _dsqProduit;

        #region BilbyObject 
        /// <summary>
        /// Created lazily on the first load and shared by later loads and the report fetch on
        /// double-click.
        /// </summary>
        private Bilby.BilbyObject bilbyObject;
        /// <summary>
        /// Set by ValidateRefreshInitial and cleared by ResetDefault when the patient changed.
        /// </summary>
        bool _alreadyLoadedForThisPatient = false;

        #endregion

        /// <summary>
        /// _loadData gates the automatic load in UpdateDateFilters.
        /// </summary>
        private bool _loadData, _isLoading;
        private DateTime _fromDateFilter, _toDateFilter;
        private QuickDateFilter _quickDateFilterValue;
        /// <summary>
        /// Last response accepted for the current patient; ResetDefault clears it.
        /// </summary>
        private DsqLaboratoryTestListResponse _dsqLaboratoryTestListResponse;
        private System.Collections.ObjectModel.ObservableCollection<PatientLabTestDSQItemViewModel> dsqLaboratoryTestList;
        #endregion
    }
}
