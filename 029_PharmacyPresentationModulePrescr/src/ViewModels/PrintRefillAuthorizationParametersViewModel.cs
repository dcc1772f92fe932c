/*
 * Collects the options for printing or sending refill authorization requests for a set of
 * prescription services, then publishes them as one
 * PublishPrintRefillAuthorizationNewParametersEvent. A ShowPrintRefillAuthorizationParametersEvent
 * starts the flow. Load splits the services into Binding and BindingExcluded,
 * RefreshListHealthProfesionnal resolves the prescribers and, in electronic mode, asks TorsaTro
 * for their clinics, and RefreshPrescriptionList turns the answer into per-prescriber detail rows.
 * ValidateCallListERarByPrescription then fetches the electronic request status, or reuses the
 * cached one, and pushes it into those rows. Prescriber search, clinic changes, priority, consent
 * and the two in-progress flags all feed ProcessCommand's can-execute check. Process and Cancel
 * both publish the parameters and then reset every option through SetDefaultValues.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infrastructure.Common.Exception;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.TorsaTro;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.TorsaTro.Enum;
using Infrastructure.DataContract.Prescription;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Controller;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Helper;
using Pharmacy.Presentation.Module.Prescription.ViewModels.Resources;
using Infrastructure.DataContract.Interface;
using Pharmacy.Presentation.TorsaTro.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.DataContract;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// View model behind the refill authorization parameters popup, converted to its interface for
    /// binding through ViewModelConverter. Its bound data is the list of prescription services in
    /// Binding.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PrintRefillAuthorizationParametersViewModel, IPrintRefillAuthorizationParametersViewModel>))]
    public class PrintRefillAuthorizationParametersViewModel : ContainerViewModel<List<PrescriptionServiceDataContract>>, IPrintRefillAuthorizationParametersViewModel, INavigationAware
    {
        /// <summary>
        /// The controller, helper and search view model are wrapped in Lazy, so each factory passed
        /// to the constructor runs only on first use.
        /// </summary>
        private readonly Lazy<ITorsaTroController> _torsaTroController;
        private readonly Lazy<IPrescriptionControllerHelper> _prescriptionController;
        private readonly Lazy<IPrescriberSearchViewModel> _prescriberSearchViewModel;
        private readonly Lazy<ITorsaTroErrorViewModel> _torsaTroErrorViewModel;

        /// <summary>
        /// Cached electronic request status answer, reused by later refreshes until
        /// SetDefaultValues clears it; null means it must be requested again.
        /// </summary>
        private TorsaTroListERarPrescriptionResponseDataContract _torsaTroErarPrescription;
        /// <summary>
        /// Backing field of Prescriber, also read directly by ProcessCanExecute; null means no
        /// prescriber was chosen and rows are grouped by each service's own prescriber.
        /// </summary>
        internal HealthProfessionalDataContract PrescriberInternal;
        /// <summary>
        /// Backing fields for the included rows and for the rows built from BindingExcluded.
        /// </summary>
        private ObservableConcurrentCollection<IPrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel> _printRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel;
        private ObservableConcurrentCollection<IPrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel> _printRefillAuthorizationHealthProfessionalPrescriptionsExcludedDetailViewModel;

        private ITorsaTroController TorsaTroController
        {
            get { return _torsaTroController.Value; }
        }

        private IPrescriptionControllerHelper PrescriptionControllerHelper
        {
            get { return _prescriptionController.Value; }
        }

        /// <summary>
        /// On the first read this creates the search view model and attaches the three search
        /// handlers. Later reads skip the subscription because the Lazy is already created, so the
        /// handlers are attached only once.
        /// </summary>
        public IPrescriberSearchViewModel PrescriberSearchViewModel
        {
            get
            {
                if (!_prescriberSearchViewModel.IsValueCreated)
                {
                    _prescriberSearchViewModel.Value.SearchResultChosenEvent += OnPrescriberSearchSelectionEvent;
                    _prescriberSearchViewModel.Value.SearchStringChangingEvent += OnPrescriberSearchStringChangingEvent;
                    _prescriberSearchViewModel.Value.SearchStringChangedEvent += OnPrescriberSearchStringChangedEvent;
                }

                return _prescriberSearchViewModel.Value;
            }
        }

        public ITorsaTroErrorViewModel TorsaTroErrorViewModel
        {
            get { return _torsaTroErrorViewModel.Value; }
        }

        /// <summary>
        /// Services kept out of the electronic flow: in electronic mode, verbal prescriptions
        /// without a prescriber, plus services whose prescriber could not be found.
        /// </summary>
        public List<PrescriptionServiceDataContract> BindingExcluded { get; set; }

        /// <summary>
        /// Guards reads of BindingExcluded: returns default(T) when it is null, so
        /// GetValueExcluded(() =&gt; BindingExcluded.Any()) yields false instead of throwing.
        /// </summary>
        protected T GetValueExcluded<T>(Func<T> f)
        {
            if (BindingExcluded == null)
            {
                return default(T);
            }

            return f.Invoke();
        }

        /// <summary>
        /// Stores the factories lazily, wires the two commands and subscribes to the show and
        /// application-inactive events. Nothing is loaded until a show event arrives.
        /// </summary>
        public PrintRefillAuthorizationParametersViewModel(
            Func<ITorsaTroController> torsaTroController,
            Func<IPrescriptionControllerHelper> prescriptionControllerHelper,
            Func<IPrescriberSearchViewModel> prescriberSearchViewModelFactory
            )
            : base(typeof(PrintRefillAuthorizationParametersViewModel).Name)
        {
            _torsaTroController = new Lazy<ITorsaTroController>(torsaTroController);
            _prescriptionController = new Lazy<IPrescriptionControllerHelper>(prescriptionControllerHelper);

            _torsaTroErrorViewModel = GetViewModelFactory<ITorsaTroErrorViewModel>();
            _prescriberSearchViewModel = new Lazy<IPrescriberSearchViewModel>(prescriberSearchViewModelFactory);

            // Commands
            ProcessCommand = new DelegateCommand(ExecuteProcess, ProcessCanExecute);
            CancelCommand = new DelegateCommand(ExecuteCancel);

            // Events
            EventManager.Subscribe<ApplicationInactiveEvent>((e) => ExecuteCancel());
            // Because of the ApplicationInactiveEvent subscription above, the application going
            // inactive acts like Cancel: a cancelled parameters event is published and the options
            // are reset.
            EventManager.Subscribe<ShowPrintRefillAuthorizationParametersEvent>(OnShowPrintRefillAuthorizationParameters);
        }

        /// <summary>
        /// Loads the services carried by the event before asking the shell to open the ribbon smart
        /// popup for refill authorization.
        /// </summary>
        private void OnShowPrintRefillAuthorizationParameters(ShowPrintRefillAuthorizationParametersEvent obj)
        {
            Load(obj.PrescriptionServices);

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintRefillAuthorization
            });
        }

        /// <summary>
        /// Ignores an empty choice. Otherwise the chosen value is cast to a health professional,
        /// and the rows are rebuilt so that every service is grouped under that prescriber.
        /// </summary>
        private void OnPrescriberSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            Prescriber = (HealthProfessionalDataContract)e.Choice.Value;
            RefreshListHealthProfesionnal();
        }

        /// <summary>
        /// Editing the search text drops the chosen prescriber at once. The rows are rebuilt only
        /// if one had been chosen, which returns them to grouping by each service's own prescriber.
        /// </summary>
        private void OnPrescriberSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            bool refresh = Prescriber != null;
            Prescriber = null;

            if (refresh)
                RefreshListHealthProfesionnal();

            ProcessCommand.RaiseCanExecuteChanged();
        }

        private void OnPrescriberSearchStringChangedEvent(object sender, SearchStringChangedEventArgs searchStringChangedEventArgs)
        {
            ProcessCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Setting a new prescriber writes its name and UniqueId back into the search box and
        /// reevaluates ProcessCommand; assigning the same reference does nothing.
        /// </summary>
        private HealthProfessionalDataContract Prescriber
        {
            get { return PrescriberInternal; }
            set
            {
                if (PrescriberInternal == value) return;

                PrescriberInternal = value;
                PrescriberSearchViewModel.SetSearchStringValue(PrescriberInternal.FullName(), false, false, PrescriberInternal?.UniqueId);

                ProcessCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Prescribers whose rows are being built: either the single chosen Prescriber or one entry
        /// per distinct PrescriberUniqueId in Binding. Their licenses form the TorsaTro request.
        /// </summary>
        private List<HealthProfessionalDataContract> HealthProfessionalsDataContract { get; set; }

        #region Process

        public DelegateCommand ProcessCommand { get; private set; }

        /// <summary>
        /// Virtual so a derived view model can change what processing does; here it publishes the
        /// parameters with Cancelled false.
        /// </summary>
        protected virtual void ExecuteProcess()
        {
            PublishPrintRefillAuthorizationParametersEvent();
        }

        /// <summary>
        /// The two list checks group as (included rows non-null and non-empty) or (excluded rows
        /// non-null and non-empty), because &amp;&amp; binds tighter than ||.
        /// </summary>
        private bool ProcessCanExecute()
        {
            // Processing needs at least one row in either list, patient consent, no TorsaTro
            // call in progress, search text that resolves to a chosen prescriber, and a reason
            // whenever the priority is not Normal.
            var answer = PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel != null &&
                     PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel.Any()
               || PrintRefillAuthorizationHealthProfessionalPrescriptionsExcludedDetailViewModel != null &&
                     PrintRefillAuthorizationHealthProfessionalPrescriptionsExcludedDetailViewModel.Any();

            if (!answer) return false;

            if (!ObtainedPatientConsent) return false;
            if (SearchingForPhysician) return false;
            if (CallingListErar) return false;
            // Empty search text is accepted with no prescriber. Text that has not resolved to a
            // choice blocks processing.
            if (!string.IsNullOrWhiteSpace(PrescriberSearchViewModel.SearchString) &&
                PrescriberInternal == null) return false;
            // Passes when no reason is needed or one is given. For example, SelectedPriority None
            // disables the reason, so a blank CommunicationReason still passes.
            if (!(!IsCommunicationReasonEnabled || !string.IsNullOrWhiteSpace(CommunicationReason))) return false;

            return true;
        }

        #endregion

        #region Cancel

        public DelegateCommand CancelCommand { get; private set; }

        /// <summary>
        /// Publishes the same event as Process with Cancelled true, then resets the options like a
        /// normal publish.
        /// </summary>
        protected virtual void ExecuteCancel()
        {
            PublishPrintRefillAuthorizationParametersEvent(true);
        }

        #endregion

        /// <summary>
        /// Reading this has a side effect: when no row has an electronic clinic selected, Print is
        /// set to false. Any binding or SetIsEnabledValue read can therefore clear Print.
        /// </summary>
        public bool IsPhysiciansLicenceErarEnabledExist
        {
            get
            {
                return GetPhysiciansLicenceErarEnabled();
            }
        }

        /// <summary>
        /// True when at least one included row has a clinic that accepts electronic requests and
        /// that clinic is also its selected clinic. Every row is visited, and excluded rows are not
        /// considered.
        /// </summary>
        private bool IsClinicErarEnabled()
        {
            bool answer = false;

            if (PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel != null)
            {
                foreach (var physician in PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel)
                {
                    var prescription = new Pharmacy.DataContract.Prescription.HealthProfessionalPrescriptions();
                    // AssignDataContext fills or replaces the local contract by reference with the
                    // row's data.
                    physician.AssignDataContext(ref prescription);

                    if (prescription != null && prescription.HealthProfessionnal != null && prescription.Clinics != null)
                    {
                        if (prescription.Clinics.Any(i => i.ErarEnabled))
                        {
                            if (prescription.SelectedClinic != null && prescription.SelectedClinic.ErarEnabled)
                            {
                                answer = true;
                            }
                        }
                    }
                }
            }

            return answer;
        }

        /// <summary>
        /// Wraps IsClinicErarEnabled and turns Print off whenever the check fails.
        /// </summary>
        private bool GetPhysiciansLicenceErarEnabled()
        {
            bool answer = IsClinicErarEnabled();

            if (!answer)
            {
                Print = false;
            }

            return answer;
        }

        /// <summary>
        /// Flattens the rows into the published contracts, one per row. A row without a
        /// professional gets Guid.Empty. Services are identified by
        /// PrescriptionServiceSpecific.UniqueId.
        /// </summary>
        private List<HealthProfessionalPrescriptionsDataContract> GetPrescriptionByGroup()
        {
            var result = new List<HealthProfessionalPrescriptionsDataContract>();
            if (PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel != null)
            {
                foreach (var physician in PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel)
                {
                    Pharmacy.DataContract.Prescription.HealthProfessionalPrescriptions prescription = new Pharmacy.DataContract.Prescription.HealthProfessionalPrescriptions();
                    physician.AssignDataContext(ref prescription);

                    result.Add(new HealthProfessionalPrescriptionsDataContract
                    {
                        HealthProfessionalUniqueId = prescription.HealthProfessionnal == null ? Guid.Empty : prescription.HealthProfessionnal.UniqueId,
                        PrescriptionServicesUniqueId = prescription.PrescriptionServices.Select(i => new DataContractBase(i.PrescriptionServiceSpecific.UniqueId)).ToList(),
                        Clinic = prescription.SelectedClinic
                    });
                }

                if (PrintRefillAuthorizationHealthProfessionalPrescriptionsExcludedDetailViewModel != null)
                {
                    foreach (var physician in PrintRefillAuthorizationHealthProfessionalPrescriptionsExcludedDetailViewModel)
                    {
                        Pharmacy.DataContract.Prescription.HealthProfessionalPrescriptions prescription = new Pharmacy.DataContract.Prescription.HealthProfessionalPrescriptions();
                        physician.AssignDataContext(ref prescription);

                        // Excluded rows are published with no clinic, whatever they display.
                        result.Add(new HealthProfessionalPrescriptionsDataContract
                        {
                            HealthProfessionalUniqueId = prescription.HealthProfessionnal == null ? Guid.Empty : prescription.HealthProfessionnal.UniqueId,
                            PrescriptionServicesUniqueId = prescription.PrescriptionServices.Select(i => new DataContractBase(i.PrescriptionServiceSpecific.UniqueId)).ToList(),
                            Clinic = null
                        });
                    }

                }
            }

            return result;
        }

        /// <summary>
        /// The payload, including GetPrescriptionByGroup, is built from the current state before
        /// SetDefaultValues runs. Resetting first would publish default values and the rows would
        /// lose their grouping.
        /// </summary>
        private void PublishPrintRefillAuthorizationParametersEvent(bool cancelled = false)
        {
            EventManager.Publish<PublishPrintRefillAuthorizationNewParametersEvent>(
                new PublishPrintRefillAuthorizationNewParametersEvent
                {
                    Cancelled = cancelled,
                    SourceERar = TorsaTroSourceERar.ESpace,
                    Comment = Comment,
                    MarkAsUrgent = MarkAsUrgent,
                    ObtainedPatientConsent = ObtainedPatientConsent,
                    Prescriptions = GetPrescriptionByGroup(),
                    SendAfterCreation = SendAfterCreation,
                    Print = Print,
                    IncludeAdditionalInfo = IncludeAdditionalInfo,
                    HidePharmacist = HidePharmacist,
                    IncludePharmacistInitials = IncludePharmacistInitials,
                    IncludeRequestDate = IncludeRequestDate,
                    IncludeClinicalInformation = IncludeClinicalInformation,
                    Priority = SelectedPriority,
                    CommunicationReason = CommunicationReason
                });
            SetDefaultValues();
        }

        /// <summary>
        /// Restores every user option. IsElectronicModeEnabled and SendAfterCreationDefaultValue
        /// must already be set by LoadConfiguration, because SendAfterCreation and
        /// IncludeAdditionalInfo derive from them.
        /// </summary>
        private void SetDefaultValues()
        {
            Prescriber = null;
            PrescriberSearchViewModel.SetSearchStringValue(string.Empty);
            Comment = string.Empty;
            SelectedPriority = PatientDocumentPriority.None;
            CommunicationReason = string.Empty;
            ObtainedPatientConsent = false;
            // If IgnoreElectronicMode was true, this assignment runs its setter, which rebuilds
            // the rows.
            IgnoreElectronicMode = false;
            MarkAsUrgent = false;
            SendAfterCreation = SendAfterCreationDefaultValue;
            // With this cleared, a TorsaTro answer that reaches RefreshPrescriptionList afterwards
            // only clears the loading flags and builds no rows.
            HealthProfessionalsDataContract = null;
            Print = false;
            _torsaTroErarPrescription = null;

            // Additional information is always included in electronic mode; otherwise the
            // configuration setting decides.
            IncludeAdditionalInfo = IsElectronicModeEnabled || ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.RenewalAuthorizationIncludeAdditionalInformation);
            HidePharmacist = false;
            IncludePharmacistInitials = false;
            IncludeRequestDate = false;
            IncludeClinicalInformation = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.RenewalAuthorizationIncludeClinicalInformation);
        }

        /// <summary>
        /// Appends one or more rows for a professional. Clinics come first from the TorsaTro
        /// answer, then from the professional and their associated establishments. Services are
        /// split into chunks of 8 when an electronic clinic is available, and are otherwise kept in
        /// a single row.
        /// </summary>
        private void AddToHealthProfessionalPrescriptionList(List<HealthProfessionalPrescriptions> listHealthProfessionalPrescriptions, List<TorsaTroListPhysiciansHeaderDataContract> listPhysicianClinics, HealthProfessionalDataContract healthProfessional, List<PrescriptionServiceDataContract> prescriptions)
        {

            int chunkSize = int.MaxValue;
            List<ClinicDataContract> clinics = new List<ClinicDataContract>();

            // Clinics from the TorsaTro answer are matched to the prescriber by professional
            // license, not by UniqueId. Only the first matching header is used.
            if (IsElectronicModeEnabled && listPhysicianClinics != null && listPhysicianClinics.Any(i => i.Physician.ProfessionalLicense == healthProfessional.ProfessionalLicense))
            {
                // Only the clinics of the first header with a matching license are used.
                List<ClinicDataContract> temp = listPhysicianClinics.First(i => i.Physician.ProfessionalLicense == healthProfessional.ProfessionalLicense).Clinics;

                // When electronic mode is ignored, clinics that accept electronic requests are
                // dropped, so the chunk size stays at int.MaxValue.
                if (temp != null && IgnoreElectronicMode)
                {
                    temp = temp.Where(i => !i.ErarEnabled).ToList();
                }

                if (temp != null && temp.Any())
                {
                    // OrderByDescending on a bool puts electronic clinics (true) before the
                    // others.
                    clinics.AddRange(temp.OrderByDescending(i => i.ErarEnabled));
                    if (temp.Any(i => i.ErarEnabled))
                    {
                        chunkSize = 8;
                    }
                }
            }

            List<PrescriberClinicInfo> cliniquesEnabledFilter;
            // Without a professional, the placeholder clinic added here is never offered, because
            // the rows get an empty clinic list.
            if (healthProfessional == null)
            {
                clinics.Add(new ClinicDataContract());
                cliniquesEnabledFilter = new List<PrescriberClinicInfo>();
            }
            else
            {
                clinics.Add(Presentation.Helpers.EstablishmentHelper.GetClinicFromHealthProfessionnal(healthProfessional));

                var associatedClinics = PrescriptionControllerHelper.ReadAllAssociatedEstablishment(healthProfessional.UniqueId);

                if (associatedClinics != null && associatedClinics.Any())
                {
                    clinics.AddRange(associatedClinics.Select(i => new ClinicDataContract()
                    {
                        Clinic = i
                    }));
                }

                // The same clinic list instance is given to every chunk row of this professional.
                cliniquesEnabledFilter = Presentation.Helpers.EstablishmentHelper.BuildPrescriberClinicInfo(clinics);
            }

            // Example with 20 services and chunkSize 8: passes take services 0-7, 8-15 and 16-19,
            // then 3 * 8 = 24 is not below 20 and the loop stops. With no services, the do-while
            // still adds one row with an empty service list.
            int chunkIndex = 0;
            do
            {
                Pharmacy.DataContract.Prescription.PrescriptionServicesDataContract prescriptionServivecs = new Pharmacy.DataContract.Prescription.PrescriptionServicesDataContract();
                // chunkIndex * chunkSize cannot overflow: with int.MaxValue the loop stops after the first
                // pass, because 1 * int.MaxValue is not less than any list Count.
                var temp = prescriptions.Skip(chunkIndex * chunkSize).Take(chunkSize);

                prescriptionServivecs.AddRange(temp);

                listHealthProfessionalPrescriptions.Add(new HealthProfessionalPrescriptions
                {
                    HealthProfessionnal = healthProfessional,
                    PrescriptionServices = prescriptionServivecs,
                    Clinics = cliniquesEnabledFilter
                });
                chunkIndex++;
            } while ((chunkIndex * chunkSize) < prescriptions.Count);
        }

        /// <summary>
        /// Callback for the TorsaTro physician lookup, also called directly with an empty response
        /// outside electronic mode. It clears the search flag, lets the error view model show the
        /// response, rebuilds both row collections and then starts the status lookup.
        /// </summary>
        private void RefreshPrescriptionList(TorsaTroListPhysiciansResponseDataContract torsaTroListPhysiciansResponseDataContract)
        {
            SearchingForPhysician = false;
            TorsaTroErrorViewModel.RefreshResponse(torsaTroListPhysiciansResponseDataContract);

            // Any missing piece ends the refresh with Loading cleared and the previous rows left
            // in place.
            if (torsaTroListPhysiciansResponseDataContract == null ||
                torsaTroListPhysiciansResponseDataContract.ListPhysicians == null ||
                HealthProfessionalsDataContract == null ||
                Binding == null)
            {
                Loading = false;
                return;
            }

            var healthProfessionalsPrescriptions = new List<HealthProfessionalPrescriptions>();
            TorsaTroListPhysiciansHeaderResponseDataContract header = torsaTroListPhysiciansResponseDataContract.ListPhysicians;

            if (GetValue(() => Binding.Any()))
            {
                // A chosen prescriber takes every service in Binding; otherwise each resolved
                // professional gets only the services carrying its UniqueId.
                if (Prescriber != null)
                {
                    AddToHealthProfessionalPrescriptionList(healthProfessionalsPrescriptions, header.PhysicianClinics, Prescriber, Binding);
                }
                else
                {
                    foreach (var healthProfessional in HealthProfessionalsDataContract)
                    {
                        var prescriptions = Binding.Where(p => p.Common.PrescriberUniqueId == healthProfessional.UniqueId).ToList();

                        AddToHealthProfessionalPrescriptionList(healthProfessionalsPrescriptions, header.PhysicianClinics, healthProfessional, prescriptions);
                    }
                }
            }

            // Collects PrescriptionSpecific ids of every included row for the electronic status
            // request.
            var prescriptionUniqueIds = new List<Guid>();

            PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel = GetValue(() =>
            {
                var temp = new ObservableConcurrentCollection<IPrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel>();

                foreach (var d in healthProfessionalsPrescriptions)
                {
                    prescriptionUniqueIds.AddRange(d.PrescriptionServices.Select(rx => rx.PrescriptionSpecific.UniqueId));

                    var vmd = GetViewModelFactory<IPrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel>();
                    // Only included rows subscribe to ClinicChanged and get this view model as
                    // parent, so a clinic change there reevaluates the options.
                    Subscribe<PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModelEvent.ClinicChanged>(vmd.Value, ClinicChanged);

                    vmd.Value.SetParent(this);
                    vmd.Value.SetPrintRefillAuthorizationHealthProfessionalPrescriptionsDetailData(d);
                    temp.Add(vmd.Value);
                }

                return temp;
            });

            var healthProfessionalsPrescriptionsExcluded = new List<HealthProfessionalPrescriptions>();

            if (GetValueExcluded(() => BindingExcluded.Any()))
            {
                // Excluded prescriptions get no TorsaTro clinic list (null), so they are never
                // chunked and never list clinics that accept electronic requests.
                AddToHealthProfessionalPrescriptionList(healthProfessionalsPrescriptionsExcluded, null, Prescriber, BindingExcluded);
                // Excluded rows are grouped under the chosen Prescriber, or under no professional,
                // with no clinic subscription and no parent. This collection is replaced only when
                // BindingExcluded has items.
                PrintRefillAuthorizationHealthProfessionalPrescriptionsExcludedDetailViewModel = GetValue(() =>
                {
                    var temp = new ObservableConcurrentCollection<IPrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel>();

                    foreach (var d in healthProfessionalsPrescriptionsExcluded)
                    {
                        var vmd = GetViewModelFactory<IPrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel>();

                        vmd.Value.SetPrintRefillAuthorizationHealthProfessionalPrescriptionsDetailData(d);
                        temp.Add(vmd.Value);
                    }
                    return temp;
                });
            }

            // Runs after both collections are set, because the enabled flags read the selected
            // clinics of the new rows.
            SetIsEnabledValue();

            ValidateCallListERarByPrescription(prescriptionUniqueIds);
            Loading = false;
        }

        private void ValidateCallListERarByPrescription(IEnumerable<Guid> prescriptionUniqueIds)
        {
            // The electronic request status result is cached in _torsaTroErarPrescription until
            // SetDefaultValues clears it. A refresh (such as a prescriber change) reapplies the
            // cached result to the new rows instead of calling the service again.
            if (_torsaTroErarPrescription != null)
            {
                TorsaTroListERarPrescriptionCallback(_torsaTroErarPrescription);
                return;
            }

            // CallingListErar stays true, and blocks processing, until the callback runs.
            CallingListErar = true;
            TorsaTroController.ListERarByPrescription(prescriptionUniqueIds, true, TorsaTroListERarPrescriptionCallback);
        }

        /// <summary>
        /// Forwards the clinic change to every included row, including the one that raised it, then
        /// recomputes the electronic options and ProcessCommand.
        /// </summary>
        private void ClinicChanged(PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModelEvent.ClinicChanged clinicChangedEvent)
        {
            if (PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel != null)
            {
                foreach (var p in PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel)
                {
                    p.PrintRefillAuthorizationAction(clinicChangedEvent, null);
                }
            }

            RaisePropertyChanged(() => IsPhysiciansLicenceErarEnabledExist);
            SetIsEnabledValue();
            ProcessCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Derives which options may be used from the rows' selected clinics, and switches off any
        /// option that becomes unavailable.
        /// </summary>
        public void SetIsEnabledValue()
        {
            // Example: a pharmacist (default true) with an electronic clinic selected gets Send
            // after creation enabled and checked. A non-pharmacist, or no electronic clinic, gets
            // it disabled and unchecked.
            IsSendAfterCreationEnabled = IsPhysiciansLicenceErarEnabledExist && SendAfterCreationDefaultValue;
            SendAfterCreation = IsSendAfterCreationEnabled ? SendAfterCreationDefaultValue : false;
            IsMarkAsUrgentEnabled = IsPhysiciansLicenceErarEnabledExist;
            if (!IsMarkAsUrgentEnabled)
            {
                MarkAsUrgent = false;
            }

            // Stays enabled while IgnoreElectronicMode is on, so the option can still be turned
            // off after filtering has removed the electronic clinics.
            IgnoreElectronicModeEnabled = IgnoreElectronicMode || IsClinicErarEnabled();
        }

        /// <summary>
        /// Receives the electronic status for the included rows and caches it for later refreshes.
        /// A null answer is not cached, so the next refresh requests it again.
        /// </summary>
        private void TorsaTroListERarPrescriptionCallback(TorsaTroListERarPrescriptionResponseDataContract torsaTroErarPrescription)
        {
            _torsaTroErarPrescription = torsaTroErarPrescription;
            if (_torsaTroErarPrescription == null)
            {
                CallingListErar = false;
                return;
            }

            foreach (var p in PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel)
            {
                p.PrintRefillAuthorizationAction(null, _torsaTroErarPrescription);
            }

            CallingListErar = false;
        }

        /// <summary>
        /// Read on every Load. Electronic mode follows the on-demand service for electronic refill
        /// authorization requests, and Send after creation defaults to on only for users with the
        /// pharmacist role.
        /// </summary>
        private void LoadConfiguration()
        {
            IsElectronicModeEnabled = ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.ElectronicRefillAuthorizationRequest);
            SendAfterCreationDefaultValue = ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.Pharmacist);
            IsSendAfterCreationEnabled = SendAfterCreationDefaultValue;
        }

        /// <summary>
        /// Default for SendAfterCreation: true only for users with the pharmacist role.
        /// </summary>
        private bool SendAfterCreationDefaultValue { get; set; }

        public ObservableConcurrentCollection<IPrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel> PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel
        {
            get { return _printRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel; }
            // Replacing the rows also announces IsPhysiciansLicenceErarEnabledExist, whose getter
            // may clear Print, and reevaluates ProcessCommand.
            set
            {
                _printRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel = value;
                RaisePropertyChanged(() => PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel);
                RaisePropertyChanged(() => IsPhysiciansLicenceErarEnabledExist);
                ProcessCommand.RaiseCanExecuteChanged();
            }
        }

        public ObservableConcurrentCollection<IPrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel> PrintRefillAuthorizationHealthProfessionalPrescriptionsExcludedDetailViewModel
        {
            get { return _printRefillAuthorizationHealthProfessionalPrescriptionsExcludedDetailViewModel; }
            set
            {
                _printRefillAuthorizationHealthProfessionalPrescriptionsExcludedDetailViewModel = value;
                RaisePropertyChanged(() => PrintRefillAuthorizationHealthProfessionalPrescriptionsExcludedDetailViewModel);
            }
        }

        #region MarkAsUrgent

        private bool _isMarkAsUrgentEnabled;

        public bool IsMarkAsUrgentEnabled
        {
            get { return _isMarkAsUrgentEnabled; }
            set
            {
                _isMarkAsUrgentEnabled = value;
                RaisePropertyChanged(() => IsMarkAsUrgentEnabled);
            }
        }

        #endregion

        #region IgnoreElectronicModeEnabled

        private bool _ignoreElectronicModeEnabled;

        public bool IgnoreElectronicModeEnabled
        {
            get { return _ignoreElectronicModeEnabled; }
            set
            {
                _ignoreElectronicModeEnabled = value;
                RaisePropertyChanged(() => IgnoreElectronicModeEnabled);
            }
        }

        #endregion

        #region IsElectronicMode

        private bool _isElectronicModeEnabled;

        public bool IsElectronicModeEnabled
        {
            get { return _isElectronicModeEnabled; }
            set
            {
                _isElectronicModeEnabled = value;
                RaisePropertyChanged(() => IsElectronicModeEnabled);
            }
        }

        #endregion

        #region IsSendAfterCreationEnabled

        private bool _isSendAfterCreationEnabled;

        public bool IsSendAfterCreationEnabled
        {
            get { return _isSendAfterCreationEnabled; }
            set
            {
                _isSendAfterCreationEnabled = value;
                RaisePropertyChanged(()=> IsSendAfterCreationEnabled);
            }
        }

        #endregion

        #region ModifiedPrescriberName

        private string _modifiedPrescriberName;

        public string ModifiedPrescriberName
        {
            get { return _modifiedPrescriberName; }
            set
            {
                _modifiedPrescriberName = value;
                RaisePropertyChanged(() => ModifiedPrescriberName);
            }
        }

        #endregion

        private string _comment;

        public string Comment
        {
            get { return _comment; }
            set
            {
                if (value == _comment) return;

                _comment = value;
                RaisePropertyChanged(() => Comment);
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<PatientDocumentPriority>> _priorities;

        public ObservableConcurrentCollection<EnumViewModel<PatientDocumentPriority>> Priorities
        {
            get
            {
                // Priority items are created on first read and then kept.
                return _priorities ?? (_priorities = EnumViewModel<PatientDocumentPriority>.GetItems());
            }
        }

        private PatientDocumentPriority _selectedPriority;

        public PatientDocumentPriority SelectedPriority
        {
            get
            {
                return _selectedPriority;
            }
            set
            {
                _selectedPriority = value;
                RaisePropertyChanged(() => SelectedPriority);
                RaisePropertyChanged(() => IsCommunicationReasonEnabled);
                ProcessCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// A reason is required, and ProcessCanExecute checks it, for every priority other than
        /// None.
        /// </summary>
        public bool IsCommunicationReasonEnabled
        {
            get { return SelectedPriority != PatientDocumentPriority.None; }
        }

        private string _communicationReason;

        public string CommunicationReason
        {
            get
            {
                return _communicationReason;
            }
            set
            {
                _communicationReason = value;
                RaisePropertyChanged(() => CommunicationReason);
                ProcessCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _callingListErar;

        /// <summary>
        /// True while the electronic status request is pending; processing is blocked meanwhile.
        /// </summary>
        public bool CallingListErar
        {
            get { return _callingListErar; }
            set
            {
                if (value.Equals(_callingListErar)) return;
                _callingListErar = value;
                RaisePropertyChanged(() => CallingListErar);

                ProcessCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _searchingForPhysician;

        /// <summary>
        /// True while the TorsaTro physician lookup is pending; processing is blocked meanwhile.
        /// </summary>
        public bool SearchingForPhysician
        {
            get { return _searchingForPhysician; }
            set
            {
                if (value.Equals(_searchingForPhysician)) return;
                _searchingForPhysician = value;
                RaisePropertyChanged(() => SearchingForPhysician);

                ProcessCommand.RaiseCanExecuteChanged();
            }
        }


        private bool _obtainedPatientConsent;

        public bool ObtainedPatientConsent
        {
            get { return _obtainedPatientConsent; }
            set
            {
                if (value == _obtainedPatientConsent) return;

                _obtainedPatientConsent = value;
                RaisePropertyChanged(() => ObtainedPatientConsent);
                ProcessCommand.RaiseCanExecuteChanged();
            }
        }

        #region IgnoreElectronicMode

        private bool _ignoreElectronicMode;

        public bool IgnoreElectronicMode
        {
            get { return _ignoreElectronicMode; }
            set
            {
                if (value == _ignoreElectronicMode) return;

                _ignoreElectronicMode = value;
                RaisePropertyChanged(() => IgnoreElectronicMode);

                // Toggling this reruns the whole TorsaTro lookup, so the clinic filtering and
                // chunking are rebuilt.
                RefreshListHealthProfesionnal();
            }
        }

        private bool _markAsUrgent;

        public bool MarkAsUrgent
        {
            get { return _markAsUrgent; }
            set
            {
                if (value == _markAsUrgent) return;

                _markAsUrgent = value;
                RaisePropertyChanged(() => MarkAsUrgent);
            }
        }

        private bool _sendAfterCreation;

        public bool SendAfterCreation
        {
            get { return _sendAfterCreation; }
            set
            {
                if (value == _sendAfterCreation) return;

                _sendAfterCreation = value;
                RaisePropertyChanged(() => SendAfterCreation);
            }
        }

        private bool _print;

        public bool Print
        {
            get { return _print; }
            set
            {
                if (value == _print) return;

                _print = value;
                RaisePropertyChanged(() => Print);
            }
        }

        private bool _includeAdditionalInfo;

        public bool IncludeAdditionalInfo
        {
            get { return _includeAdditionalInfo; }
            set
            {
                if (value == _includeAdditionalInfo) return;

                _includeAdditionalInfo = value;
                RaisePropertyChanged(() => IncludeAdditionalInfo);
            }
        }

        private bool _hidePharmacist;

        public bool HidePharmacist
        {
            get { return _hidePharmacist; }
            set
            {
                if (value == _hidePharmacist) return;

                _hidePharmacist = value;
                RaisePropertyChanged(() => HidePharmacist);
            }
        }

        private bool _includePharmacistInitials;

        public bool IncludePharmacistInitials
        {
            get { return _includePharmacistInitials; }
            set
            {
                if (value == _includePharmacistInitials) return;

                _includePharmacistInitials = value;
                RaisePropertyChanged(() => IncludePharmacistInitials);
            }
        }

        private bool _includeRequestDate;

        public bool IncludeRequestDate
        {
            get { return _includeRequestDate; }
            set
            {
                if (value == _includeRequestDate) return;

                _includeRequestDate = value;
                RaisePropertyChanged(() => IncludeRequestDate);
            }
        }

        private bool _includeClinicalInformation;

        public bool IncludeClinicalInformation
        {
            get { return _includeClinicalInformation; }
            set
            {
                if (value == _includeClinicalInformation) return;

                _includeClinicalInformation = value;
                RaisePropertyChanged(() => IncludeClinicalInformation);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Entry point for each show event. Loading is set and configuration read before defaults
        /// are applied, because the defaults depend on them. The rows are then rebuilt from the new
        /// services.
        /// </summary>
        private void Load(List<PrescriptionServiceDataContract> prescriptionServicesDataContract)
        {
            Loading = true;
            LoadConfiguration();

            SetDefaultValues();

            PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel = null;
            // In electronic mode, null entries and verbal prescriptions without a prescriber are
            // filtered out into a new list. Otherwise Binding is the caller's list itself.
            Binding = IsElectronicModeEnabled
                ? prescriptionServicesDataContract?.Where(i => i != null && !(i.PrescriptionSpecific.Attribute == PrescriptionAttribute.Verbal && i.Common.PrescriberUniqueId == Guid.Empty)).ToList()
                : prescriptionServicesDataContract;

            PrintRefillAuthorizationHealthProfessionalPrescriptionsExcludedDetailViewModel = null;
            // Except returns the services not in Binding as distinct elements, so outside
            // electronic mode this is empty unless the input held nulls.
            BindingExcluded = prescriptionServicesDataContract?.Except(Binding).ToList();

            RefreshListHealthProfesionnal();

            // When the event carried a null list, Binding is null too and the second tab is shown.
            if (Binding != null && Binding.Any())
                TabControlPrescriptionIndex = 0;
            else
                TabControlPrescriptionIndex = 1;

            // An empty property name tells bindings that every property may have changed.
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Decides which professionals the rows are built for, then either asks TorsaTro for their
        /// clinics by license or builds the rows at once with an empty response. With no prescriber
        /// and no Binding, nothing is requested.
        /// </summary>
        private void RefreshListHealthProfesionnal()
        {
            Loading = true;
            if (Prescriber != null)
            {
                HealthProfessionalsDataContract = new List<HealthProfessionalDataContract>
                {
                    Prescriber
                };
            }
            else if (Binding != null)
            {
                List<Guid> listGuidNotFound = new List<Guid>();
                var temp = Binding
                    .GroupBy(prescriptionServiceDataContract => prescriptionServiceDataContract.Common.PrescriberUniqueId)
                    .Select(ps =>
                    {
                        Infrastructure.DataContract.CDM.HealthProfessionalDataContract healthProfessional = null;

                        // Services without a prescriber (Guid.Empty), and prescribers the helper
                        // cannot find, get a placeholder professional that carries the key as
                        // UniqueId and the no-prescriber text as first name.
                        if (ps.Key != Guid.Empty)
                        {
                            healthProfessional = PrescriptionControllerHelper.GetHealthProfessional(ps.Key);
                            if (healthProfessional == null)
                            {
                                listGuidNotFound.Add(ps.Key);
                            }
                        }
                        var settingHealthProfessional = healthProfessional ?? new Infrastructure.DataContract.CDM.HealthProfessionalDataContract
                        {
                            UniqueId = ps.Key,
                            FirstName = Resources.PrintRefillAuthorizationPrescriptionsViewModel.NoPrescriptor
                        };

                        return settingHealthProfessional;
                    }).ToList();
                HealthProfessionalsDataContract = temp;

                // In electronic mode, services whose prescriber was not found move from Binding to
                // BindingExcluded. RemoveAll edits the filtered copy made in Load, not the
                // caller's list.
                if (IsElectronicModeEnabled && listGuidNotFound.Any())
                {
                    BindingExcluded.AddRange(Binding.Where(i => listGuidNotFound.Contains(i.Common.PrescriberUniqueId)));
                    Binding.RemoveAll(i => listGuidNotFound.Contains(i.Common.PrescriberUniqueId));
                }
            }
            else
            {
                return;
            }

            if (IsElectronicModeEnabled)
            {
                var requestListPhysicians = new TorsaTroListPhysiciansRequestDataContract
                {
                    FilterPhysiciansLicense = HealthProfessionalsDataContract.Select(h => h.ProfessionalLicense).ToList(),
                };

                SearchingForPhysician = true;
                // RefreshPrescriptionList runs as the callback once TorsaTro answers.
                TorsaTroController.ListPhysicians(requestListPhysicians, RefreshPrescriptionList);
            }
            else
            {
                RefreshPrescriptionList(new TorsaTroListPhysiciansResponseDataContract());
            }
        }

        #region TabControlPrescriptionIndex

        private int _tabControlPrescriptionIndex;

        public int TabControlPrescriptionIndex
        {
            get { return _tabControlPrescriptionIndex; }
            set
            {
                _tabControlPrescriptionIndex = value;
                RaisePropertyChanged(() => TabControlPrescriptionIndex);
            }
        }

        #endregion

        /// <summary>
        /// Region navigation to this view model is not supported: both navigation hooks throw
        /// RequestNavigateDeprecatedException. The shown entry point is the show event subscribed
        /// in the constructor.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion
    }
}
