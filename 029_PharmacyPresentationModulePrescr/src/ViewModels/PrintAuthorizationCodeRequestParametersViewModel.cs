/*
 * Collects the parameters for printing authorization code requests. When a show event arrives, it
 * takes a list of prescription services, groups them by prescriber, and builds one detail view
 * model per prescriber that lists the prescriber's clinics. A prescriber search box can narrow the
 * list to one chosen prescriber, and typing in it drops the choice and restores the full grouping.
 * A clinic change in any detail view model is passed to all of them and re-checks whether a
 * selected clinic has ErarEnabled, which also limits the Print flag. Process and Cancel both
 * publish the grouped prescriptions and the Print flag, then reset the state to defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Prescription;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Helper;
using Pharmacy.Presentation.Module.Prescription.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Interface;
using Pharmacy.Presentation.Module.Prescription.Interface;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PrintAuthorizationCodeRequestParametersViewModel, IPrintAuthorizationCodeRequestParametersViewModel>))]
    public class PrintAuthorizationCodeRequestParametersViewModel : ContainerViewModel<List<PrescriptionServiceDataContract>>, IPrintAuthorizationCodeRequestParametersViewModel
    {
        #region Fields

        /// <summary>
        /// Both lazies run their factories on first Value access, so the helper and the search view
        /// model are built only when first used.
        /// </summary>
        private readonly System.Lazy<IPrescriptionControllerHelper> _prescriptionController;
        private readonly System.Lazy<IPrescriberSearchViewModel> _prescriberSearchViewModel;
        /// <summary>
        /// Backing store for the Prescriber property; null means no prescriber is chosen and
        /// prescriptions are grouped by their own prescriber.
        /// </summary>
        internal HealthProfessionalDataContract PrescriberInternal;
        private string _authorizationCodeRequestTitle;
        private ObservableConcurrentCollection<IPrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel> _printAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel;
        private string _modifiedPrescriberName;
        private bool _searchingForPhysician;
        /// <summary>
        /// User choice sent with the published event; the ErarEnabled check forces it back to false
        /// when no selected clinic qualifies.
        /// </summary>
        private bool _print;

        		#region Helpers

        private IPrescriptionControllerHelper PrescriptionControllerHelper
        {
            get { return _prescriptionController.Value; }
        }

        public IPrescriberSearchViewModel PrescriberSearchViewModel
        {
            get
            {
                // IsValueCreated is read before touching Value, so the three handlers are attached
                // once, on the first access. SetDefaultValues in the constructor makes that first
                // access, so the handlers are in place from construction on.
                if (!_prescriberSearchViewModel.IsValueCreated)
                {
                    _prescriberSearchViewModel.Value.SearchResultChosenEvent += OnPrescriberSearchSelectionEvent;
                    _prescriberSearchViewModel.Value.SearchStringChangingEvent += OnPrescriberSearchStringChangingEvent;
                    _prescriberSearchViewModel.Value.SearchStringChangedEvent += OnPrescriberSearchStringChangedEvent;

                }
                return _prescriberSearchViewModel.Value;
            }
        }

        #endregion

        #endregion

        #region Constructors

        public PrintAuthorizationCodeRequestParametersViewModel(
            System.Func<IPrescriptionControllerHelper> prescriptionControllerHelper,
            System.Func<IPrescriberSearchViewModel> prescriberSearchViewModelFactory)
            : base(typeof(PrintAuthorizationCodeRequestParametersViewModel).Name)
        {
            _prescriptionController = new System.Lazy<IPrescriptionControllerHelper>(prescriptionControllerHelper);
            _prescriberSearchViewModel = new System.Lazy<IPrescriberSearchViewModel>(prescriberSearchViewModelFactory);
            ProcessCommand = new DelegateCommand(ExecuteProcess);
            CancelCommand = new DelegateCommand(ExecuteCancel);
            SetDefaultValues();
            // The application going inactive acts as a Cancel, which publishes a cancelled result
            // and resets the parameters.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => ExecuteCancel());
            EventManager.Subscribe<ShowPrintAuthorizationCodeRequestParametersEvent>(OnShowPrintAuthorizationCodeRequestParameters);
        }

        private void OnShowPrintAuthorizationCodeRequestParameters(ShowPrintAuthorizationCodeRequestParametersEvent obj)
        {
            // Fills the lists from the event's prescriptions before the shell is asked to show the
            // popup, so the popup opens with current data.
            Load(obj.PrescriptionServices);
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.PrintAuthorizationCodeRequest });
        }

        private void OnPrescriberSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            // A selection with no choice or no value is ignored and leaves the current prescriber
            // in place.
            if (e.Choice == null || e.Choice.Value == null)
                return;
            // Setting the prescriber first makes RefreshListHealthProfesionnal narrow the list to
            // this single prescriber.
            Prescriber = (HealthProfessionalDataContract)e.Choice.Value;
            RefreshListHealthProfesionnal();
        }

        private void OnPrescriberSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            // The list is rebuilt only when a prescriber was chosen before, because only then was
            // it narrowed to one prescriber and needs the full grouping back.
            var resetPrescriptionList = Prescriber != null;
            Prescriber = null;
            if (resetPrescriptionList)
                RefreshListHealthProfesionnal();
            ProcessCommand.RaiseCanExecuteChanged();
        }

        private void OnPrescriberSearchStringChangedEvent(object sender, SearchStringChangedEventArgs searchStringChangedEventArgs)
        {
            
            ProcessCommand.RaiseCanExecuteChanged();
        }

        private HealthProfessionalDataContract Prescriber
        {
            get { return PrescriberInternal; }
            set
            {
                // Reassigning the same reference does nothing, so setting null while already null
                // never reaches the search box update.
                if (ReferenceEquals(PrescriberInternal, value))
                    return;
                PrescriberInternal = value;
                // Pushes the chosen prescriber's name and UniqueId into the search box so the text
                // matches the selection.
                PrescriberSearchViewModel.SetSearchStringValue(PrescriberInternal.FullName(), false, false, PrescriberInternal?.UniqueId);
                ProcessCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Prescribers found in the current prescriptions, or just the chosen prescriber; null
        /// after a reset, which makes RefreshPrescriptionList return early.
        /// </summary>
        private List<HealthProfessionalDataContract> HealthProfessionalsDataContract { get; set; }

        public bool IsOntarioProvince
        {
            // Decides which window title resource SetDefaultValues loads.
            get { return ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Ontario; }
        }

        #endregion

        #region IPrintAuthorizationCodeRequestParametersViewModel

        public string AuthorizationCodeRequestTitle
        {
            get { return _authorizationCodeRequestTitle; }
            set
            {
                if (value == _authorizationCodeRequestTitle)
                    return;
                _authorizationCodeRequestTitle = value;
                RaisePropertyChanged(() => AuthorizationCodeRequestTitle);
            }
        }

        public DelegateCommand ProcessCommand { get; private set; }
        protected virtual void ExecuteProcess()
        {
            PublishPrintAuthorizationCodeRequestParametersEvent();
        }

        public DelegateCommand CancelCommand { get; private set; }
        protected virtual void ExecuteCancel()
        {
            PublishPrintAuthorizationCodeRequestParametersEvent(true);
        }

        public bool IsPhysiciansLicenceErarEnabledExist
        {
            // Reading this property can change Print, because the check sets Print to false when
            // no selected clinic has ErarEnabled.
            get { return GetPhysiciansLicenceErarEnabled(); }
        }

        private bool GetPhysiciansLicenceErarEnabled()
        {
            var erarEnabledExist = false;
            if (PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel != null)
            {
                foreach (var prescriptionDetailViewModel in PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel)
                {
                    // A new instance is passed by reference to the detail view model's
                    // AssignDataContext, and the value that comes back is what gets checked.
                    var vm = new HealthProfessionalPrescriptions();
                    prescriptionDetailViewModel.AssignDataContext(ref vm);
                    if (vm != null && vm.HealthProfessionnal != null && vm.Clinics != null)
                    {
                        // Needs both some clinic with ErarEnabled in the list and a selected
                        // clinic that has ErarEnabled itself; a qualifying clinic that is listed
                        // but not selected does not count.
                        if (vm.Clinics.Any(i => i.ErarEnabled) && vm.SelectedClinic != null && vm.SelectedClinic.ErarEnabled)
                        {
                            erarEnabledExist = true;
                        }
                    }
                }
            }
            // Print can only stay true while at least one detail view model has a qualifying
            // selected clinic.
            if (!erarEnabledExist)
            {
                Print = false;
            }
            return erarEnabledExist;
        }

        private List<HealthProfessionalPrescriptionsDataContract> GetPrescriptionByGroup()
        {
            List<HealthProfessionalPrescriptionsDataContract> listHealthProfessionalPrescriptions = new List<HealthProfessionalPrescriptionsDataContract>();
            if (PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel != null)
            {
                foreach (var prescriptionDetailViewModel in PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel)
                {
                    var vm = new HealthProfessionalPrescriptions();
                    prescriptionDetailViewModel.AssignDataContext(ref vm);
                    // Each detail view model yields one entry with the prescriber's id and
                    // language, the prescription ids wrapped as DataContractBase, and the clinic
                    // picked by the user.
                    listHealthProfessionalPrescriptions.Add(new HealthProfessionalPrescriptionsDataContract { HealthProfessionalUniqueId = vm.HealthProfessionnal.UniqueId, 
                        HealthProfessionalLanguage = vm.HealthProfessionnal.Language,
                        PrescriptionServicesUniqueId = vm.PrescriptionServices.Select(i=> new DataContractBase(i.PrescriptionServiceSpecific.UniqueId)).ToList(),
                        Clinic = vm.SelectedClinic });
                }
            }
            return listHealthProfessionalPrescriptions;
        }

        private void PublishPrintAuthorizationCodeRequestParametersEvent(bool cancelled = false)
        {
            // The groups and Print are read here, before SetDefaultValues runs, so the event
            // carries the user's values rather than the reset ones.
            EventManager.Publish(new PublishPrintAuthorizationCodeRequestNewParametersEvent
            {
                Cancelled = cancelled,
                Prescriptions = GetPrescriptionByGroup(),
                Print = Print
            });
            // Resets after both Process and Cancel, so the next show starts with no prescriber,
            // empty search text and Print off.
            SetDefaultValues();
        }

        private void SetDefaultValues()
        {
            Prescriber = null;
            // Clears the search box separately, because the Prescriber setter skips the update
            // when the prescriber is already null.
            PrescriberSearchViewModel.SetSearchStringValue(string.Empty, false, false);
            HealthProfessionalsDataContract = null;
            Print = false;
            // Ontario gets its own title key and every other province uses the generic one.
            AuthorizationCodeRequestTitle = Pharmacy.Presentation.Module.Prescription.ViewModels.Resources.PrintAuthorizationCodeRequestParametersViewModel.ResourceManager.GetString(IsOntarioProvince ? "Ontario_WindowTitle_Text" : "WindowTitle_Text");
        }

        /// <summary>
        /// Create a new entry in the list "listHealthProfessionalPrescriptions"
        /// </summary>
        /// <param name="listHealthProfessionalPrescriptions">The main list to which we have to add an entry</param>
        /// <param name="healthProfessional">The key of the new entry. It should be unique</param>
        /// <param name="prescriptions">The value of the entry key</param>
        private void AddToHealthProfessionalPrescriptionList(List<HealthProfessionalPrescriptions> listHealthProfessionalPrescriptions, HealthProfessionalDataContract healthProfessional, List<PrescriptionServiceDataContract> prescriptions)
        {
            // With Int32.MaxValue as the chunk size, the do-while below runs once and puts all
            // prescriptions in a single entry.
            const int maxPrescriptionNumber = Int32.MaxValue; //Maximum of prescriptions per FRM printing
            var clinics = new List<ClinicDataContract>();

            // Add my base location clinic
            clinics.Add(EstablishmentHelper.GetClinicFromHealthProfessionnal(healthProfessional));
            
            // Add associated clinics
            var associated = PrescriptionControllerHelper.ReadAllAssociatedEstablishment(healthProfessional.UniqueId);
            if (associated != null && associated.Any())
            {
                clinics.AddRange(associated.Select(i => new ClinicDataContract() {Clinic = i}));
            }
            // The clinic list is built once per prescriber and shared by every chunk added below.
            var clinicsInfo = EstablishmentHelper.BuildPrescriberClinicInfo(clinics);
            
            int i = 0;
            // A do-while always adds at least one entry, so a prescriber with no prescriptions
            // still gets a detail row. For example, with 5 prescriptions: i = 0 takes
            // Skip(0).Take(MaxValue), which is all 5; then i becomes 1, and since 1 * MaxValue < 5
            // is false the loop ends.
            do
            {
                var prescriptionList = new PrescriptionServicesDataContract();
                var range = prescriptions.Skip(i * maxPrescriptionNumber).Take(maxPrescriptionNumber);
                prescriptionList.AddRange(range);
                listHealthProfessionalPrescriptions.Add(new HealthProfessionalPrescriptions { HealthProfessionnal = healthProfessional, PrescriptionServices = prescriptionList, Clinics = clinicsInfo });
                i++;
            } while (i * maxPrescriptionNumber < prescriptions.Count);
        }

        /// <summary>
        /// Call when a user search other prescriber or clear it
        /// </summary>
        private void RefreshPrescriptionList()
        {
            // The physician search state is cleared first, so it is reset even when the method
            // returns early below.
            SearchingForPhysician = false;
            // Needs both the prescriber list and the loaded prescriptions; without either, the
            // existing detail view models stay as they are.
            if ((HealthProfessionalsDataContract == null) || (Binding == null))
                return;

            var healthProfessionalsPrescriptions = new List<HealthProfessionalPrescriptions>();

            if (Prescriber != null)
            {
                // With a chosen prescriber, every loaded prescription goes to that prescriber
                // whatever its own PrescriberUniqueId is.
                AddToHealthProfessionalPrescriptionList(healthProfessionalsPrescriptions, Prescriber, Binding);
            }
            else
            {
                foreach (var healthProfessional in HealthProfessionalsDataContract)
                {
                    // Each prescriber gets only the prescriptions whose PrescriberUniqueId equals
                    // that prescriber's UniqueId.
                    var list = Binding.Where(p => p.Common.PrescriberUniqueId == healthProfessional.UniqueId).ToList();
                    AddToHealthProfessionalPrescriptionList(healthProfessionalsPrescriptions, healthProfessional, list);
                }
            }

            //creer autant de prescriptiondetailviewmodel qu'il ya de professionnals
            PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel = GetValue(() =>
            {
                // Builds a new collection instead of changing the old one, so the property setter
                // raises change notification and requeries Process.
                var printAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel = new ObservableConcurrentCollection<IPrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel>();
                foreach (var prescriptionByGroup in healthProfessionalsPrescriptions)
                {
                    //créer un viewmodel pour le présciption détail​ de professional courant modifier le data binding avec l'attribut​ du viewmodel
                    var printAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModelt = GetViewModelFactory<IPrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel>();
                    //subscribe the event changing clinic
                    Subscribe<PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModelEvent.ClinicChanged>(printAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModelt.Value, ClinicChanged);
                    // Each detail view model gets its clinic-change subscription before its data,
                    // then receives the prescriber group it will display.
                    printAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModelt.Value.SetPrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailData(prescriptionByGroup);
                    printAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel.Add(printAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModelt.Value);
                }
                return printAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel;
            });
        }

        private void ClinicChanged(PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModelEvent.ClinicChanged obj)
        {
            if (PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel != null)
            {
                foreach (var viewModel in PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel)
                {
                    // The change goes to every detail view model, the one that raised it included,
                    // so all of them apply the same clinic change.
                    viewModel.SetParameterClinicChanged(obj);
                }
            }
            // A new clinic can change the ErarEnabled result, and reading that property again may
            // also turn Print off.
            RaisePropertyChanged(() => IsPhysiciansLicenceErarEnabledExist);
            ProcessCommand.RaiseCanExecuteChanged();
        }

        public ObservableConcurrentCollection<IPrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel> PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel
        {
            get { return _printAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel; }
            set
            {
                _printAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel = value;
                RaisePropertyChanged(() => PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel);
                ProcessCommand.RaiseCanExecuteChanged();
            }
        }

        public string ModifiedPrescriberName
        {
            get
            {
                return _modifiedPrescriberName;
            }
            set
            {
                _modifiedPrescriberName = value;
                RaisePropertyChanged(() => ModifiedPrescriberName);
            }
        }

        public bool SearchingForPhysician
        {
            get { return _searchingForPhysician; }
            set
            {
                // Equal values return early, so bindings and the Process command are only notified
                // on a real change.
                if (value.Equals(_searchingForPhysician)) return;
                _searchingForPhysician = value;
                RaisePropertyChanged(() => SearchingForPhysician);
                ProcessCommand.RaiseCanExecuteChanged();
            }
        }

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

        private void Load(List<PrescriptionServiceDataContract> prescriptionServicesDataContract)
        {
            // Clears the old detail view models first, so the previous popup's rows do not remain
            // if the rebuild returns early.
            PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel = null;
            Binding = prescriptionServicesDataContract;
            this.RefreshListHealthProfesionnal();
            // An empty property name is the INotifyPropertyChanged way to say every property
            // changed, so all bindings refresh after a load.
            this.RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Create a HealthProfessionalDataContract list from PrescriptionServiceDataContract
        /// </summary>
        private void RefreshListHealthProfesionnal()
        {
            if (Prescriber != null)
            {
                // A chosen prescriber replaces the grouping, leaving a one-item list.
                HealthProfessionalsDataContract = new List<HealthProfessionalDataContract> { Prescriber };
            }
            else
            {
                if (Binding == null)
                    return;
                // For example, prescriptions with prescriber ids A, A, B and Guid.Empty form three
                // groups and give contracts for A, B and one no-prescriber entry, in order of
                // first appearance.
                var list = Binding.GroupBy(prescriptionServiceDataContract => prescriptionServiceDataContract.Common.PrescriberUniqueId)     // Group all prescription by HealthProfesional uniqueId
                .Select(ps =>
                {
                    //Warn "no prescriber" if the HealthProfessionnal is empty
                    if (ps.Key == Guid.Empty)
                    {
                        // Only FirstName is set on this placeholder, so it shows the no-prescriber
                        // text instead of a real professional.
                        return new HealthProfessionalDataContract { FirstName = Pharmacy.Presentation.Module.Prescription.ViewModels.Resources.PrintAuthorizationCodeRequestPrescriptionsViewModel.NoPrescriber };
                    }
                    //Get the HealthProfessionnal from key
                    return PrescriptionControllerHelper.GetHealthProfessional(ps.Key);
                }).ToList();
                HealthProfessionalsDataContract = list;   // The list of prescription's providers
            }
            // The prescription groups are always rebuilt from the new prescriber list, so the two
            // stay in step.
            RefreshPrescriptionList();
        }

        #endregion

        #region Navigation

        /// <summary>
        /// Throws for every request type whatever the parameters, so the view model can only be
        /// filled through Load from the show event.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            //As this class is not more regiosterd as a RegionManager view, the Activation 
            //mechanism is deprecated. Instead use EventManagen.subscribe as in ctor.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            //As this class is not more regiosterd as a RegionManager view, the Activation 
            //mechanism is deprecated. Instead use EventManagen.subscribe as in ctor.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion
    }
}
