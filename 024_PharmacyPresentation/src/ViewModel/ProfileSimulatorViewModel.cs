/*
 * Backs a profile simulator screen. It copies the active patient's demographics, measures,
 * creatinine clearance, clinical problems, medical conditions and prescriptions into editable
 * properties and lists, then builds a custom DUR request from whatever the user has changed.
 * OnLoad fills everything from ViewModelFactory.ApplicationContext.ActivePatient, and the
 * prescriptions arrive later through a controller callback that holds the Analyze command disabled
 * until they are in. The metric and imperial height and weight setters keep each other in step and
 * recompute body mass index, and the focus flags stop them from rewriting the field being typed
 * in. Analyze and Analyze Rx publish a ShowDurWindowEvent and the monograph commands publish a
 * ShowMonographWindowEvent. The add editors report back through the DoSave/DoCancel methods or a
 * CloseProfileSimulatorProductEditorEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Constant;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Unity;
using Pharmacy.DataContract.DUR;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance.Enum;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Persistence;
using MedicalConditionDataContract = Pharmacy.DataContract.Patient.MedicalConditionDataContract;

namespace Pharmacy.Presentation.ViewModel
{
    public class ProfileSimulatorViewModel : CompositeViewModel, IProfileSimulatorViewModel
    {
        /// <summary>
        /// Both controllers are created from the injected factories only when
        /// ProfileSimulatorController or PatientClinicalInformationController is first read.
        /// </summary>
        private readonly Lazy<IProfileSimulatorController> _profileSimulatorController;
        private readonly Lazy<IPatientClinicalInformationController> _patientClinicalInformationHelper;
        /// <summary>
        /// The editor view models come from GetViewModelFactory and get their back-reference to
        /// this view model on first access through ClinicalProblemEditor and
        /// MedicalConditionEditor.
        /// </summary>
        private readonly Lazy<IPatientProfileSimulatorClinicalProblemEditorViewModel> _clinicalProblemEditor;
        private readonly Lazy<IPatientProfileSimulatorMedicalConditionEditorViewModel> _medicalConditionEditor;

        /// <summary>
        /// Assigned by whoever hosts the view. CloseCommand and OnApplicationInactive both invoke
        /// it, so it must be set before either can run.
        /// </summary>
        public Action CloseAction { get; set; }

        protected IProfileSimulatorController ProfileSimulatorController => _profileSimulatorController.Value;
        protected IPatientClinicalInformationController PatientClinicalInformationController => _patientClinicalInformationHelper.Value;
        public DelegateCommand ClearCommand { get; private set; }
        public DelegateCommand CloseCommand { get; private set; }
        public DelegateCommand AnalyzeCommand { get; private set; }
        public DelegateCommand AnalyzeRxCommand { get; private set; }

        public DelegateCommand ShowCounsellingSheetCommand { get; private set; }
        public DelegateCommand ShowProductMonographCommand { get; private set; }
        public DelegateCommand ShowAddProductEditorCommand { get; private set; }
        public DelegateCommand ShowAddClinicalProblemEditorCommand { get; private set; }
        public DelegateCommand ShowAddMedicalConditionEditorCommand { get; private set; }

        /// <summary>
        /// Set by the view while the matching input has focus. The conversion helpers skip
        /// rewriting a focused field, so a value being typed is not replaced by its round trip
        /// through the other unit system.
        /// </summary>
        public bool ImperialHeightGotFocus { get; set; }
        public bool MetricHeightGotFocus { get; set; }
        public bool WeightLbsGotFocus { get; set; }
        public bool WeightKgGotFocus { get; set; }

        public IPatientProfileSimulatorClinicalProblemEditorViewModel ClinicalProblemEditor
        {
            get
            {
                // Checking IsValueCreated before reading Value means the back-reference is
                // assigned once, on the access that creates the editor, so the editor can reach
                // this view model from then on.
                if (!_clinicalProblemEditor.IsValueCreated)
                {
                    _clinicalProblemEditor.Value.ProfileSimulatorViewModel = this;
                }
                return _clinicalProblemEditor.Value;
            }
        }

        public IPatientProfileSimulatorMedicalConditionEditorViewModel MedicalConditionEditor
        {
            get
            {
                // Same first-access wiring as ClinicalProblemEditor, for the medical condition
                // editor.
                if (!_medicalConditionEditor.IsValueCreated)
                {
                    _medicalConditionEditor.Value.ProfileSimulatorViewModel = this;
                }
                return _medicalConditionEditor.Value;
            }
        }

        public ProfileSimulatorViewModel(
            Func<IProfileSimulatorController> controllerFactory,
            Func<IPatientClinicalInformationController> patientClinicalInformationControllerFactory)
        {
            _profileSimulatorController = new Lazy<IProfileSimulatorController>(controllerFactory);
            _patientClinicalInformationHelper = new Lazy<IPatientClinicalInformationController>(patientClinicalInformationControllerFactory);

            ClearCommand = new DelegateCommand(ClearCommandExecute);
            // CloseAction is read when the command executes, not when it is created, so it can be
            // assigned after construction.
            CloseCommand = new DelegateCommand(() => CloseAction());
            // AnalyzeCommand is disabled while prescriptions are loading, and AnalyzeRxCommand is
            // enabled only when a product is selected.
            AnalyzeCommand = new DelegateCommand(AnalyzeCommandExecute, AnalyzeCommandCanExecute);
            AnalyzeRxCommand = new DelegateCommand(AnalyzeRxCommandExecute, AnalyzeRxCommandCanExecute);
            ShowCounsellingSheetCommand = new DelegateCommand(ShowCounsellingSheetExecute, ShowCounsellingSheetCanExecute);
            ShowProductMonographCommand = new DelegateCommand(ShowProductMonographExecute, ShowProductMonographCanExecute);
            ShowAddProductEditorCommand = new DelegateCommand(ShowAddProductEditorCommandExecute);
            ShowAddClinicalProblemEditorCommand = new DelegateCommand(ShowAddClinicalProblemEditorCommandExecute);
            ShowAddMedicalConditionEditorCommand = new DelegateCommand(ShowAddMedicalConditionEditorCommandExecute);

            _clinicalProblemEditor = GetViewModelFactory<IPatientProfileSimulatorClinicalProblemEditorViewModel>();
            _medicalConditionEditor = GetViewModelFactory<IPatientProfileSimulatorMedicalConditionEditorViewModel>();

            // The product editor closes through an event rather than a direct call, and
            // CloseProductEditor adds the product it carries.
            EventManager.Subscribe<CloseProfileSimulatorProductEditorEvent>(CloseProductEditor);

            // The three lists are created once here and afterwards only cleared or appended to, so
            // bindings keep the same instances.
            Products = new ObservableConcurrentCollection<IProfileSimulatorProductViewModel>();
            ClinicalProblems = new ObservableConcurrentCollection<IProfileSimulatorClinicalProblemViewModel>();
            MedicalConditions = new ObservableConcurrentCollection<IProfileSimulatorMedicalConditionViewModel>();
        }

        protected override void OnLoad()
        {
            // The flag is true only while ShowAddProductEditorCommandExecute raises
            // ShowAddProductEditor. A load triggered synchronously by showing the product editor
            // therefore returns without clearing the lists the user has built.
            if (_disableOnLoad)
            {
                return;
            }

            // The lists are emptied before reloading so a second load does not duplicate items.
            // Scalar fields are not reset here, so with no active patient they keep whatever they
            // held before.
            Products.Clear();
            ClinicalProblems.Clear();
            MedicalConditions.Clear();

            // Height and weight are loaded before body mass index, because LoadBodyMassIndex falls
            // back to computing it from HeightCm and WeightKg.
            if (ViewModelFactory.ApplicationContext.ActivePatient != null)
            {
                // Patient
                LastName = ViewModelFactory.ApplicationContext.ActivePatient.LastName;
                FirstName = ViewModelFactory.ApplicationContext.ActivePatient.FirstName;
                Gender = ViewModelFactory.ApplicationContext.ActivePatient.Gender;
                // A missing birth date leaves Age as it was rather than clearing it.
                if (ViewModelFactory.ApplicationContext.ActivePatient.BirthDate != null)
                {
                    Age = BirthDateHelper.AgeInYear(ViewModelFactory.ApplicationContext.ActivePatient.BirthDate.Value, TimeZoneInfo.Local);
                }

                // Measures & Laboratory
                if (ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation != null)
                {
                    // Height
                    LoadHeight();

                    // Weight
                    LoadWeight();

                    // Body Mass Index
                    LoadBodyMassIndex();

                    // Creatinine Clearance
                    LoadCreatinineClearance();

                    // Clinical Problems
                    LoadClinicalProblems();

                    // Medical Conditions
                    LoadMedicalConditions();
                }

                // Prescription Services
                IsPatientMedicationLoading = true;
                // The loading flag set just before disables AnalyzeCommand until
                // LoadPatientMedication runs as this callback and clears it, so Analyze cannot run
                // while the product list is still being filled.
                ProfileSimulatorController.LoadPrescriptions(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId, LoadPatientMedication);
            }
        }

        public void LoadHeight()
        {
            // Assigning HeightCm already runs the setter's conversion to feet and inches (unless
            // ImperialHeightGotFocus is set) and a body mass index recalculation.
            var heightCm = ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.Height;
            HeightCm = heightCm;

            // Picks the table entry whose Value is nearest the stored centimetres. OrderBy is
            // stable, so on a tie the earlier entry wins, and First throws on an empty table.
            // Writing HeightFt and HeightIn can call SetHeightCm, which recomputes HeightCm from
            // feet and inches unless MetricHeightGotFocus is set.
            var closestImperialHeight = Pharmacy.DataContract.Converter.HeightConverter.HeightImperialUnitList
                .OrderBy(heightItem => Math.Abs(heightItem.Value - heightCm)).First();
            HeightFt = closestImperialHeight.Feet;
            HeightIn = closestImperialHeight.Inches;
        }

        public void LoadWeight()
        {
            // The WeightKg setter recomputes pounds and body mass index itself. The explicit
            // conversion below repeats the pound conversion only for a positive weight, and zero
            // or negative weights leave WeightLbs as it was.
            WeightKg = ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.Weight;
            if (ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.Weight > 0.0M)
            {
                WeightLbs = WeightConverter.WeightInPounds(ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.Weight);
            }
        }

        public void LoadBodyMassIndex()
        {
            // A stored index overrides the value the HeightCm and WeightKg setters just computed.
            // Without one, SetBodyMassIndex recomputes it from those two properties.
            if (ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.BodyMassIndex.HasValue)
            {
                BodyMassIndex = ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.BodyMassIndex.Value;
            }
            else
            {
                SetBodyMassIndex();
            }
        }

        public void LoadCreatinineClearance()
        {
            // Without a stored creatinine clearance nothing here runs. FormulaList and
            // SerumCreatinineUnitList then keep their previous values (null on a first load), and
            // DefaultFormula is not set.
            if (ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.CreatinineClearance != null)
            {
                // ReadFormulaList reports through a callback, so FormulaList and DefaultFormula
                // are filled whenever it fires, which may be after the assignments below.
                LoadOrRefreshFormulaList();

                LoadSerumCreatinineUnits();

                SerumCreatinineLevel = ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.CreatinineClearance.SerumCreatinine;
                SerumCreatinineUnit = ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.CreatinineClearance.SerumCreatinineUnit;
                // The Formula getter falls back to DefaultFormula while this stored id is
                // Guid.Empty.
                Formula = ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.CreatinineClearance.Formula.UniqueId;
                CreatinineClearanceMlMin = ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.CreatinineClearance.CreatinineClearance;
                // Converts mL/min to mL/s rounded to two places, e.g. 100 / 60 = 1.666… → 1.67.
                CreatinineClearanceMlSec = Math.Round((ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.CreatinineClearance.CreatinineClearance / 60D), 2);
            }
        }

        private void LoadSerumCreatinineUnits()
        {
            // The unit choices are built from the enum through SerumCreatinineUnitTypeConverter
            // and rebuilt on every creatinine load.
            SerumCreatinineUnitList = EnumViewModel<SerumCreatinineUnitType>.GetItems(new SerumCreatinineUnitTypeConverter());
        }

        private void LoadOrRefreshFormulaList()
        {
            // The collection is replaced rather than updated so the FormulaList setter raises its
            // notification. If no formula has UseAsDefault, DefaultFormula keeps its earlier
            // value.
            PatientClinicalInformationController.ReadFormulaList(false, formulaList =>
            {
                FormulaList = new ObservableConcurrentCollection<CreatinineClearanceFormulaDataContract>(formulaList);
                var defaultFormula = formulaList.FirstOrDefault(f => f.UseAsDefault);
                if (defaultFormula != null)
                {
                    DefaultFormula = defaultFormula.UniqueId;
                }
            });
        }

        public ObservableConcurrentCollection<IProfileSimulatorClinicalProblemViewModel> ClinicalProblems { get; private set; }

        /// <summary>
        /// Each stored problem gets its own view model, resolved from ViewModelContainer and filled
        /// by SetProfileSimulatorClinicalProblemData. A null collection adds nothing. The method
        /// only appends, so it relies on OnLoad having cleared the list first.
        /// </summary>
        private void LoadClinicalProblems()
        {
            if (ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.ClinicalProblemCollection == null)
            {
                return;
            }

            foreach (var clinicalProblem in ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.ClinicalProblemCollection)
            {
                var profileSimulatorClinicalProblem = ViewModelFactory.ViewModelContainer.Resolve<IProfileSimulatorClinicalProblemViewModel>();
                profileSimulatorClinicalProblem.SetProfileSimulatorClinicalProblemData(clinicalProblem);
                ClinicalProblems.Add(profileSimulatorClinicalProblem);
            }
        }

        public ObservableConcurrentCollection<IProfileSimulatorMedicalConditionViewModel> MedicalConditions { get; private set; }

        /// <summary>
        /// Same pattern as LoadClinicalProblems, with each stored condition passed to
        /// SetCurrentMedicalCondition. A null collection adds nothing.
        /// </summary>
        private void LoadMedicalConditions()
        {
            if (ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.MedicalConditionCollection == null)
            {
                return;
            }

            foreach (var clinicalProblem in ViewModelFactory.ApplicationContext.ActivePatient.ClinicalInformation.MedicalConditionCollection)
            {
                var profileSimulatorMedicalCondition = ViewModelFactory.ViewModelContainer.Resolve<IProfileSimulatorMedicalConditionViewModel>();
                profileSimulatorMedicalCondition.SetCurrentMedicalCondition(clinicalProblem);
                MedicalConditions.Add(profileSimulatorMedicalCondition);
            }
        }

        private bool _isPatientMedicationLoading;
        /// <summary>
        /// Every write re-queries AnalyzeCommand's CanExecute, so the button enables or disables as
        /// soon as loading starts or ends.
        /// </summary>
        private bool IsPatientMedicationLoading
        {
            get => _isPatientMedicationLoading;
            set
            {
                _isPatientMedicationLoading = value;
                AnalyzeCommand?.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Callback for LoadPrescriptions. It wraps each summary in a product view model resolved
        /// from the container, in the order received, and only after all are added does it clear
        /// the loading flag to re-enable Analyze.
        /// </summary>
        private void LoadPatientMedication(List<PrescriptionServiceSummaryDataContract> prescriptionServiceSummaries)
        {
            // Convert into profile simulators
            foreach (var prescriptionServiceSummary in prescriptionServiceSummaries)
            {
                var profileSimulatorProduct = ViewModelFactory.ViewModelContainer.Resolve<IProfileSimulatorProductViewModel>();
                profileSimulatorProduct.SetCurrentPrescriptionServiceSummary(prescriptionServiceSummary);
                Products.Add(profileSimulatorProduct);
            }

            IsPatientMedicationLoading = false;
        }

        public ObservableConcurrentCollection<IProfileSimulatorProductViewModel> Products { get; private set; }

        /// <summary>
        /// Typed as the concrete ProfileSimulatorProductViewModel even though Products holds the
        /// interface. GetMedicationToAdd returns it as a VigilancePrescription.
        /// </summary>
        private ProfileSimulatorProductViewModel _selectedProduct;
        public ProfileSimulatorProductViewModel SelectedProduct
        {
            get => _selectedProduct;
            set
            {
                // No equality check here, so even re-selecting the same product resets the
                // monograph counts, asks the controller for new ones and re-queries
                // AnalyzeRxCommand.
                _selectedProduct = value;
                CheckMonographAvailability();
                AnalyzeRxCommand?.RaiseCanExecuteChanged();
                RaisePropertyChanged(() => SelectedProduct);
            }
        }

        private bool _showAddClinicalProblemEditor;
        /// <summary>
        /// The editor is cleared each time it is opened, so it starts empty even after an earlier
        /// add.
        /// </summary>
        private void ShowAddClinicalProblemEditorCommandExecute()
        {
            ShowAddClinicalProblemEditor = true;
            ClinicalProblemEditor.Clear();
        }

        public bool ShowAddClinicalProblemEditor
        {
            get => _showAddClinicalProblemEditor;
            set
            {
                _showAddClinicalProblemEditor = value;
                RaisePropertyChanged(() => ShowAddClinicalProblemEditor);
            }
        }

        /// <summary>
        /// Receives the problems the editor produced. The editor is hidden in every case, and a
        /// null or empty array just closes it without touching ClinicalProblems.
        /// </summary>
        public void DoSaveClinicalProblem(IProfileSimulatorClinicalProblemViewModel[] profileSimulatorClinicalProblemViewModels)
        {
            ShowAddClinicalProblemEditor = false;
            if (profileSimulatorClinicalProblemViewModels != null && profileSimulatorClinicalProblemViewModels.Any())
            {
                ClinicalProblems.AddRange(profileSimulatorClinicalProblemViewModels);
                RaisePropertyChanged(() => ClinicalProblems);
            }
        }

        public void DoCancelClinicalProblem()
        {
            ShowAddClinicalProblemEditor = false;
        }

        private bool _showAddMedicalConditionEditor;
        private void ShowAddMedicalConditionEditorCommandExecute()
        {
            ShowAddMedicalConditionEditor = true;
            MedicalConditionEditor.Clear();
        }

        public bool ShowAddMedicalConditionEditor
        {
            get => _showAddMedicalConditionEditor;
            set
            {
                _showAddMedicalConditionEditor = value;
                RaisePropertyChanged(() => ShowAddMedicalConditionEditor);
            }
        }

        /// <summary>
        /// Same contract as DoSaveClinicalProblem: the editor always closes, and only a non-empty
        /// array is appended to MedicalConditions.
        /// </summary>
        public void DoSaveMedicalCondition(IProfileSimulatorMedicalConditionViewModel[] profileSimulatorMedicalConditionViewModels)
        {
            ShowAddMedicalConditionEditor = false;
            if (profileSimulatorMedicalConditionViewModels != null && profileSimulatorMedicalConditionViewModels.Any())
            {
                MedicalConditions.AddRange(profileSimulatorMedicalConditionViewModels);
                RaisePropertyChanged(() => MedicalConditions);
            }
        }

        public void DoCancelMedicalCondition()
        {
            ShowAddMedicalConditionEditor = false;
        }

        private bool _disableOnLoad;
        private bool _showAddProductEditor;
        /// <summary>
        /// _disableOnLoad brackets only the property change, so it is false again once
        /// ShowAddProductEditor's notification has been handled, and any later load runs normally.
        /// </summary>
        private void ShowAddProductEditorCommandExecute()
        {
            _disableOnLoad = true;
            ShowAddProductEditor = true;
            _disableOnLoad = false;
        }

        public bool ShowAddProductEditor
        {
            get => _showAddProductEditor;
            set
            {
                _showAddProductEditor = value;
                RaisePropertyChanged(() => ShowAddProductEditor);
            }
        }
        /// <summary>
        /// Handler for CloseProfileSimulatorProductEditorEvent, subscribed in the constructor. It
        /// always hides the editor and adds the event's product only when one is carried, so a null
        /// product acts as a cancel.
        /// </summary>
        internal void CloseProductEditor(CloseProfileSimulatorProductEditorEvent e)
        {
            ShowAddProductEditor = false;
            if (e.ProfileSimulatorProduct != null)
            {
                Products.Add(e.ProfileSimulatorProduct);
                RaisePropertyChanged(() => Products);
            }
        }
        
        /// <summary>
        /// Resets the form without touching the patient record. Formula returns to DefaultFormula,
        /// while FormulaList, SerumCreatinineUnitList and SelectedProduct are left as they are.
        /// Each assignment goes through its setter, so unit conversions and body mass index
        /// recalculation fire as fields are cleared, and BodyMassIndex is nulled after them so it
        /// ends empty.
        /// </summary>
        private void ClearCommandExecute()
        {
            LastName = string.Empty;
            FirstName = string.Empty;
            Gender = PersonGender.Unknown;
            Age = null;
            HeightCm = null;
            HeightFt = null;
            HeightIn = null;
            WeightKg = null;
            WeightLbs = null;
            BodyMassIndex = null;
            SerumCreatinineLevel = null;
            SerumCreatinineUnit = SerumCreatinineUnitType.Unknown;
            Formula = DefaultFormula;
            CreatinineClearanceMlMin = null;
            CreatinineClearanceMlSec = null;

            ClinicalProblems.Clear();
            MedicalConditions.Clear();

            Products.Clear();
        }
        /// <summary>
        /// Imperial to metric. Skipped while the metric field has focus, so centimetres being typed
        /// are not rewritten by the value computed back from the feet and inches they just
        /// produced.
        /// </summary>
        private void SetHeightCm()
        {
            if (MetricHeightGotFocus)
            {
                return;
            }
            HeightCm = Pharmacy.DataContract.Converter.PatientClinicalInformationHelper.CalculateMetricHeightValue(HeightFt, HeightIn);
        }
        /// <summary>
        /// Metric to imperial, skipped while an imperial field has focus. A null height is
        /// converted as 0.
        /// </summary>
        private void SetNearestImperialHeightValue(short? metricHeight)
        {
            if (ImperialHeightGotFocus)
            {
                return;
            }
            var closestImperialHeight = Pharmacy.DataContract.Converter.PatientClinicalInformationHelper.ClosestImperialHeight(metricHeight ?? 0);
            HeightFt = closestImperialHeight.Feet;
            HeightIn = closestImperialHeight.Inches;
        }
        /// <summary>
        /// Skipped while the pounds field has focus. A null, zero or negative WeightKg fails the
        /// lifted comparison and leaves WeightLbs unchanged.
        /// </summary>
        private void SetWeightLbs()
        {
            if (WeightLbsGotFocus)
            {
                return;
            }
            if (WeightKg > 0.0M)
            {
                WeightLbs = WeightConverter.WeightInPounds(WeightKg ?? decimal.Zero);
            }
        }
        /// <summary>
        /// Pounds to kilograms with the factor 2.20462262, then RoundWeight, e.g. 154 lb /
        /// 2.20462262 ≈ 69.853 kg before rounding. Null or non-positive pounds leave WeightKg
        /// unchanged. The setters' equality checks end the kg→lb→kg loop once a round trip yields
        /// an unchanged value.
        /// </summary>
        private void SetWeightKg()
        {
            if (WeightKgGotFocus)
            {
                return;
            }
            if (WeightLbs != null && WeightLbs > 0.0M)
            {
                WeightKg = Pharmacy.DataContract.Converter.PatientClinicalInformationHelper.RoundWeight(WeightLbs.Value / 2.20462262M);
            }
        }
        /// <summary>
        /// Runs on every assignment of WeightKg or HeightCm, even an unchanged one, and on load
        /// when no index is stored. What a missing input yields is left to the generator.
        /// </summary>
        private void SetBodyMassIndex()
        {
            var bodyMassIndexGenerator = new Pharmacy.DataContract.Generator.BodyMassIndexGenerator(WeightKg, HeightCm);
            BodyMassIndex = bodyMassIndexGenerator.Generate();
        }
        private bool AnalyzeCommandCanExecute()
        {
            return !IsPatientMedicationLoading;
        }
        /// <summary>
        /// Whole-profile analysis: every included product goes into PrescriptionServices and
        /// nothing is marked as added.
        /// </summary>
        private void AnalyzeCommandExecute()
        {
            var showDurWindowEvent = new ShowDurWindowEvent
            {
                DurOperationStarted = CreateCustomDurOperation()
            };
            EventManager.Publish(showDurWindowEvent);
        }
        private bool AnalyzeRxCommandCanExecute()
        {
            return SelectedProduct != null;
        }
        /// <summary>
        /// Analyze Rx treats SelectedProduct as the new prescription and checks it against the
        /// other included products.
        /// </summary>
        private void AnalyzeRxCommandExecute()
        {
            var showDurWindowEvent = new ShowDurWindowEvent
            {
                DurOperationStarted = CreateCustomDurOperation(true)
            };
            EventManager.Publish(showDurWindowEvent);
        }
        /// <summary>
        /// Builds the request from the edited properties, not from the patient record. BirthDate is
        /// rebuilt from Age alone, e.g. Age 45 gives the current UTC time minus 45 years, and a
        /// null Age gives the current time. Null height, weight, serum creatinine and clearance
        /// become 0, and the double clearance is cast to short, truncating 87.6 to 87. Formula goes
        /// through its getter, so an empty choice sends DefaultFormula.
        /// </summary>
        private CustomDurOperation CreateCustomDurOperation(bool partial = false)
        {
            return new CustomDurOperation
            {
                DURRequest = new DURRequestDataContract
                {
                    Patient = new PatientDataContract
                    {
                        FirstName = FirstName,
                        LastName = LastName,
                        Gender = Gender,
                        BirthDate = DateTime.UtcNow.AddYears(-Convert.ToInt32(Age ?? 0)),
                        ClinicalInformation = new ClinicalInformationDataContract
                        {
                            Height = HeightCm ?? 0,
                            Weight = WeightKg ?? decimal.Zero,
                            BodyMassIndex = BodyMassIndex,
                            CreatinineClearance = new CreatinineClearanceDataContract
                            {
                                SerumCreatinine = (short)(SerumCreatinineLevel ?? 0),
                                SerumCreatinineUnit = SerumCreatinineUnit,
                                Formula = new DataContractBase(Formula),
                                CreatinineClearance = (short)(CreatinineClearanceMlMin ?? 0)
                            }
                        }
                    },
                    ClinicalProblems = GetActiveClinicalProblems(),
                    MedicalConditions = GetActiveMedicalConditions(),
                    PrescriptionServices = GetActiveMedications(partial),
                    PrescriptionServiceAdded = GetMedicationToAdd(partial)
                }
            };
        }

        /// <summary>
        /// Each product is copied into a fresh PrescriptionServiceSummaryDataContract by
        /// AssignDataContext and kept paired with its source view model, so the partial filter can
        /// compare it by reference with _selectedProduct. Products without IsIncludedInDurAnalysis
        /// are dropped in both modes, and every result has BypassDeferredDURAnalysisConfiguration
        /// set.
        /// </summary>
        private List<VigilancePrescription> GetActiveMedications(bool partial)
        {
            return Products.Select(p =>
                {
                    var dataContract = new PrescriptionServiceSummaryDataContract();
                    AssignDataContext(p, ref dataContract);
                    return new { dc = dataContract, product = p };
                })
                .Where(m => m.dc.IsIncludedInDurAnalysis && (!partial || m.product != _selectedProduct))
                .Select(m => new VigilancePrescription(m.dc) { BypassDeferredDURAnalysisConfiguration = true})
                .ToList();
        }
        /// <summary>
        /// Only problems whose copied Status is Active are sent. Inactive ones stay in the list but
        /// are left out of the analysis.
        /// </summary>
        private ClinicalProblemsDataContract[] GetActiveClinicalProblems()
        {
            return ClinicalProblems.Select(cp =>
            {
                var clinicalProblem = new ClinicalProblemsDataContract();
                AssignDataContext(cp, ref clinicalProblem);
                return clinicalProblem;
            })
            .Where(cp => cp.Status == ClinicalInformationItemStatus.Active)
            .ToArray();
        }
        /// <summary>
        /// Same Active-only filter as GetActiveClinicalProblems, applied to the copied medical
        /// conditions.
        /// </summary>
        private MedicalConditionDataContract[] GetActiveMedicalConditions()
        {
            return MedicalConditions.Select(mc =>
            {
                var medicalCondition = new MedicalConditionDataContract();
                AssignDataContext(mc, ref medicalCondition);
                return medicalCondition;
            })
            .Where(mc => mc.Status == ClinicalInformationItemStatus.Active)
            .ToArray();
        }
        /// <summary>
        /// Returns null for a full analysis or when nothing is selected, so the request then
        /// carries no added prescription.
        /// </summary>
        private VigilancePrescription GetMedicationToAdd(bool partial)
        {
            if (!partial || SelectedProduct == null)
            {
                return null;
            }
            return SelectedProduct;
        }
        private void ShowCounsellingSheetExecute()
        {
            CallShowMonograph(MonographType.Patient);
        }
        /// <summary>
        /// Enabled only when the selected product has a non-empty ProductIdentifier and the last
        /// count lookup found at least one Patient monograph.
        /// </summary>
        private bool ShowCounsellingSheetCanExecute()
        {
            return SelectedProduct != null
                && !string.IsNullOrEmpty(SelectedProduct.ProductIdentifier)
                && _counsellingSheetCount > 0;
        }
        private void ShowProductMonographExecute()
        {
            CallShowMonograph(MonographType.Product);
        }
        /// <summary>
        /// Same checks as the counselling sheet, but against the Product monograph count.
        /// </summary>
        private bool ShowProductMonographCanExecute()
        {
            return SelectedProduct != null
                && !string.IsNullOrEmpty(SelectedProduct.ProductIdentifier)
                && _productMonographCount > 0;
        }
        /// <summary>
        /// Relies on the CanExecute checks for a non-null SelectedProduct. The event carries only
        /// the product identifier and the patient's names.
        /// </summary>
        private void CallShowMonograph(MonographType monographType)
        {
            var prescriptionService = new PrescriptionServiceDataContract
            {
                Common = { ProductIdentifier = SelectedProduct.ProductIdentifier }
            };
            var patientMonographDataContract = new PatientMonographDataContract
            {
                LastName = LastName,
                FirstName = FirstName
            };
            var showMonographWindowEvent = new ShowMonographWindowEvent
            {
                MonographType = monographType,
                PrescriptionService = prescriptionService,
                PatientMonographDataContract = patientMonographDataContract
            };
            EventManager.Publish(showMonographWindowEvent);
        }

        private int _counsellingSheetCount;
        private int _productMonographCount;

        /// <summary>
        /// The counts are zeroed and both commands re-queried first. The buttons therefore stay
        /// disabled until GetMonographCount's callback reports for the new product, and for good
        /// when there is no selection or identifier.
        /// </summary>
        private void CheckMonographAvailability()
        {
            _productMonographCount = 0;
            _counsellingSheetCount = 0;
            ShowProductMonographCommand?.RaiseCanExecuteChanged();
            ShowCounsellingSheetCommand?.RaiseCanExecuteChanged();

            if (_selectedProduct == null || string.IsNullOrEmpty(_selectedProduct.ProductIdentifier))
            {
                return;
            }

            ProfileSimulatorController.GetMonographCount(_selectedProduct.ProductIdentifier, CheckProductExtensionCallback);
        }
        /// <summary>
        /// TryGetValue writes 0 to the out field when a type is missing from the dictionary, so a
        /// missing entry disables the matching command.
        /// </summary>
        internal void CheckProductExtensionCallback(Dictionary<MonographType, int> monographCounts)
        {
            monographCounts.TryGetValue(MonographType.Product, out _productMonographCount);
            monographCounts.TryGetValue(MonographType.Patient, out _counsellingSheetCount);
            ShowProductMonographCommand?.RaiseCanExecuteChanged();
            ShowCounsellingSheetCommand?.RaiseCanExecuteChanged();
        }

        public string LastName
        {
            get => _lastName;
            set
            {
                _lastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }
        private string _lastName;

        /// <summary>
        /// Set from the formula flagged UseAsDefault. Formula falls back to it, and Clear resets
        /// Formula to it.
        /// </summary>
        public Guid DefaultFormula
        {
            get => _defaultFormula;
            set
            {
                _defaultFormula = value;
                RaisePropertyChanged(() => DefaultFormula);
            }
        }
        private Guid _defaultFormula;
        
        public string FirstName
        {
            get => _firstName;
            set
            {
                _firstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }
        private string _firstName;

        /// <summary>
        /// Built on first read and cached. The items are sorted by their display Text, not by enum
        /// value.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<PersonGender>> GenderList =>
            _genderList ?? (_genderList = new ObservableConcurrentCollection<EnumViewModel<PersonGender>>(
                                            EnumViewModel<PersonGender>.GetItems(new PersonGenderConverter())
                                                .OrderBy(g => g.Text)
                                                .ToList()
                                           )
                           );
        private ObservableConcurrentCollection<EnumViewModel<PersonGender>> _genderList;

        public virtual PersonGender Gender
        {
            get => _gender;
            set
            {
                _gender = value;
                RaisePropertyChanged(() => Gender);
            }
        }
        private PersonGender _gender;

        public int? Age
        {
            get => _age;
            set
            {
                _age = value;
                RaisePropertyChanged(() => Age);
            }
        }
        private int? _age;

        /// <summary>
        /// The change check keeps the feet, inches and centimetres setters from calling each other
        /// endlessly. HeightInchesMaxValue is re-announced because it is derived from HeightFt.
        /// </summary>
        public int? HeightFt
        {
            get => _heightFt;
            set
            {
                if (_heightFt != value)
                {
                    _heightFt = value;
                    RaisePropertyChanged(() => HeightFt);
                    RaisePropertyChanged(() => HeightInchesMaxValue);
                    SetHeightCm();
                }
            }
        }
        private int? _heightFt;

        public int? HeightIn
        {
            get => _heightIn;
            set
            {
                if (_heightIn != value)
                {
                    _heightIn = value;
                    RaisePropertyChanged(() => HeightIn);
                    SetHeightCm();
                }
            }
        }
        private int? _heightIn;

        public int HeightInchesMaxValue => Pharmacy.DataContract.Converter.PatientClinicalInformationHelper.HeightInchesMaxValue(HeightFt);

        /// <summary>
        /// SetBodyMassIndex sits outside the change check, so assigning even the same height
        /// recalculates the index.
        /// </summary>
        public short? HeightCm
        {
            get => _heightCm;
            set
            {
                if (_heightCm != value)
                {
                    _heightCm = value;
                    RaisePropertyChanged(() => HeightCm);
                    SetNearestImperialHeightValue(HeightCm);
                }
                SetBodyMassIndex();
            }
        }
        private short? _heightCm;

        public decimal? WeightLbs
        {
            get => _weightLbs;
            set
            {
                if (_weightLbs != value)
                {
                    _weightLbs = value;
                    RaisePropertyChanged(() => WeightLbs);
                    SetWeightKg();
                }
            }
        }
        private decimal? _weightLbs;

        /// <summary>
        /// As with HeightCm, the body mass index is recalculated on every assignment, while the
        /// pound conversion runs only on a real change.
        /// </summary>
        public decimal? WeightKg
        {
            get => _weightKg;
            set
            {
                if (_weightKg != value)
                {
                    _weightKg = value;
                    RaisePropertyChanged(() => WeightKg);
                    SetWeightLbs();
                }
                SetBodyMassIndex();
            }
        }
        private decimal? _weightKg;

        public decimal? BodyMassIndex
        {
            get => _bodyMassIndex;
            set
            {
                _bodyMassIndex = value;
                RaisePropertyChanged(() => BodyMassIndex);
            }
        }
        private decimal? _bodyMassIndex;

        public short? SerumCreatinineLevel
        {
            get => _serumCreatinineLevel;
            set
            {
                _serumCreatinineLevel = value;
                RaisePropertyChanged(() => SerumCreatinineLevel);
            }
        }
        private short? _serumCreatinineLevel;

        public ObservableConcurrentCollection<EnumViewModel<SerumCreatinineUnitType>> SerumCreatinineUnitList
        {
            get => _serumCreatinineUnitList;
            set
            {
                _serumCreatinineUnitList = value;
                RaisePropertyChanged(() => SerumCreatinineUnitList);
            }
        }
        private ObservableConcurrentCollection<EnumViewModel<SerumCreatinineUnitType>> _serumCreatinineUnitList;

        public SerumCreatinineUnitType SerumCreatinineUnit
        {
            get => _serumCreatinineUnit;
            set
            {
                _serumCreatinineUnit = value;
                RaisePropertyChanged(() => SerumCreatinineUnit);
            }
        }
        private SerumCreatinineUnitType _serumCreatinineUnit;

        public ObservableConcurrentCollection<CreatinineClearanceFormulaDataContract> FormulaList
        {
            get => _formulaList;
            set
            {
                _formulaList = value;
                RaisePropertyChanged(() => FormulaList);
            }
        }
        private ObservableConcurrentCollection<CreatinineClearanceFormulaDataContract> _formulaList;

        /// <summary>
        /// Guid.Empty means no explicit choice. Reads then return DefaultFormula, while the backing
        /// field stays Empty.
        /// </summary>
        public Guid Formula
        {
            get
            {
                if (_formula == Guid.Empty)
                {
                    return DefaultFormula;
                }
                return _formula;
            }
            set
            {
                _formula = value;
                RaisePropertyChanged(() => Formula);
            }
        }
        private Guid _formula;

        public double? CreatinineClearanceMlMin
        {
            get => _creatinineClearanceMlMin;
            set
            {
                _creatinineClearanceMlMin = value;
                RaisePropertyChanged(() => CreatinineClearanceMlMin);
            }
        }
        private double? _creatinineClearanceMlMin;

        public double? CreatinineClearanceMlSec
        {
            get => _creatinineClearanceMlSec;
            set
            {
                _creatinineClearanceMlSec = value;
                RaisePropertyChanged(() => CreatinineClearanceMlSec);
            }
        }
        private double? _creatinineClearanceMlSec;

        /// <summary>
        /// Assigning an equal value returns early, so no notification is raised.
        /// </summary>
        public System.Windows.Input.Cursor Cursor
        {
            get => _cursor;
            set
            {
                if (_cursor == value)
                {
                    return;
                }

                _cursor = value;
                RaisePropertyChanged(() => Cursor);
            }
        }
        private System.Windows.Input.Cursor _cursor;
        
        /// <summary>
        /// The simulator closes whenever the application goes inactive, so CloseAction must be
        /// assigned by then.
        /// </summary>
        public override void OnApplicationInactive(ApplicationInactiveEvent e)
        {
            CloseAction.Invoke();
        }
    }
}
