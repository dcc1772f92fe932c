namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using Infrastructure.Common;
    using Infrastructure.Common.Exception;
    using Infrastructure.Common.Helpers;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.WPF;
    using Infrastructure.WPF.ViewModelService.DirtyFlag;
    using Infrastructure.WPF.ViewModelService.Event;
    using Infrastructure.WPF.ViewModelService.Validation;
    using Microsoft.Practices.Prism.Commands;
    using Unity;
    using Unity.Resolution;
    using Pharmacy.DataContract.Converter;
    using Pharmacy.DataContract.DIS;
    using Pharmacy.DataContract.Generator;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Container.Event.Argument;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.Presentation.Container.Interface.Patient;
    using Pharmacy.Presentation.Controller;
    using Pharmacy.Presentation.Converter;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.Presentation.ViewportManager;
    using Resources;
    using MedicalConditionDataContract = Pharmacy.DataContract.Patient.MedicalConditionDataContract;

    /// <summary>
    /// View model for one patient's clinical information. It owns the child grids for clinical
    /// problems, medical conditions and observations, and it keeps creatinine values in its own
    /// fields until Binding is read.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientClinicalInformationViewModel, IPatientClinicalInformationViewModel>))]
    public class PatientClinicalInformationViewModel : ContainerViewModel, IPatientClinicalInformationViewModel
    {
        /// <summary>
        /// Child for clinical problems and allergies. The constructor reads each child's Value at
        /// once to set its back-reference, so the children exist as soon as this object does.
        /// </summary>
        private readonly Lazy<IPatientClinicalInformationGridViewModel> _clinicalInformationGridViewItemModel;
        /// <summary>
        /// Child that holds the medical condition collection of CurrentBinding.
        /// </summary>
        private readonly Lazy<IPatientMedicalConditionsGridViewModel> _medicalConditions;
        /// <summary>
        /// Child for observations. Every use is guarded by a null check, so this view model also
        /// runs when the factory yields no observation child.
        /// </summary>
        private readonly Lazy<IPatientDetailObservationViewModel> _observation;
        /// <summary>
        /// Built from the delegate given to the constructor, so the controller is created on first
        /// use, which is the first formula-list load.
        /// </summary>
        private readonly Lazy<IPatientClinicalInformationController> _controller;

        public IPatientClinicalInformationGridViewModel ClinicalInformationGrid
        {
            get { return _clinicalInformationGridViewItemModel.Value; }
        }

        public IPatientMedicalConditionsGridViewModel MedicalConditions
        {
            get { return _medicalConditions.Value; }
        }

        public IPatientDetailObservationViewModel Observation
        {
            get { return _observation.Value; }
        }

        public IPatientClinicalInformationController Controller
        {
            get { return _controller.Value; }
        }

        public bool IsDisActivatedAndRegionIsNotQC
        {
            get
            {
                // True only when the DIS is active and the active province is anything other than
                // Quebec.
                return IsDisActivated && ViewModelFactory.ApplicationContext.ActiveProvince != EnumCanadaProvince.Quebec;
            }
        }

        private Nullable<DateTime> _patientBirthDate;
        private Nullable<PersonGender> _patientGender;

        public Nullable<DateTime> PatientBirthDate
        {
            get
            {
                // A value set through RefreshBirthDate wins. Until one is set, the active
                // patient's birth date is shown. The creatinine calculation reads the date through
                // this getter.
                if (!_patientBirthDate.HasValue
                    && ViewModelFactory.ApplicationContext.ActivePatient != null)
                    return ViewModelFactory.ApplicationContext.ActivePatient.BirthDate;
                return _patientBirthDate;
            }
            set
            {
                // Only a real change reruns the calculation, because birth date feeds both the age
                // used by the formulas and the Schwartz age check.
                if (_patientBirthDate != value)
                {
                    _patientBirthDate = value;
                    ExecuteCreatinineClearanceCalculation();
                }
            }
        }

        public Nullable<PersonGender> PatientGender
        {
            get
            {
                // Same fallback as PatientBirthDate: a value set through RefreshGender, otherwise
                // the active patient's gender.
                if (!_patientGender.HasValue
                    && ViewModelFactory.ApplicationContext.ActivePatient != null)
                    return ViewModelFactory.ApplicationContext.ActivePatient.Gender;
                return _patientGender;
            }
            set
            {
                if (_patientGender != value)
                {
                    _patientGender = value;
                    ExecuteCreatinineClearanceCalculation();
                }
            }
        }

        /// <summary>
        /// Set by any height or weight edit and reset by the Binding setter.
        /// MinimumInformationTypedHeightWeight uses it, so an edit that clears height or weight
        /// still counts as typed input.
        /// </summary>
        public bool HeightWeightUpdated { get; private set; }

        public ClinicalInformationDataContract Binding
        {
            set
            {
                // OriginalBinding is kept only for an incoming contract with a non-empty UniqueId.
                // The getter relies on it to tell a loaded record, which is always returned, from
                // a new one that may be returned as null.
                CurrentBinding = value;
                HeightWeightUpdated = false;
                OriginalBinding = CurrentBinding != null && CurrentBinding.UniqueId != Guid.Empty ? CurrentBinding.Clone() as ClinicalInformationDataContract : null;

                // With no incoming contract, a fresh one is built that carries pregnancy, blood
                // group, creatinine, height and weight over from the previous CurrentBinding. The
                // creatinine fields are then reset, and the active patient's id is stamped on the
                // new contract.
                if (CurrentBinding == null)
                {
                    CurrentBinding = CreateClinicalInformationDataContract();
                    InitializeCreatitnineClearanceSection();
                    if (ViewModelFactory.ApplicationContext.ActivePatient != null)
                    {
                        CurrentBinding.UniqueId = ViewModelFactory.ApplicationContext.ActivePatient.UniqueId;
                    }
                }

                // The children receive the collections of the final CurrentBinding, so the null
                // case above has to finish first. RefreshSection then raises change notices and
                // reloads the formula list through the controller.
                ClinicalInformationGrid.SetCurrentClinicalInformation(CurrentBinding);
                MedicalConditions.SetCurrentMedicalConditions(CurrentBinding.MedicalConditionCollection);
                if (Observation != null)
                {
                    Observation.SetCurrentObservations(CurrentBinding.ObservationCollection);
                }
                RefreshSection();
            }
            get
            {
                // Each child's collection is read back through AssignDataContext, with an empty
                // array passed as the last argument, before the Any checks below run on the
                // results.
                ObservationDataContract[] observations = null;
                AssignDataContext(Observation, ref observations, new ObservationDataContract[0]);
                ClinicalProblemsDataContract[] clinicalProblems = null;
                AssignDataContext(ClinicalInformationGrid, ref clinicalProblems, new ClinicalProblemsDataContract[0]);
                MedicalConditionDataContract[] medicalConditions = null;
                AssignDataContext(MedicalConditions, ref medicalConditions, new MedicalConditionDataContract[0]);

                // A contract with no typed field and empty collections gives null when it was not
                // loaded with an id. For example, a new patient whose section was left untouched
                // yields null, while a loaded record is always returned with its current
                // collections.
                bool content = MinimumInformationTyped() || observations.Any() || clinicalProblems.Any() || medicalConditions.Any();
                if (!content && OriginalBinding == null)
                    return null;
                CurrentBinding.ClinicalProblemCollection = clinicalProblems;
                CurrentBinding.MedicalConditionCollection = medicalConditions;
                CurrentBinding.ObservationCollection = observations;
                // Clearance, serum, unit, measure type and formula live in fields of this class,
                // so they are written onto the contract only at read time.
                CurrentBinding.CreatinineClearance = RetreiveCreatinineClearance();
                return CurrentBinding;
            }
        }

        /// <summary>
        /// The working contract that most properties read and write. The constructor starts it as
        /// an empty contract, and the Binding setter replaces it.
        /// </summary>
        protected ClinicalInformationDataContract CurrentBinding { get; set; }
        /// <summary>
        /// Result of Clone on the contract loaded with an id. Only its null check is used here.
        /// </summary>
        protected ClinicalInformationDataContract OriginalBinding { get; set; }

        public PatientClinicalInformationViewModel(Func<IPatientClinicalInformationController> controllerFunc)
            : base(typeof(PatientClinicalInformationViewModel).Name)
        {
            // Only the clinical-information grid is resolved with this instance passed as the
            // "patientClinicalInformationViewModel" parameter. All three children also get the
            // back-reference through their property just below.
            _clinicalInformationGridViewItemModel = GetViewModelFactory<IPatientClinicalInformationGridViewModel>(true, new ParameterOverride("patientClinicalInformationViewModel", this));
            _medicalConditions = GetViewModelFactory<IPatientMedicalConditionsGridViewModel>();
            _observation = GetViewModelFactory<IPatientDetailObservationViewModel>();

            ClinicalInformationGrid.PatientClinicalInformationViewModel = this;
            MedicalConditions.PatientClinicalInformationViewModel = this;
            if (Observation != null)
            {
                Observation.PatientClinicalInformationViewModel = this;
            }

            // An empty contract exists before any load, so the refresh calls at the end of the
            // constructor and early property setters have something to read and write.
            CurrentBinding = new ClinicalInformationDataContract();

            _controller = new Lazy<IPatientClinicalInformationController>(controllerFunc);

            // VerifyPatientFileCommand and VerifyAllergyCommand are refreshed by the LastRevision
            // and LastAllergyRevision setters, and by RaiseVerifyAllergyCommandCanExecuteChanged.
            VerifyPatientFileCommand = new DelegateCommand(VerifyPatientFileCommandExecute, VerifyPatientFileCommandCanExecute);
            VerifyAllergyCommand = new DelegateCommand(VerifyAllergyCommandExecute, VerifyAllergyCommandCanExecute);

            HeightWeightUpdated = false;
            // The nursing list is built before RefreshNursing, because NursingTypeSelectedIndex
            // indexes into it with 0 meaning undefined.
            FeedNursingCollection();
            RefreshNursing();
            RefreshBloodGroup();
        }

        public void ShowMessageBox(MessageBoxArgument messageBoxArgument)
        {
            // Message boxes are dropped while no patient composite is attached.
            if (PatientComposite != null)
                PatientComposite.ShowMessageBox(messageBoxArgument);
        }

        #region Minimum information required

        /// <summary>
        /// True when any one of the simple sections holds a value. The Binding getter combines it
        /// with the child collections to decide whether to return null.
        /// </summary>
        public bool MinimumInformationTyped()
        {
            return CurrentBinding != null && (MinimumInformationTypedNursing()
                || MinimumInformationTypedPregnant()
                || MinimumInformationTypedBloodGroup()
                || MinimumInformationTypedCreatinineClearance()
                || MinimumInformationTypedHeightWeight()
                || MinimumInformationTypedBodyMassIndex());
        }

        private bool MinimumInformationTypedBodyMassIndex()
        {
            // Only a stored index counts here. A value that the BodyMassIndex getter computes from
            // height and weight is not checked.
            return CurrentBinding.BodyMassIndex != null;
        }

        public bool MinimumInformationTypedCreatinineClearance()
        {
            // The creatinine section counts as typed when it has a non-zero clearance, a non-zero
            // serum value, or a formula with a non-empty id. Clearance and serum are read from this
            // view model, as the contract only receives them when the binding is read.
            return CurrentBinding != null
                && (_crClMlMin.GetValueOrDefault() != 0
                    || _serumCreatinine.GetValueOrDefault() != 0
                    || (CurrentBinding.CreatinineClearance != null && CurrentBinding.CreatinineClearance.Formula != null && !CurrentBinding.CreatinineClearance.Formula.UniqueId.Equals(Guid.Empty)));
        }

        private bool MinimumInformationTypedHeightWeight()
        {
            // Because && binds tighter than ||, this is true when an edit happened, when weight is
            // above zero, or when height is above zero.
            return HeightWeightUpdated
                || WeightKilos != null && WeightKilos.Value > 0
                || MetricHeight != null && MetricHeight.Value > 0;
        }

        public bool MinimumInformationTypedNursing()
        {
            // Index 0 is the undefined entry of the nursing list, so any real choice counts as
            // typed.
            return NursingTypeSelectedIndex != 0;
        }

        #endregion

        #region Create

        /// <summary>
        /// Keeps pregnancy, blood group, creatinine, height and weight from the current contract
        /// and drops everything else, such as nursing, body mass index, revision dates and
        /// collections. With no current contract, a blank contract is returned.
        /// </summary>
        public ClinicalInformationDataContract CreateClinicalInformationDataContract()
        {
            ClinicalInformationDataContract clinicalInformationDataContract = new ClinicalInformationDataContract();
            if (CurrentBinding != null)
            {
                clinicalInformationDataContract.Pregnancy = CurrentBinding.Pregnancy;
                clinicalInformationDataContract.BloodGroup = CurrentBinding.BloodGroup;
                if (CurrentBinding.CreatinineClearance != null)
                    clinicalInformationDataContract.CreatinineClearance = CurrentBinding.CreatinineClearance;
                clinicalInformationDataContract.Height = CurrentBinding.Height;
                clinicalInformationDataContract.Weight = CurrentBinding.Weight;
            }
            return clinicalInformationDataContract;
        }

        private void CreateClinicalInformation()
        {
            // Used by setters as a guard when CurrentBinding is null. It rebuilds the contract
            // from whatever CurrentBinding holds, which in that case is nothing.
            CurrentBinding = CreateClinicalInformationDataContract();
        }

        #endregion

        #region Refresh

        public void RefreshSection()
        {
            // Errors are cleared before the change notices so that validation restarts from the
            // newly bound values.
            ClearErrors();
            //Height
            SetNearestImperialHeightValue(CurrentBinding == null ? (short)0 : CurrentBinding.Height);
            //Weight
            SetWeightPounds(CurrentBinding);
            RaisePropertyChanged(() => MetricHeight);
            RaisePropertyChanged(() => HeightLastUpdate);
            //BMI
            RaisePropertyChanged(() => BodyMassIndex);
            RaisePropertyChanged(() => BodyMassIndexLastUpdate);

            // The measure type is derived from the serum value before the creatinine notices, so
            // that IsSerumCreatinineType and IsClearanceCreatinineType match the values raised
            // right after.
            CheckCreatinineMeasureType();
            RaisePropertyChanged(() => CrClMlMin);
            RaisePropertyChanged(() => CrClMlSec);
            RaisePropertyChanged(() => SerumCreatinine);
            RaisePropertyChanged(() => IsSerumCreatinineType);
            RaisePropertyChanged(() => IsClearanceCreatinineType);

            RaisePropertyChanged(() => Formula);
            RaisePropertyChanged(() => ModificationInfo);

            RaisePropertyChanged(() => WeightKilos);
            RaisePropertyChanged(() => WeightPounds);
            RaisePropertyChanged(() => WeightLastUpdate);

            RaisePropertyChanged(() => LastRevision);  
            RaisePropertyChanged(() => NextRevision);
            RaisePropertyChanged(() => NextRevisionDueVisible);

            RefreshNursing();
            RefreshPregnancy();
            RefreshBloodGroup();

            // The formula list depends on the measure type just derived, which is why this runs
            // after CheckCreatinineMeasureType.
            LoadOrRefreshFormulaList();

            RefreshLastAllergyRevision();

        }
        #endregion

        #region BloodGroup

        protected bool MinimumInformationTypedBloodGroup()
        {
            // Any group other than Undefined counts as entered.
            return BloodGroup != BloodGroupType.Undefined;
        }

        ObservableConcurrentCollection<EnumViewModel<BloodGroupType>> _bloodgroupTypeList;
        public ObservableConcurrentCollection<EnumViewModel<BloodGroupType>> BloodGroupTypeList
        {
            // Built on first read and kept. OnLanguageChange refreshes the texts of this same
            // list.
            get { return _bloodgroupTypeList ?? (_bloodgroupTypeList = EnumViewModel<BloodGroupType>.GetItems(new BloodGroupTypeConverter())); }
        }

        public virtual BloodGroupType BloodGroup
        {
            get
            {
                return CurrentBinding == null ? BloodGroupType.Undefined : CurrentBinding.BloodGroup;
            }
            [NotifyWhenDirty]
            set
            {
                // The setter rebuilds a missing contract, then writes and raises a change only on
                // a real change.
                if (CurrentBinding == null)
                    CreateClinicalInformation();
                if (CurrentBinding != null && CurrentBinding.BloodGroup != value)
                {
                    CurrentBinding.BloodGroup = value;
                    RaisePropertyChanged(() => BloodGroup);
                }
            }
        }

        private void RefreshBloodGroup()
        {
            // Reassigning the stored value is a no-op in the setter, so the explicit notice
            // afterwards is what makes the view re-read the group.
            BloodGroup = CurrentBinding == null ? BloodGroupType.Undefined : CurrentBinding.BloodGroup;
            RaisePropertyChanged(() => BloodGroup);
        }

        #endregion BloodGroup

        #region Nursing

        private int _nursingTypeSelectedIndex;
        private ReadOnlyObservableCollection<String> _nursingType;
        public virtual int NursingTypeSelectedIndex
        {
            get { return _nursingTypeSelectedIndex; }
            [NotifyWhenDirty]
            set
            {
                // An equal index returns at once. RefreshNursing raises its own notice, so the
                // view still updates in that case.
                if (_nursingTypeSelectedIndex == value)
                    return;
                if (CurrentBinding == null)
                    CreateClinicalInformation();
                if (CurrentBinding == null)
                    return;
                // The index follows FeedNursingCollection order: 1 exclusive, 2 mixed, 3 none. Any
                // other value, 0 included, stores Undefined, but the index itself is kept as
                // given.
                if (value == 1)
                {
                    CurrentBinding.Nursing = Pharmacy.DataContract.Patient.NursingType.ExclusiveBreastfeeding;
                }
                else if (value == 2)
                {
                    CurrentBinding.Nursing = Pharmacy.DataContract.Patient.NursingType.MixedBreastfeeding;
                }
                else if (value == 3)
                {
                    CurrentBinding.Nursing = Pharmacy.DataContract.Patient.NursingType.No;
                }
                else
                {
                    CurrentBinding.Nursing = Pharmacy.DataContract.Patient.NursingType.Undefined;
                }
                _nursingTypeSelectedIndex = value;
                RaisePropertyChanged(() => NursingTypeSelectedIndex);
            }
        }

        public ReadOnlyObservableCollection<String> NursingType
        {
            get { return _nursingType; }
            set
            {
                if (_nursingType == value)
                    return;

                _nursingType = value;
                RaisePropertyChanged(() => NursingType);
            }
        }

        private void FeedNursingCollection()
        {
            // The add order defines the index mapping used by NursingTypeSelectedIndex and
            // RefreshNursing, so these four entries must stay in this order.
            ObservableConcurrentCollection<String> observable = new ObservableConcurrentCollection<String>();
            observable.Add(Resources.PatientClinicalInformationViewModel.NursingUndefined);
            observable.Add(Resources.PatientClinicalInformationViewModel.NursingComplete);
            observable.Add(Resources.PatientClinicalInformationViewModel.NursingMix);
            observable.Add(Resources.PatientClinicalInformationViewModel.NursingNone);

            // Replacing the whole collection, also on a language change, lets the view pick up
            // freshly translated texts.
            NursingType = new ReadOnlyObservableCollection<String>(observable);
        }

        private void RefreshNursing()
        {
            // The reverse mapping of the setter. For example, MixedBreastfeeding selects index 2.
            // A nursing value outside the three cases leaves the index unchanged.
            if (CurrentBinding == null || CurrentBinding.Nursing == Pharmacy.DataContract.Patient.NursingType.Undefined)
            {
                NursingTypeSelectedIndex = 0;
            }
            else
            {
                switch (CurrentBinding.Nursing)
                {
                    case Pharmacy.DataContract.Patient.NursingType.ExclusiveBreastfeeding:
                        NursingTypeSelectedIndex = 1;
                        break;
                    case Pharmacy.DataContract.Patient.NursingType.MixedBreastfeeding:
                        NursingTypeSelectedIndex = 2;
                        break;
                    case Pharmacy.DataContract.Patient.NursingType.No:
                        NursingTypeSelectedIndex = 3;
                        break;
                }
            }
            RaisePropertyChanged(() => NursingTypeSelectedIndex);
        }
        #endregion

        #region Pregnancy

        public bool EnablePregnancy
        {
            get
            {
                // Pregnancy detail fields are enabled only when the section is allowed, based on
                // gender, and the patient is marked pregnant.
                return EnablePregnancySection && Pregnant;
            }
        }

        private bool _enablePregnancySection;
        public bool EnablePregnancySection
        {
            get { return _enablePregnancySection; }
            set
            {
                // Setting this always reruns RefreshPregnancySection, which clears pregnancy and
                // nursing when the section is turned off.
                _enablePregnancySection = value;
                RefreshPregnancySection();
            }
        }

        protected bool MinimumInformationTypedPregnant()
        {
            return Pregnant;
        }

        ObservableConcurrentCollection<EnumViewModel<PregnantType>> _pregnantTypeList;
        public ObservableConcurrentCollection<EnumViewModel<PregnantType>> PregnantTypeList
        {
            get { return _pregnantTypeList ?? (_pregnantTypeList = EnumViewModel<PregnantType>.GetItems(new PregnantTypeConverter())); }
        }

        /// <summary>
        /// Returns null with no contract. The setter rebuilds a missing contract and writes only a
        /// different reference.
        /// </summary>
        internal PregnancyDataContract Pregnancy
        {
            get
            {
                return CurrentBinding == null ? null : CurrentBinding.Pregnancy;
            }
            set
            {
                if (CurrentBinding == null)
                    CreateClinicalInformation();
                if (CurrentBinding != null && CurrentBinding.Pregnancy != value)
                {
                    CurrentBinding.Pregnancy = value;
                }
            }
        }

        public virtual bool Pregnant
        {
            // Only PregnantType.Yes reads as pregnant. A missing record or any other value gives
            // false.
            get { return Pregnancy != null ? Pregnancy.Pregnant == PregnantType.Yes : false; }
            [NotifyWhenDirty]
            set
            {
                // Setting Pregnant creates the pregnancy record on demand. The other pregnancy
                // setters below ignore writes while no record exists.
                if (Pregnancy == null)
                    Pregnancy = new PregnancyDataContract();
                Pregnancy.Pregnant = value ? PregnantType.Yes : PregnantType.No;

                RaisePropertyChanged(() => EnablePregnancy);
                RaisePropertyChanged(() => Pregnant);
            }
        }

        public virtual bool Regular
        {
            // False while there is no pregnancy record.
            get { return Pregnancy != null && Pregnancy.Regular; }
            [NotifyWhenDirty]
            set
            {
                if (Pregnancy != null)
                {
                    Pregnancy.Regular = value;
                    RaisePropertyChanged(() => Regular);
                }
            }
        }

        public virtual Nullable<DateTime> LastMenstrualDate
        {
            get
            {
                return Pregnancy != null ? Pregnancy.LastMenstrualDate : default(Nullable<DateTime>);
            }
            [NotifyWhenDirty]
            set
            {
                if (Pregnancy != null)
                {
                    Pregnancy.LastMenstrualDate = value;
                    RaisePropertyChanged(() => LastMenstrualDate);
                    // The due date can be derived from this date, so the due date and weeks left
                    // are raised as well.
                    RaisePropertyChanged(() => EstimatedDueDate);
                    RaisePropertyChanged(() => WeeksLeft);
                }
            }
        }

        public DateTime DisplayEstimatedDueDate
        {
            get
            {
                // Display-only fallback: with no estimated due date known, today's date is shown.
                return EstimatedDueDate ?? DateTime.Now;
            }
        }

        public virtual Nullable<DateTime> EstimatedDueDate
        {
            get
            {
                // A stored due date wins. Otherwise one is generated from the last menstrual date
                // by PregnancyDueDateGenerator. With neither date, the result is null.
                return
                    (Pregnancy != null && Pregnancy.EstimatedDueDate != null) ? Pregnancy.EstimatedDueDate :
                    (Pregnancy != null && Pregnancy.LastMenstrualDate != null && Pregnancy.EstimatedDueDate == null ? (DateTime?)PregnancyDueDateGenerator.Generate(Pregnancy.LastMenstrualDate.Value) : null);
            }
            [NotifyWhenDirty]
            set
            {
                if (Pregnancy != null)
                {
                    Pregnancy.EstimatedDueDate = value;
                    RaisePropertyChanged(() => EstimatedDueDate);
                    RaisePropertyChanged(() => WeeksLeft);
                }
            }
        }

        public virtual Nullable<DateTime> DeliveryDueDate
        {
            get
            {
                return Pregnancy != null ? Pregnancy.DeliveryDate : default(Nullable<DateTime>);
            }
            [NotifyWhenDirty]
            set
            {
                if (Pregnancy != null)
                {
                    Pregnancy.DeliveryDate = value;
                    RaisePropertyChanged(() => DeliveryDueDate);
                    RaisePropertyChanged(() => WeeksLeft);
                }
            }
        }

        public string WeeksLeft
        {
            get
            {
                // Uses the EstimatedDueDate getter, so a date derived from the last menstrual date
                // also yields weeks left.
                return Pregnancy != null && EstimatedDueDate != null ?
                PregnancyDueDateGenerator.Generate(EstimatedDueDate.Value, PregnancyDueDateGenerator.Units.WeeksLeft) : string.Empty;
            }
        }

        public string CurrentQuarter
        {
            get
            {
                // Reads only the stored due date, so a date derived from the last menstrual date
                // alone gives an empty string here.
                return Pregnancy != null && Pregnancy.EstimatedDueDate != null ?
                    PregnancyDueDateGenerator.Generate(Pregnancy.EstimatedDueDate.Value, PregnancyDueDateGenerator.Units.Quarter) : string.Empty;
            }
        }

        public void RefreshPregnancySection()
        {
            // When the section is disabled, for example for a male patient through RefreshGender,
            // pregnancy is cleared and nursing is reset to Undefined before both are refreshed.
            if (!EnablePregnancySection)
            {
                Pregnancy = null;
                if (CurrentBinding != null)
                {
                    CurrentBinding.Nursing = Pharmacy.DataContract.Patient.NursingType.Undefined;
                }
            }
            RefreshPregnancy();
            RefreshNursing();
        }

        private void RefreshPregnancy()
        {
            RaisePropertyChanged(() => EnablePregnancySection);
            RaisePropertyChanged(() => EnablePregnancy);
            RaisePropertyChanged(() => Pregnant);
            RaisePropertyChanged(() => LastMenstrualDate);
            RaisePropertyChanged(() => EstimatedDueDate);
            RaisePropertyChanged(() => DeliveryDueDate);
            RaisePropertyChanged(() => WeeksLeft);
            RaisePropertyChanged(() => CurrentQuarter);
            RaisePropertyChanged(() => Regular);
        }

        #endregion

        #region Weight

        [DataContractAssociation(typeof(ClinicalInformationDataContract), "Weight")]
        public virtual decimal? WeightKilos
        {
            // A stored weight of 0 is shown as empty. Values of zero or below read as null.
            get { return CurrentBinding != null && CurrentBinding.Weight > 0 ? CurrentBinding.Weight : default(Nullable<decimal>); }
            [NotifyWhenDirty]
            set
            {
                if (CurrentBinding == null)
                    CreateClinicalInformation();
                if (CurrentBinding == null)
                    return;
                // Clearing the field stores 0, which the getter shows as empty again.
                var newValue = value.GetValueOrDefault();
                if (newValue != CurrentBinding.Weight)
                {
                    CurrentBinding.Weight = newValue;
                    // The update time uses DateTimeContext.UtcNow. Pounds are then recomputed from
                    // the new kilos, the clearance is recalculated and the body mass index notice
                    // is raised.
                    WeightLastUpdate = DateTimeContext.UtcNow;
                    //Weight changed
                    HeightWeightUpdated = true;
                    SetWeightPounds(CurrentBinding);
                    ExecuteCreatinineClearanceCalculation();

                    RaisePropertyChanged(() => WeightKilos);
                    RaisePropertyChanged(() => WeightPounds);
                    RaisePropertyChanged(() => BodyMassIndex);
                    RefreshPatientHeader();
                }
            }
        }

        private decimal? _weightPounds;
        public virtual decimal? WeightPounds
        {
            get { return _weightPounds; }
            [NotifyWhenDirty]
            set
            {
                // The typed pounds are kept as entered, and this setter does not call
                // SetWeightPounds, so the pound field does not jump to a rounded value while the
                // user types.
                _weightPounds = value;
                if (CurrentBinding == null)
                    CreateClinicalInformation();
                if (CurrentBinding == null)
                    return;
                // Kilos are pounds divided by 2.20462262 and then passed through
                // PatientClinicalInformationHelper.RoundWeight. For example, 165 lb gives about
                // 74.84 before rounding. An empty or non-positive entry stores 0.
                var newValueKilos = !value.HasValue || value <= 0 ? 0.0m : PatientClinicalInformationHelper.RoundWeight((value.Value / 2.20462262m));
                if (newValueKilos != CurrentBinding.Weight)
                {
                    CurrentBinding.Weight = newValueKilos;
                    WeightLastUpdate = DateTimeContext.UtcNow;
                    //Weight changed
                    HeightWeightUpdated = true;
                    ExecuteCreatinineClearanceCalculation();

                    RaisePropertyChanged(() => WeightKilos);
                    RaisePropertyChanged(() => WeightPounds);
                    RaisePropertyChanged(() => BodyMassIndex);
                    RefreshPatientHeader();
                }
            }
        }

        public Nullable<DateTime> WeightLastUpdate
        {
            get
            {
                // Returns null with no contract. The setter rebuilds a missing contract and writes
                // only a changed value.
                return CurrentBinding != null ? CurrentBinding.WeightLastUpdate : default(Nullable<DateTime>);
            }
            set
            {
                if (CurrentBinding == null)
                    CreateClinicalInformation();
                if (CurrentBinding == null)
                    return;
                if (CurrentBinding.WeightLastUpdate == value)
                    return;
                CurrentBinding.WeightLastUpdate = value;
                RaisePropertyChanged(() => WeightLastUpdate);
            }
        }

        /// <summary>
        /// Computes an index from the current kilos and centimetres when none is stored. The
        /// BodyMassIndex getter calls it on every read, so the value follows height and weight
        /// edits.
        /// </summary>
        private Nullable<decimal> SetBodyMassIndex()
        {
            if (CurrentBinding == null)
                return null;
            BodyMassIndexGenerator bodyMassIndexGenerator = new BodyMassIndexGenerator(WeightKilos, MetricHeight);
            return bodyMassIndexGenerator.Generate();
        }

        private void SetWeightPounds(ClinicalInformationDataContract clinicalInformationDataContract)
        {
            // The pounds are reset first, so a weight of 0 or no contract leaves the pound field
            // empty rather than stale.
            _weightPounds = default(Nullable<decimal>);
            if (clinicalInformationDataContract != null && clinicalInformationDataContract.Weight > 0)
            {
                _weightPounds = WeightConverter.WeightInPounds(clinicalInformationDataContract.Weight);
            }
            RaisePropertyChanged(() => WeightPounds);
            //Need to be refresh here because of legacy code
            RaisePropertyChanged(() => BodyMassIndex);
            RefreshPatientHeader();
        }


        #endregion Weight

        #region Height

        [DataContractAssociation(typeof(ClinicalInformationDataContract), "Height")]
        public virtual Nullable<short> MetricHeight
        {
            // A stored height of 0 is shown as empty.
            get { return CurrentBinding != null && CurrentBinding.Height != 0 ? CurrentBinding.Height : default(Nullable<short>); }
            [NotifyWhenDirty]
            set
            {
                if (CurrentBinding == null)
                    CreateClinicalInformation();
                if (CurrentBinding == null)
                    return;
                var newValue = value.GetValueOrDefault();
                if (newValue != CurrentBinding.Height)
                {
                    // The change is stored and time-stamped first. SetNearestImperialHeightValue
                    // then writes the feet and inches fields directly, so the imperial setters,
                    // which would write MetricHeight again, are not triggered.
                    CurrentBinding.Height = newValue;
                    HeightLastUpdate = DateTimeContext.UtcNow;
                    //Height changed
                    HeightWeightUpdated = true;

                    RaisePropertyChanged(() => MetricHeight);
                    RaisePropertyChanged(() => BodyMassIndex);
                    SetNearestImperialHeightValue(newValue);
                    ExecuteCreatinineClearanceCalculation();
                }
            }
        }

        private Nullable<int> _imperialHeightFeet;
        public virtual Nullable<int> ImperialHeightFeet
        {
            get { return _imperialHeightFeet; }
            [NotifyWhenDirty]
            set
            {
                // Each imperial setter recomputes the metric height from the current feet and
                // inches pair, so the metric value tracks every partial edit.
                _imperialHeightFeet = value;
                RaisePropertyChanged(() => ImperialHeightFeet);
                RaisePropertyChanged(() => HeightInchesMaxValue);
                SetMetricHeightValue();
            }
        }

        public int HeightInchesMaxValue
        {
            // The inches limit depends on the feet value, which is why the feet setter raises this
            // property.
            get { return PatientClinicalInformationHelper.HeightInchesMaxValue(ImperialHeightFeet); }
        }

        private Nullable<int> _imperialHeightInches;
        public virtual Nullable<int> ImperialHeightInches
        {
            get { return _imperialHeightInches; }
            [NotifyWhenDirty]
            set
            {
                _imperialHeightInches = value;
                RaisePropertyChanged(() => ImperialHeightInches);
                SetMetricHeightValue();
            }
        }

        public void SetHeightInches(double inches)
        {
            // Whole inches split into feet and inches. For example, 70.6 truncates to 70, which
            // gives 5 feet and 10 inches. The feet assignment already recomputes the metric height
            // with the old inches, and the inches assignment then recomputes it with the final
            // pair.
            ImperialHeightFeet = (int)Math.Truncate(inches) / 12;
            ImperialHeightInches = (int)Math.Truncate(inches) % 12;
        }

        public Nullable<DateTime> HeightLastUpdate
        {
            get
            {
                // Returns null with no contract. The setter rebuilds a missing contract and writes
                // only a changed value.
                return CurrentBinding != null ? CurrentBinding.HeightLastUpdate : default(Nullable<DateTime>);
            }
            set
            {
                if (CurrentBinding == null)
                    CreateClinicalInformation();
                if (CurrentBinding == null)
                    return;
                if (CurrentBinding.HeightLastUpdate == value)
                    return;
                CurrentBinding.HeightLastUpdate = value;
                RaisePropertyChanged(() => HeightLastUpdate);
            }
        }

        private void SetNearestImperialHeightValue(short metricHeight)
        {
            // Turns centimetres into the nearest feet and inches through
            // PatientClinicalInformationHelper. RefreshSection calls it with 0 when there is no
            // contract.
            var imperialValue = PatientClinicalInformationHelper.ClosestImperialHeight(metricHeight);
            _imperialHeightFeet = imperialValue.Feet;
            _imperialHeightInches = imperialValue.Inches;
            RaisePropertyChanged(() => ImperialHeightFeet);
            RaisePropertyChanged(() => ImperialHeightInches);
            RaisePropertyChanged(() => HeightInchesMaxValue);
            RefreshPatientHeader();
        }

        private void SetMetricHeightValue()
        {
            var closestMetricHeight = PatientClinicalInformationHelper.CalculateMetricHeightValue(ImperialHeightFeet, ImperialHeightInches);
            // With no metric height and a computed value of 0, it returns early, so empty imperial
            // fields leave the height untouched.
            if (MetricHeight == null && (int?)closestMetricHeight == 0)
                return;
            MetricHeight = closestMetricHeight;
            RefreshPatientHeader();
        }

        #endregion Height

        #region Body Mass Index

        [DataContractAssociation(typeof(ClinicalInformationDataContract), "BodyMassIndex")]
        public virtual Nullable<decimal> BodyMassIndex
        {
            get
            {
                if (CurrentBinding == null)
                    return default(Nullable<decimal>);
                // A stored index wins. Otherwise it is computed from weight and height, so a
                // stored value hides later height or weight changes until it is cleared.
                return CurrentBinding.BodyMassIndex == null ? SetBodyMassIndex() : CurrentBinding.BodyMassIndex;
            }
            [NotifyWhenDirty]
            set
            {
                if (CurrentBinding == null)
                    CreateClinicalInformation();
                // Check changed
                if (CurrentBinding != null && CurrentBinding.BodyMassIndex != value)
                {
                    CurrentBinding.BodyMassIndex = value;
                    // The update time uses DateTime.Now and is cleared together with the index.
                    // BodyMassIndexLastUpdate has a private setter, so it only changes here.
                    BodyMassIndexLastUpdate = value == null ? default(Nullable<DateTime>) : DateTime.Now;
                    RaisePropertyChanged(() => BodyMassIndex);
                    RefreshPatientHeader();
                }
            }
        }

        public Nullable<DateTime> BodyMassIndexLastUpdate
        {
            get
            {
                return CurrentBinding != null ? CurrentBinding.BodyMassIndexLastUpdate : default(Nullable<DateTime>);
            }
            private set
            {
                if (CurrentBinding == null)
                    CreateClinicalInformation();
                if (CurrentBinding == null)
                    return;
                if (CurrentBinding.BodyMassIndexLastUpdate == value)
                    return;
                CurrentBinding.BodyMassIndexLastUpdate = value;
                RaisePropertyChanged(() => BodyMassIndexLastUpdate);
            }
        }

        #endregion Body Mass Index

        #region CreatinineClearance

        private Nullable<short> _crClMlMin;
        public virtual Nullable<short> CrClMlMin
        {
            get { return _crClMlMin; }
            [NotifyWhenDirty]
            set
            {
                // Zero or negative values are stored as null. For example, -5 or 0 leave the field
                // empty.
                _crClMlMin = value != null && value > 0 ? value : default(Nullable<short>);
                RaisePropertyChanged(() => CrClMlMin);
                RaisePropertyChanged(() => CrClMlSec);
                RefreshPatientHeader();
            }
        }

        private Nullable<double> _crClMlSec;
        public virtual Nullable<double> CrClMlSec
        {
            get
            {
                // Always recomputed from the per-minute value, rounded to one decimal. For
                // example, 90 mL/min gives 1.5 mL/s, and no per-minute value gives null.
                _crClMlSec = Math.Round((_crClMlMin ?? 0) / 60.0, 1);
                return _crClMlSec > 0 ? _crClMlSec : default(Nullable<double>);
            }
            [NotifyWhenDirty]
            set
            {
                _crClMlSec = value > 0 ? value : default(Nullable<double>);
                // The per-minute value is derived back with banker's rounding. For example, 1.5
                // mL/s gives 90 mL/min. The getter then recomputes the per-second value from that.
                _crClMlMin = (Nullable<short>)(_crClMlSec != null ? (short)Math.Round(_crClMlSec.Value * 60, MidpointRounding.ToEven) : default(Nullable<short>));

                RaisePropertyChanged(() => CrClMlMin);
                RaisePropertyChanged(() => CrClMlSec);
                RefreshPatientHeader();
            }
        }

        public virtual Nullable<short> SerumCreatinine
        {
            get
            {
                // A value stored as MgPer100Ml is shown multiplied by 88.4 and truncated to a
                // short. For example, 1 gives 88. Values in other units are shown as stored.
                return SerumCreatinineUnit == SerumCreatinineUnitType.MgPer100Ml && _serumCreatinine != null ? (short)(_serumCreatinine * 88.4) : _serumCreatinine;
            }
            [NotifyWhenDirty]
            set
            {
                _serumCreatinine = value;
                // A value typed on screen is in µmol/L; a load sets the stored unit after this.
                SerumCreatinineUnit = SerumCreatinineUnitType.McMolPerL;
                // A new serum value recalculates the clearance. Clearing it in serum mode also
                // clears the clearance, because that clearance was computed rather than typed.
                if (value != null)
                {
                    ExecuteCreatinineClearanceCalculation();
                }
                else if (IsSerumCreatinineType)
                {
                    //only the current model can manage serum field
                    CrClMlMin = default(Nullable<Int16>);
                }
                RaisePropertyChanged(() => SerumCreatinine);
            }
        }

        public SerumCreatinineUnitType SerumCreatinineUnit { get; set; }

        private Nullable<Int16> _serumCreatinine;

        private CreatinineMeasureType _creatinineMeasureType;
        public virtual CreatinineMeasureType CreatinineMeasureType
        {
            get
            {
                return _creatinineMeasureType;
            }
            [NotifyWhenDirty]
            set
            {
                // Switching between serum and clearance mode drops the errors and the values of
                // the old mode. The formula list is reloaded even when the mode did not change,
                // because each mode has its own list.
                if (_creatinineMeasureType != value)
                {
                    _creatinineMeasureType = value;
                    RemoveError("CrClMlSec");
                    RemoveError("CrClMlMin");
                    CrClMlMin = default(Nullable<Int16>);
                    CrClMlSec = default(Nullable<double>);
                    SerumCreatinine = default(Nullable<Int16>);
                }             
                LoadOrRefreshFormulaList();
                RaisePropertyChanged(() => CreatinineMeasureType);
                RaisePropertyChanged(() => IsSerumCreatinineType);
                RaisePropertyChanged(() => IsClearanceCreatinineType);
            }
        }

        private Guid _formula;
        public virtual Guid Formula
        {
            get
            {
                // ensure formula uniqueId is contained in formula list values
                var formula = _formulaList != null ? _formulaList.FirstOrDefault(f => f.UniqueId == _formula) : null;
                return _formulaList != null && formula == null ? DefaultFormula : _formula;
            }
            [NotifyWhenDirty]
            set
            {
                _formula = value;
                // A formula change reruns the calculation, which reads the formula back through
                // GetFormulaName.
                ExecuteCreatinineClearanceCalculation();
                RaisePropertyChanged(() => Formula);
            }
        }

        private string _modificationInfo;
        public string ModificationInfo
        {
            get { return _modificationInfo; }
            set
            {
                _modificationInfo = value;
                RaisePropertyChanged(() => ModificationInfo);
            }
        }

        private string _modificationUserName;
        public string ModificationUserName
        {
            get { return _modificationUserName; }
            set
            {
                _modificationUserName = value;
                RaisePropertyChanged(() => ModificationUserName);
            }
        }

        /// <summary>
        /// Replaced as a whole by the callback in LoadOrRefreshFormulaList. Formula and
        /// GetFormulaName treat null as not loaded yet.
        /// </summary>
        private ObservableConcurrentCollection<CreatinineClearanceFormulaDataContract> _formulaList;

        public ObservableConcurrentCollection<CreatinineClearanceFormulaDataContract> FormulaList
        {
            get
            {
                return _formulaList;
            }
            set
            {
                // Formula is raised as well, because its getter depends on the list contents.
                _formulaList = value;
                RaisePropertyChanged(() => FormulaList);
                RaisePropertyChanged(() => Formula);
            }
        }
        /// <summary>
        /// Stays null until LoadMeasureTypes builds it. OnLanguageChange checks it for that reason.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<CreatinineMeasureType>> _creatinineMeasureTypeList;
        public ObservableConcurrentCollection<EnumViewModel<CreatinineMeasureType>> CreatinineMeasureTypeList
        {
            get
            {
                return _creatinineMeasureTypeList;
            }
            set
            {
                _creatinineMeasureTypeList = value;
                RaisePropertyChanged(() => CreatinineMeasureTypeList);
            }
        }

        /// <summary>
        /// Read from the backing field, so it reflects values set directly by
        /// CheckCreatinineMeasureType as well as values set through the setter.
        /// </summary>
        public bool IsClearanceCreatinineType
        {
            get
            {
                return _creatinineMeasureType == CreatinineMeasureType.Clearance;
            }
        }

        public bool IsSerumCreatinineType
        {
            get
            {
                return _creatinineMeasureType == CreatinineMeasureType.Serum;
            }
        }

        private void ExecuteCreatinineClearanceCalculation()
        {
            // The guard adds or removes the requirement errors and clears the clearance when
            // inputs are missing, so nothing more is needed here in that case.
            if (!CanExecuteCreatinineClearanceCalculation())
                return;
            // Age stays 0 without a birth date. Missing serum, weight, height or gender are passed
            // as 0 or the default gender.
            int age = 0;
            if (PatientBirthDate != null)
            {
                int months, days;
                BirthDateHelper.CalculateAge(PatientBirthDate.Value, out age, out months, out days, TimeZoneInfo.Local, null);
            }
            // The result goes through the CrClMlMin setter, so a calculated value of 0 or below
            // leaves the clearance empty.
            CrClMlMin = (Int16)PatientClinicalInformationHelper.CalculateCreatinineClearance(GetFormulaName(), SerumCreatinine ?? 0,
                WeightKilos ?? 0, age, PatientGender ?? default(PersonGender), MetricHeight ?? 0);

            // The Schwartz creatinine clearance formula is not applicable to children older than 18 years
            if (GetFormulaName() == "Schwartz" && age > 18)
            {
                var error = Resources.PatientClinicalInformationViewModel.TooOldForSchwartzCalculation;
                AddError("CrClMlSec", error);
                AddError("CrClMlMin", error);
            }
        }

        private string GetFormulaName()
        {
            if (_formulaList != null)
            {
                // Matches the effective Formula, which may be the default formula, and returns the
                // name the calculation switches on. It gives an empty string when the list is not
                // loaded or has no match.
                var formula = _formulaList.FirstOrDefault(f => f.UniqueId == Formula);
                if (formula != null)
                    return formula.FormulaName;
            }
            return string.Empty;
        }

        private void LoadOrRefreshFormulaList()
        {
            // The controller receives whether serum mode is active and a callback. The callback
            // replaces the list and takes the first entry flagged UseAsDefault as the default.
            // Without such an entry, the previous default is kept.
            Controller.ReadFormulaList(IsSerumCreatinineType, (formulaList) =>
            {
                FormulaList = new ObservableConcurrentCollection<CreatinineClearanceFormulaDataContract>(formulaList);
                var defaultFormula = formulaList.FirstOrDefault(f => f.UseAsDefault);
                if (defaultFormula != null)
                    DefaultFormula = defaultFormula.UniqueId;
            });
        }

        private Guid _defaultFormula;
        public Guid DefaultFormula
        {
            get { return _defaultFormula; }
            set
            {
                _defaultFormula = value;
                RaisePropertyChanged(() => DefaultFormula);
            }
        }

        public virtual bool CanExecuteCreatinineClearanceCalculation()
        {
            // True means the calculation may run. Outside serum mode it is always false, and no
            // errors are touched.
            if (!IsSerumCreatinineType)
                return false;
            bool requirementFailed = true;
            string requirementError = string.Empty;
            // Requirements are checked only for a positive serum value. Cockcroft - Gault needs
            // birth date, gender, weight and height, and Schwartz drops the weight. Any other
            // formula name is treated as failing here.
            if (_serumCreatinine > 0)
            {
                switch (GetFormulaName())
                {
                    case "Cockcroft - Gault":
                        requirementFailed = PatientBirthDate != null && PatientGender != PersonGender.None && WeightKilos > 0 && MetricHeight > 0;
                        requirementError = Resources.PatientClinicalInformationViewModel.CockcroftGaultCalculationRequirement;
                        break;
                    case "Schwartz":
                        requirementFailed = PatientBirthDate != null && PatientGender != PersonGender.None && MetricHeight > 0;
                        requirementError = Resources.PatientClinicalInformationViewModel.SchwartzCalculationRequirement;
                        break;

                    default:
                        requirementFailed = false;
                        break;
                }
            }

            // When requirements are not met, the clearance is emptied and the formula's
            // requirement message is set on both clearance fields. Otherwise these errors are
            // removed.
            if (!requirementFailed)
            {
                CrClMlMin = default(Nullable<Int16>);
                CrClMlSec = default(Nullable<double>);
                AddError("CrClMlSec", requirementError);
                AddError("CrClMlMin", requirementError);
            }
            else
            {
                RemoveError("CrClMlSec");
                RemoveError("CrClMlMin");
            }
            return requirementFailed;
        }

        public void CheckCreatinineMeasureType()
        {
            // Derives the mode from data: a non-zero serum means serum mode, and anything else
            // means clearance mode. It writes the field directly, bypassing the setter so the
            // loaded values are not cleared.
            if (SerumCreatinine != null && (int)SerumCreatinine != 0)
            {
                _creatinineMeasureType = CreatinineMeasureType.Serum;
            }
            else
            {
                _creatinineMeasureType = CreatinineMeasureType.Clearance;
            }
            RaisePropertyChanged(() => CreatinineMeasureType);
            RaisePropertyChanged(() => IsSerumCreatinineType);
            RaisePropertyChanged(() => IsClearanceCreatinineType);
        }

        private CreatinineClearanceDataContract RetreiveCreatinineClearance()
        {
            // The raw backing values are stored with the unit the serum value is held in. A
            // missing clearance or serum is saved as 0.
            CreatinineClearanceDataContract creatinineClearanceDataContract = new CreatinineClearanceDataContract()
                {
                    Formula = new DataContractBase(Formula),
                    CreatinineClearance = _crClMlMin.GetValueOrDefault(),
                    SerumCreatinine = _serumCreatinine.GetValueOrDefault(),
                    SerumCreatinineUnit = SerumCreatinineUnit,
                    CreatinineMeasureType = _creatinineMeasureType
                };
            return creatinineClearanceDataContract;
        }

        private void InitializeCreatitnineClearanceSection()
        {
            // The clearing order matters: the values are emptied before the mode is set, and the
            // CreatinineMeasureType setter clears them again only if the mode changes. The formula
            // is reset to an empty id, which lets the Formula getter fall back to the default once
            // a list is loaded.
            SerumCreatinine = default(Nullable<Int16>);
            CrClMlMin = default(Nullable<Int16>);
            SerumCreatinineUnit = SerumCreatinineUnitType.McMolPerL;
            LoadMeasureTypes();
            CreatinineMeasureType = CreatinineMeasureType.Clearance;
            Formula = Guid.Empty;
            ModificationInfo = string.Empty;
            ModificationUserName = null;

            // The reset state is written back to the contract so that the carried-over creatinine
            // from CreateClinicalInformationDataContract does not survive.
            if (CurrentBinding != null)
                CurrentBinding.CreatinineClearance = RetreiveCreatinineClearance();
        }

        private void UpdateCreatitnineClearanceSection(CreatinineClearanceDataContract creatinineClearance)
        {

            if (creatinineClearance != null)
            {
                LoadMeasureTypes();

                // Serum is set first because its setter resets the unit and may compute a
                // clearance. The stored clearance and unit are assigned afterwards so they replace
                // those effects.
                SerumCreatinine = creatinineClearance.SerumCreatinine;
                CrClMlMin = creatinineClearance.CreatinineClearance;
                SerumCreatinineUnit = creatinineClearance.SerumCreatinineUnit;
                CheckCreatinineMeasureType();
                if (creatinineClearance.Formula != null)
                {
                    Formula = creatinineClearance.Formula.UniqueId;
                }
                // The minimum date means no modification is recorded. Otherwise the time is
                // converted to local time and shown in the general short format.
                ModificationInfo = creatinineClearance.Modification == DateTime.MinValue ? (string)null : creatinineClearance.Modification.ToLocalTime().ToString("g");
                // A missing user or blank name gives null. Otherwise the name is trimmed.
                ModificationUserName = creatinineClearance.UserIdentifier == null ? null : string.IsNullOrEmpty(creatinineClearance.UserIdentifier.UserName) ? null : creatinineClearance.UserIdentifier.UserName.Trim();
            }
            else
            {
                //Should be initialized because of the limit of the UI ...
                InitializeCreatitnineClearanceSection();
            }
        }

        private void LoadMeasureTypes()
        {
            // Built once. Later loads reuse the same list, and OnLanguageChange refreshes its
            // texts.
            if (CreatinineMeasureTypeList == null)
            {
                CreatinineMeasureTypeList = EnumViewModel<CreatinineMeasureType>.GetItems(new CreatinineMeasureTypeConverter());
            }
        }

        #endregion CreatinineClearance

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Reading PregnantTypeList or BloodGroupTypeList builds the list if it is absent, and
            // the existing items are then relocalized in place.
            if (PregnantTypeList != null)
                EnumViewModel<PregnantType>.RefreshLocalization(PregnantTypeList, new PregnantTypeConverter());
            if (BloodGroupTypeList != null)
                EnumViewModel<BloodGroupType>.RefreshLocalization(BloodGroupTypeList, new BloodGroupTypeConverter());
            if (CreatinineMeasureTypeList != null)
                EnumViewModel<CreatinineMeasureType>.RefreshLocalization(CreatinineMeasureTypeList, new CreatinineMeasureTypeConverter());

            // Nursing texts are plain strings, so the collection is rebuilt rather than
            // relocalized.
            FeedNursingCollection();
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Always accepts the request. OnNavigatedTo then always throws
            // RequestNavigateDeprecatedException, so data must arrive through
            // SetCurrentClinicalInformation.
            return true;
        }

        public void SetCurrentClinicalInformation(ClinicalInformationDataContract clinicalInformationDataContract, DisProfileDataContract disProfile)
        {
            // Marked inactive and loading for the whole load, so RefreshPatientHeader stays
            // silent. Dirty flags are cleared before any values are written.
            Active = false;
            Loading = true;
            this.ClearDirtyFlags();

            // A null contract becomes an empty one, so the Binding setter never takes its null
            // path from here.
            var binding = clinicalInformationDataContract != null ? clinicalInformationDataContract.Clone() as ClinicalInformationDataContract : new ClinicalInformationDataContract();

            // The DIS profile is merged only under the Newfoundland and Labrador DIS and only when
            // the profile belongs to this record's key.
            if (IsNewfoundlandAndLabradorDisActivated && disProfile != null && disProfile.UniqueId == KeyIdentifier)
            {
                var clinicalProblems = binding.ClinicalProblemCollection != null ? binding.ClinicalProblemCollection.ToList() : new List<ClinicalProblemsDataContract>();
                if (disProfile.ClinicalProblems != null)
                {
                    // Only DIS items whose DisNumber is not already present are appended. For
                    // example, local numbers A and B with DIS numbers B and C add only C. The same
                    // rule applies to the conditions and observations below.
                    clinicalProblems.AddRange(disProfile.ClinicalProblems.Where(cp => clinicalProblems.All(p => p.DisNumber != cp.DisNumber)));
                }

                var medicalConditions = binding.MedicalConditionCollection != null ? binding.MedicalConditionCollection.ToList() : new List<MedicalConditionDataContract>();
                if (disProfile.MedicalConditions != null)
                {
                    medicalConditions.AddRange(disProfile.MedicalConditions.Where(mc => medicalConditions.All(c => c.DisNumber != mc.DisNumber)));
                }

                var observations = binding.ObservationCollection != null ? binding.ObservationCollection.ToList() : new List<ObservationDataContract>();
                if (disProfile.Observations != null)
                {
                    observations.AddRange(disProfile.Observations.Where(ob => observations.All(o => o.DisNumber != ob.DisNumber)));
                }

                binding.ClinicalProblemCollection = clinicalProblems.ToArray();
                binding.MedicalConditionCollection = medicalConditions.ToArray();
                binding.ObservationCollection = observations.ToArray();
            }

            // The Binding setter refreshes the section. The creatinine values are then loaded from
            // the contract, with Loading still set, and validation errors raised along the way are
            // cleared.
            Binding = binding;
            if (CurrentBinding != null)
            {
                Loading = true;
                UpdateCreatitnineClearanceSection(CurrentBinding.CreatinineClearance);
                Loading = false;
            }
            ClearErrors();
            Active = true;
            Loading = false;
        }

        public void RefreshGender(PersonGender gender)
        {
            // Gender is stored only while a contract exists. The pregnancy section is enabled for
            // any gender other than Male, including when none is known.
            if (CurrentBinding != null)
                PatientGender = gender;
            EnablePregnancySection = (PatientGender != PersonGender.Male);
        }

        public void RefreshBirthDate(DateTime? birthDate)
        {
            // Setting the birth date reruns the creatinine calculation when it changes.
            if (CurrentBinding != null)
                PatientBirthDate = birthDate;
        }

        public void RefreshDisProfile(DisProfileDataContract disProfileDataContract)
        {
            // Each child refreshes from the same DIS profile. The observation child is skipped
            // when absent.
            ClinicalInformationGrid.RefreshDisProfile(disProfileDataContract);
            MedicalConditions.RefreshDisProfile(disProfileDataContract);
            if (Observation != null)
            {
                Observation.RefreshDisProfile(disProfileDataContract);
            }
        }

        public void RefreshSynchronizeDisPatient(List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> clinicalProblemDifferences, List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> medicalConditionDifferences, List<IDifferenceItemViewModel<ObservationDataContract>> observationDifferences)
        {
            // Each difference list goes to the child that owns that collection.
            ClinicalInformationGrid.RefreshSynchronizeDisPatient(clinicalProblemDifferences);
            MedicalConditions.RefreshSynchronizeDisPatient(medicalConditionDifferences);
            if (Observation != null)
            {
                Observation.RefreshSynchronizeDisPatient(observationDifferences);
            }
        }

        public void DoAddAllergy()
        {
            ClinicalInformationGrid.DoAddAllergy();
        }

        public void DoAddMedicalCondition()
        {
            MedicalConditions.DoAddMedicalCondition();
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        public void AssignDataContext(ref ClinicalInformationDataContract dataContract)
        {
            // Reading Binding reassembles the contract from the children and may return null, in
            // which case the caller's reference is left untouched.
            if (Binding == null)
                return;
            // The result comes from Clone(false, null). Its problem and condition collections are
            // then replaced with the children's arrays only when the binding has those
            // collections, and observations are replaced whenever the observation child exists.
            dataContract = Binding.Clone(false, null);
            if (Binding.ClinicalProblemCollection != null)
            {
                ClinicalProblemsDataContract[] clinicalProblems = null;
                AssignDataContext(ClinicalInformationGrid, ref clinicalProblems);
                dataContract.ClinicalProblemCollection = clinicalProblems;
            }
            if (Binding.MedicalConditionCollection != null)
            {
                MedicalConditionDataContract[] medicalConditions = null;
                AssignDataContext(MedicalConditions, ref medicalConditions);
                dataContract.MedicalConditionCollection = medicalConditions;
            }
            if (Observation != null)
            {
                ObservationDataContract[] observations = null;
                AssignDataContext(Observation, ref observations);
                dataContract.ObservationCollection = observations;
            }
        }

        public override Infrastructure.Workflow.Client.Enum.ViewState ViewState
        {
            get
            {
                return base.ViewState;
            }
            set
            {
                // Only the observation and clinical-information children receive the new state
                // here.
                base.ViewState = value;

                SetViewState(Observation, value);
                SetViewState(ClinicalInformationGrid, value);
            }
        }

        #region Revision

        public virtual Nullable<DateTime> LastRevision
        {
            get
            {
                // Returns null with no contract. The setter rebuilds a missing contract, writes
                // only a changed date, and raises NextRevisionDueVisible and the verify command's
                // state.
                return CurrentBinding != null ? CurrentBinding.LastRevision : default(Nullable<DateTime>);

            }
            [NotifyWhenDirty]
            set
            {
                if (CurrentBinding == null)
                    CreateClinicalInformation();
                if (CurrentBinding == null)
                    return;
                if (CurrentBinding.LastRevision == value)
                    return;
                CurrentBinding.LastRevision = value;
                RaisePropertyChanged(() => LastRevision);
                RaisePropertyChanged(() => NextRevisionDueVisible);
                VerifyPatientFileCommand.RaiseCanExecuteChanged();
            }
        }

        public virtual Nullable<DateTime> NextRevision
        {
            get
            {
                // Returns null with no contract. The setter rebuilds a missing contract and writes
                // only a changed date.
                return CurrentBinding != null ? CurrentBinding.NextRevision : default(Nullable<DateTime>);

            }
            [NotifyWhenDirty]
            set
            {
                if (CurrentBinding == null)
                    CreateClinicalInformation();
                if (CurrentBinding == null)
                    return;
                if (CurrentBinding.NextRevision == value)
                    return;
                CurrentBinding.NextRevision = value;
                RaisePropertyChanged(() => NextRevision);
                RaisePropertyChanged(() => NextRevisionDueVisible);
            }
        }

        public DelegateCommand VerifyPatientFileCommand { get; private set; }

        private void VerifyPatientFileCommandExecute()
        {
            // Marks the file verified today and schedules the next revision after the configured
            // number of days. For example, a period of 30 sets it to today plus 30 days. Allergies
            // are marked verified at the same time.
            LastRevision = DateTime.Today;
            NextRevision = LastRevision.Value.AddDays(ViewModelFactory.ApplicationContext.GetConfiguration<Int32>(ConfigurationProperty.DefaultRevisionPeriod));
            VerifyAllergyCommandExecute();
        }

        private bool VerifyPatientFileCommandCanExecute()
        {
            // The command is disabled once the file was verified today.
            return LastRevision != DateTime.Today;
        }

        public bool IsRevisionActive
        {
            // A configured period of 0 turns revisions off, which also hides the due notice.
            get { return ViewModelFactory.ApplicationContext.GetConfiguration<Int32>(ConfigurationProperty.DefaultRevisionPeriod) != 0; }
        }

        public bool NextRevisionDueVisible
        {
            get
            {
                // Shown once both dates are set and today has reached the next revision date,
                // comparing dates only.
                return IsRevisionActive && LastRevision != null && NextRevision != null && DateTime.Today >= NextRevision.Value.Date;
            }
        }

        #endregion


        #region Verify Allergies

        public virtual Nullable<DateTime> LastAllergyRevision
        {
            get
            {
                // Returns null with no contract. The setter rebuilds a missing contract, writes
                // only a changed date, and refreshes VerifyAllergyCommand.
                return CurrentBinding != null ? CurrentBinding.LastAllergyRevision : default(Nullable<DateTime>);

            }
            [NotifyWhenDirty]
            set
            {
                if (CurrentBinding == null)
                    CreateClinicalInformation();
                if (CurrentBinding == null)
                    return;
                if (CurrentBinding.LastAllergyRevision == value)
                    return;
                CurrentBinding.LastAllergyRevision = value;
                RaisePropertyChanged(() => LastAllergyRevision);
                VerifyAllergyCommand.RaiseCanExecuteChanged();
            }
        }

        private string _lastAllergyRevisionUserName;
        public string LastAllergyRevisionUserName
        {
            get { return _lastAllergyRevisionUserName; }
            set
            {
                _lastAllergyRevisionUserName = value;
                RaisePropertyChanged(() => LastAllergyRevisionUserName);
            }
        }

        private Nullable<DateTime> _lastAllergyRevisionModification;
        public Nullable<DateTime> LastAllergyRevisionModification
        {
            get { return _lastAllergyRevisionModification; }
            set
            {
                _lastAllergyRevisionModification = value;
                RaisePropertyChanged(() => LastAllergyRevisionModification);
            }
        }

        private bool _isLastAllergyRevisionModificationInfoVisible;
        public bool IsLastAllergyRevisionModificationInfoVisible
        {
            get { return _isLastAllergyRevisionModificationInfoVisible; }
            set
            {
                _isLastAllergyRevisionModificationInfoVisible = value;
                RaisePropertyChanged(() => IsLastAllergyRevisionModificationInfoVisible);
            }
        }

        private void RefreshLastAllergyRevision()
        {
            RaisePropertyChanged(() => LastAllergyRevision);
            LastAllergyRevisionUserName = null;
            // The user name comes from the current tenant's user list by unique id. With no stored
            // id or no matching user, it stays null.
            if (CurrentBinding?.LastAllergyRevisionUserUniqueId != null)
            {
                var user = ViewModelFactory.ApplicationContext.GetAllCurrentTenantUsers().FirstOrDefault(u => u.UniqueId == CurrentBinding.LastAllergyRevisionUserUniqueId.Value);
                if (user != null)
                    LastAllergyRevisionUserName = user.FullName;
            }

            LastAllergyRevisionModification = CurrentBinding?.LastAllergyRevisionModification;
            // The modification info is shown only when a modification time is stored.
            IsLastAllergyRevisionModificationInfoVisible = LastAllergyRevisionModification != null;
        }

        public DelegateCommand VerifyAllergyCommand { get; private set; }

        private void VerifyAllergyCommandExecute()
        {
            LastAllergyRevision = DateTime.Today;
        }

        private bool VerifyAllergyCommandCanExecute()
        {
            // Disabled while the grid shows the unspecified allergies warning, or once allergies
            // were verified today.
            return !ClinicalInformationGrid.IsUnspecifiedPatientAllergiesWarningVisible && LastAllergyRevision != DateTime.Today;
        }

        public void RaiseVerifyAllergyCommandCanExecuteChanged()
        {
            // Lets code outside this class re-query the verify-allergy command after the allergy
            // warning changes.
            VerifyAllergyCommand.RaiseCanExecuteChanged();
        }

        #endregion

        public void RefreshPatientHeader()
        {
            // Skipped while loading, so the many property writes during
            // SetCurrentClinicalInformation do not refresh the header each time.
            if (PatientComposite != null && !Loading)
                PatientComposite.RefreshPatientHeader();
        }

        /// <summary>
        /// Set from outside. Message boxes and header refreshes are dropped while it is null.
        /// </summary>
        public IPatientDetailCompositeViewModel PatientComposite { get; set; }
    }
}
