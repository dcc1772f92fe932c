using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Printing.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Vaccination editor: edits one vaccination of the patient, offers the recent vaccines and
    /// administrations to copy from, and on save hands the vaccination to the vaccination list and
    /// prints the vaccination form as chosen.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientVaccinationEditorViewModel, IPatientVaccinationEditorViewModel>))]
    public class PatientVaccinationEditorViewModel : ContainerViewModel<VaccinationDataContract>, IPatientVaccinationEditorViewModel
    {
        #region Attributes

        private readonly Lazy<IPatientVaccinationController> _patientVaccinationControllerFactory;
        private readonly Lazy<IProductSearchBaseViewModel> _productSearchBaseViewModelFactory;
        private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxyFactory;
        private readonly Lazy<IPrintingWithoutConsultationWorkflowProxy> _printingWithoutConsultationWorkflowProxyFactory;
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        private bool _hasValidationError;
        private bool _isNewOne;
        private bool _fromVaccinationDashboard;
        private VaccinationDataContract _selectedRecentVaccine;
        private VaccinationDataContract _selectedRecentAdministration;
        private VaccinationFormPrintOption _selectedVaccinationFormPrintOption;
        private bool _isHealthProfessionalInformed;
        private ObservableConcurrentCollection<PersonalRelationshipDataContract> _guardianRelationList;

        #endregion

        #region Constructor

        public PatientVaccinationEditorViewModel(
            Func<IPatientVaccinationController> patientVaccinationControllerFactory,
            Func<IProductSearchBaseViewModel> productSearchBaseViewModelFactory,
            Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory,
            Func<IPrintingWithoutConsultationWorkflowProxy> printingWithoutConsultationWorkflowProxyFactory,
            Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(PatientVaccinationEditorViewModel).Name)
        {
            _patientVaccinationControllerFactory = new Lazy<IPatientVaccinationController>(patientVaccinationControllerFactory);
            _productSearchBaseViewModelFactory = new Lazy<IProductSearchBaseViewModel>(productSearchBaseViewModelFactory);
            _printingWorkflowProxyFactory = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);
            _printingWithoutConsultationWorkflowProxyFactory = new Lazy<IPrintingWithoutConsultationWorkflowProxy>(printingWithoutConsultationWorkflowProxyFactory);
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            RecentVaccinesList = new ObservableCollection<VaccinationDataContract>();
            SaveCommand = new DelegateCommand(DoSave, CanDoSave);
            CancelCommand = new DelegateCommand(CallCancel);
            ResetVaccineSectionCommand = new DelegateCommand(() =>
            {
                CopyVaccineSection(new VaccinationDataContract());
                SelectedRecentVaccine = RecentVaccinesList.FirstOrDefault();
            });
            ResetAdministrationSectionCommand = new DelegateCommand(() =>
            {
                CopyAdministrationSection(new VaccinationDataContract());
                SelectedRecentAdministration = RecentVaccinesList.FirstOrDefault();
            });
        }

        #endregion

        #region Properties

        protected IPatientVaccinationController PatientVaccinationController
        {
            get { return _patientVaccinationControllerFactory.Value; }
        }

        public IProductSearchBaseViewModel ProductSearchViewModel
        {
            get { return _productSearchBaseViewModelFactory.Value; }
        }

        public IPatientVaccinationViewModel ParentViewModel { get; set; }

        public PatientVaccinationEditorFocus Focus { get; set; }

        public bool HasValidationError
        {
            get { return _hasValidationError; }
            set
            {
                _hasValidationError = value;
                RaisePropertyChanged(() => HasValidationError);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsNewOne
        {
            get { return _isNewOne; }
            set
            {
                _isNewOne = value;
                RaisePropertyChanged(() => IsNewOne);
            }
        }

        /// <summary>
        /// True when the editor was opened from the vaccination dashboard rather than the patient
        /// file.
        /// </summary>
        public bool FromVaccinationDashboard
        {
            get { return _fromVaccinationDashboard; }
            set
            {
                _fromVaccinationDashboard = value;
                RaisePropertyChanged(() => FromVaccinationDashboard);
            }
        }

        /// <summary>
        /// An empty entry first (copy nothing), then the saved recent vaccinations, newest first.
        /// </summary>
        public ObservableCollection<VaccinationDataContract> RecentVaccinesList { get; private set; }

        /// <summary>
        /// Choosing a saved vaccination copies its vaccine: types, product, quantity, route and sig.
        /// </summary>
        public VaccinationDataContract SelectedRecentVaccine
        {
            get { return _selectedRecentVaccine; }
            set
            {
                _selectedRecentVaccine = value;
                if (Binding != null && value != null && value.UniqueId != Guid.Empty)
                {
                    CopyVaccineSection(value);
                }
                RaisePropertyChanged(() => SelectedRecentVaccine);
            }
        }

        /// <summary>
        /// Choosing a saved vaccination copies its administration: lot, expiry, vaccinator and
        /// establishment.
        /// </summary>
        public VaccinationDataContract SelectedRecentAdministration
        {
            get { return _selectedRecentAdministration; }
            set
            {
                _selectedRecentAdministration = value;
                if (Binding != null && value != null && value.UniqueId != Guid.Empty)
                {
                    CopyAdministrationSection(value);
                }
                RaisePropertyChanged(() => SelectedRecentAdministration);
            }
        }

        public VaccinationFormPrintOption SelectedVaccinationFormPrintOption
        {
            get { return _selectedVaccinationFormPrintOption; }
            set
            {
                _selectedVaccinationFormPrintOption = value;
                RaisePropertyChanged(() => SelectedVaccinationFormPrintOption);
            }
        }

        /// <summary>
        /// The administration section's choice: pending, refused or administered (the
        /// vaccination's status).
        /// </summary>
        public bool IsPending
        {
            get { return Binding?.Status == VaccineStatus.Pending; }
            set { SetStatus(value, VaccineStatus.Pending); }
        }

        public bool IsRefused
        {
            get { return Binding?.Status == VaccineStatus.Refused; }
            set { SetStatus(value, VaccineStatus.Refused); }
        }

        public bool IsAdministered
        {
            get { return Binding?.Status == VaccineStatus.Administered; }
            set { SetStatus(value, VaccineStatus.Administered); }
        }

        /// <summary>
        /// The reporter section's choice (patient, health professional or guardian); choosing one
        /// gives the vaccination its reporter.
        /// </summary>
        public ReporterType ReporterType
        {
            get { return Binding?.Reporter?.Type ?? ReporterType.Undefined; }
            set
            {
                if (Binding == null)
                {
                    return;
                }

                Binding.Reporter = Binding.Reporter ?? new InformantDataContract();
                Binding.Reporter.Type = value;
                RaisePropertyChanged(() => Binding);
                RaisePropertyChanged(() => ReporterType);
            }
        }

        /// <summary>
        /// Checked while the vaccination names the health professional who was informed;
        /// unchecking clears that professional.
        /// </summary>
        public bool IsHealthProfessionalInformed
        {
            get { return _isHealthProfessionalInformed || Binding?.InformedHealthProfessionalUniqueId != null; }
            set
            {
                _isHealthProfessionalInformed = value;
                if (!value && Binding != null)
                {
                    Binding.InformedHealthProfessionalUniqueId = null;
                    Binding.InformedHealthProfessional = null;
                }
                RaisePropertyChanged(() => IsHealthProfessionalInformed);
            }
        }

        /// <summary>
        /// The relations a guardian reporter can have with the patient (the code table, read once),
        /// an empty entry first.
        /// </summary>
        public ObservableConcurrentCollection<PersonalRelationshipDataContract> GuardianRelationList
        {
            get
            {
                if (_guardianRelationList == null)
                {
                    var relationships = PatientVaccinationController.ReadAllPersonalRelationships(list =>
                    {
                        CreateGuardianRelationList(list);
                        RaisePropertyChanged(() => GuardianRelationList);
                    });
                    if (relationships != null)
                    {
                        CreateGuardianRelationList(relationships);
                    }
                }
                return _guardianRelationList;
            }
        }

        /// <summary>
        /// The guardian reporter's relation to the patient; the empty entry clears it.
        /// </summary>
        public Guid? GuardianRelation
        {
            get { return Binding?.Reporter?.Relation?.UniqueId; }
            set
            {
                if (Binding == null)
                {
                    return;
                }

                Binding.Reporter = Binding.Reporter ?? new InformantDataContract();
                Binding.Reporter.Relation = value.HasValue && value.Value != Guid.Empty ? new DataContractBase(value.Value) : null;
                RaisePropertyChanged(() => GuardianRelation);
            }
        }

        /// <summary>
        /// The vaccine and administration sections' reset buttons.
        /// </summary>
        public DelegateCommand ResetVaccineSectionCommand { get; private set; }

        public DelegateCommand ResetAdministrationSectionCommand { get; private set; }

        public ObservableConcurrentCollection<EnumViewModel<VaccineBoosterPeriodType>> BoosterPeriodTypeList => EnumViewModel<VaccineBoosterPeriodType>.GetItems();

        public ObservableConcurrentCollection<EnumViewModel<VaccineBoosterStatus>> BoosterStatusList => EnumViewModel<VaccineBoosterStatus>.GetItems();

        public ObservableConcurrentCollection<EnumViewModel<VaccinationFormPrintOption>> VaccinationFormPrintOptionList => EnumViewModel<VaccinationFormPrintOption>.GetItems();

        public DelegateCommand SaveCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// The vaccine section takes the source's types, product, quantity, route and sig.
        /// </summary>
        private void CopyVaccineSection(VaccinationDataContract source)
        {
            if (Binding == null)
            {
                return;
            }

            Binding.VaccineTypes = source.VaccineTypes;
            Binding.ProductDescription = source.ProductDescription;
            Binding.ProductPackUniqueId = source.ProductPackUniqueId;
            Binding.AdministeredQty = source.AdministeredQty;
            Binding.AdministrationRoute = source.AdministrationRoute;
            Binding.AdministrationRouteUniqueId = source.AdministrationRouteUniqueId;
            Binding.Sig = source.Sig;
            Binding.SigDecoded = source.SigDecoded;
            RaisePropertyChanged(() => Binding);
        }

        /// <summary>
        /// The administration section takes the source's lot, expiry, vaccinator and establishment.
        /// </summary>
        private void CopyAdministrationSection(VaccinationDataContract source)
        {
            if (Binding == null)
            {
                return;
            }

            Binding.LotNumber = source.LotNumber;
            Binding.ProductExpirationDate = source.ProductExpirationDate;
            Binding.VaccinatorUniqueId = source.VaccinatorUniqueId;
            Binding.Vaccinator = source.Vaccinator;
            Binding.EstablishmentUniqueId = source.EstablishmentUniqueId;
            Binding.Establishment = source.Establishment;
            RaisePropertyChanged(() => Binding);
        }

        private void CreateGuardianRelationList(PersonalRelationshipDataContract[] relationships)
        {
            _guardianRelationList = new ObservableConcurrentCollection<PersonalRelationshipDataContract>(relationships.OrderBy(r => r.Name.Current));
            _guardianRelationList.Insert(0, new PersonalRelationshipDataContract());
        }

        private void SetStatus(bool isChecked, VaccineStatus status)
        {
            if (!isChecked || Binding == null)
            {
                return;
            }

            Binding.Status = status;
            RaisePropertyChanged(() => IsPending);
            RaisePropertyChanged(() => IsRefused);
            RaisePropertyChanged(() => IsAdministered);
        }

        public void SetPatientVaccinationEditorData(bool? isNewOne, VaccinationDataContract editedVaccine, VaccinationDataContract[] recentVaccinationsList, bool fromVaccinationDashboard = false)
        {
            IsNewOne = isNewOne ?? editedVaccine == null || editedVaccine.UniqueId == Guid.Empty;
            FromVaccinationDashboard = fromVaccinationDashboard;
            HasValidationError = false;
            _isHealthProfessionalInformed = false;
            SelectedVaccinationFormPrintOption = VaccinationFormPrintOption.DoNotManage;

            RecentVaccinesList.Clear();
            RecentVaccinesList.Add(new VaccinationDataContract());
            if (recentVaccinationsList != null)
            {
                foreach (var vaccination in recentVaccinationsList.Where(v => v.UniqueId != Guid.Empty).OrderByDescending(v => v.ModificationDate ?? v.CreationDate))
                {
                    RecentVaccinesList.Add(vaccination);
                }
            }

            Binding = editedVaccine ?? new VaccinationDataContract();
        }

        /// <summary>
        /// Shows the newest saved vaccination as the source of the vaccine and/or administration
        /// section (copying it), or the empty entry; then refreshes every binding.
        /// </summary>
        public void PatientVaccinationEditorRefresh(bool useRecentVaccine = false, bool useRecentAdministration = false)
        {
            var newest = RecentVaccinesList.Skip(1).FirstOrDefault();
            SelectedRecentVaccine = useRecentVaccine && newest != null ? newest : RecentVaccinesList.FirstOrDefault();
            SelectedRecentAdministration = useRecentAdministration && newest != null ? newest : RecentVaccinesList.FirstOrDefault();

            RaisePropertyChanged(string.Empty);
            SaveCommand.RaiseCanExecuteChanged();
            ClearDirtyFlags();
        }

        private bool CanDoSave()
        {
            return Binding != null && !HasValidationError;
        }

        private void DoSave()
        {
            CallSave();
            PrintVaccinationForm();
        }

        /// <summary>
        /// Hands the vaccination to the vaccination list, which adds or updates its row.
        /// </summary>
        protected virtual void CallSave()
        {
            ParentViewModel?.DoSave(new ModalResult<VaccinationDataContract>(ModalResult<VaccinationDataContract>.Button.Save, IsNewOne, Binding));
        }

        protected virtual void CallCancel()
        {
            ParentViewModel?.DoCancel(new ModalResult<VaccinationDataContract>(ModalResult<VaccinationDataContract>.Button.Cancel, IsNewOne, Binding));
        }

        /// <summary>
        /// Print prints the form of the vaccine filled with the patient; Complete opens the fill-in
        /// popup with it; DoNotManage prints nothing.
        /// </summary>
        private void PrintVaccinationForm()
        {
            if (SelectedVaccinationFormPrintOption == VaccinationFormPrintOption.DoNotManage || Binding == null)
            {
                return;
            }

            var patient = Binding.FullPatient ?? (Binding.Patient != null ? PatientVaccinationController.GetPatientFullProfile(Binding.Patient.UniqueId) : null);
            var formType = Binding.IsOfType(VaccineType.Influenza)
                               ? VaccinationFormType.Influenza
                               : Binding.IsOfType(VaccineType.Covid19) ? VaccinationFormType.Covid19 : VaccinationFormType.OtherVaccine;

            if (SelectedVaccinationFormPrintOption == VaccinationFormPrintOption.Complete)
            {
                EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithData<EditableVaccinationFormOptions>
                {
                    Show = true,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.EditableVaccinationForm,
                    AdditionalData = new EditableVaccinationFormOptions { Patient = patient, VaccinationFormType = formType, NumberOfCopies = 1 }
                });
                return;
            }

            var printingInformation = new PrintVaccinationFormParamDataContract
            {
                TemplateType = PrintingTemplateType.VaccinationForm,
                FullPatient = patient,
                NumberOfCopies = 1,
                VaccinationFormType = formType
            };

            if (_workflowClientControllerFactory.Value.CurrentMasterWorkflowDataContext != null)
            {
                _printingWorkflowProxyFactory.Value.ExecutePrinting(_workflowClientControllerFactory.Value.CurrentMasterWorkflowDataContext.MasterIdentifier, printingInformation, true, false);
            }
            else
            {
                _printingWithoutConsultationWorkflowProxyFactory.Value.ExecutePrintingWithoutConsultation(printingInformation, true, false);
            }
        }

        #endregion
    }
}
