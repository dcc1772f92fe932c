using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Lab result editor of the PatientLabTest popup: a new result (of the test given, if any) or
    /// the result handed by the popup; saved for the active patient through the controller.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientLabTestEditorViewModel, IPatientLabTestEditorViewModel>))]
    public class PatientLabTestEditorViewModel : ContainerViewModel<LabResultDataContract>, IPatientLabTestEditorViewModel
    {
        #region Fields

        private readonly Lazy<IPatientLabTestController> _patientLabTestController;
        private ObservableCollection<LabTestDataContract> _labTests = new ObservableCollection<LabTestDataContract>();
        private LabTestDataContract _selectedLabTest;
        private IEnumerable<LabReferenceRangeDataContract> _labReferenceRanges;
        private bool _haveValidationError;
        private bool _addAnotherResult;
        private bool _isLabTestCreationOpen;
        private LabTestDataContract _newLabTest;

        #endregion

        #region Construction

        public PatientLabTestEditorViewModel(Func<IPatientLabTestController> patientLabTestControllerFactory)
            : base(typeof(PatientLabTestEditorViewModel).Name)
        {
            _patientLabTestController = new Lazy<IPatientLabTestController>(patientLabTestControllerFactory);

            SaveCommand = new DelegateCommand(SaveCommandExecute);
            CancelCommand = new DelegateCommand(ClosePopup);
            LabTestCreationCommand = new DelegateCommand(LabTestCreationCommandExecute);
            SaveOtherLabTestCommand = new DelegateCommand(SaveOtherLabTestCommandExecute);
            CreationCancelCommand = new DelegateCommand(() => IsLabTestCreationOpen = false);

            Binding = new LabResultDataContract();

            // The popup is closed without saving when the application goes inactive.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => ClosePopup());
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PatientLabTest)
                {
                    SetLabResult((e as ShowShellRibbonMenuSmartPopupEventWithData<LabResultDataContract>)?.AdditionalData);
                }
            });
        }

        #endregion

        #region IPatientLabTestEditorViewModel

        public event Action ValidateError;

        public bool HaveValidationError
        {
            get { return _haveValidationError; }
            set
            {
                _haveValidationError = value;
                RaisePropertyChanged(() => HaveValidationError);
            }
        }

        public PatientLabTestCompositeViewModel ParentCompositeViewModel { get; set; }

        #endregion

        #region Properties

        private IPatientLabTestController PatientLabTestController => _patientLabTestController.Value;

        public DelegateCommand SaveCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        /// <summary>
        /// The active lab tests, to pick the test of the result.
        /// </summary>
        public ObservableCollection<LabTestDataContract> LabTests
        {
            get { return _labTests; }
            private set
            {
                _labTests = value;
                RaisePropertyChanged(() => LabTests);
            }
        }

        /// <summary>
        /// The test of the result; its units, formulas, limb and time of test fill the lists.
        /// </summary>
        public LabTestDataContract SelectedLabTest
        {
            get { return _selectedLabTest; }
            set
            {
                _selectedLabTest = value;
                if (value != null)
                {
                    Binding.LabTestUniqueId = value.UniqueId;
                    Binding.IsLimbVisible = value.IsLimbVisible;
                    Binding.IsTimeOfTestVisible = value.IsTimeOfTestVisible;
                    Binding.Formulas = value.Formulas;
                    SelectedPrimaryUnit = PrimaryUnitList.Select(u => (LabTestUnit?)u.Value).FirstOrDefault();
                    SelectedSecondaryUnit = SecondaryUnitList.Select(u => (LabTestUnit?)u.Value).FirstOrDefault();
                }
                RaisePropertyChanged(string.Empty);
            }
        }

        public DateTime? TakenDate
        {
            get { return Binding.TakenDate == DateTime.MinValue ? (DateTime?)null : Binding.TakenDate; }
            set
            {
                Binding.TakenDate = value ?? DateTime.MinValue;
                RaisePropertyChanged(() => TakenDate);
            }
        }

        public bool IsTimeOfTestVisible => SelectedLabTest != null && SelectedLabTest.IsTimeOfTestVisible;

        public IEnumerable<EnumViewModel<LabTestTime>> TimeOfTestList => EnumViewModel<LabTestTime>.GetItems();

        public LabTestTime SelectedTimeOfTest
        {
            get { return Binding.TimeOfTest; }
            set
            {
                Binding.TimeOfTest = value;
                RaisePropertyChanged(() => SelectedTimeOfTest);
            }
        }

        public decimal? PrimaryValue
        {
            get { return Binding.PrimaryValue?.Value; }
            set
            {
                Binding.PrimaryValue = value == null ? null : new LabResultValueDataContract { Value = value.Value, Unit = SelectedPrimaryUnit ?? default(LabTestUnit) };
                RaisePropertyChanged(() => PrimaryValue);
            }
        }

        /// <summary>
        /// The active units of the test's primary value.
        /// </summary>
        public IEnumerable<EnumViewModel<LabTestUnit>> PrimaryUnitList => GetUnits(SelectedLabTest?.PrimaryValueDefinitions);

        public LabTestUnit? SelectedPrimaryUnit { get; set; }

        public bool HasSecondaryValue => SelectedLabTest?.SecondaryValueDefinitions != null && SelectedLabTest.SecondaryValueDefinitions.Any();

        public decimal? SecondaryValue
        {
            get { return Binding.SecondaryValue?.Value; }
            set
            {
                Binding.SecondaryValue = value == null ? null : new LabResultValueDataContract { Value = value.Value, Unit = SelectedSecondaryUnit ?? default(LabTestUnit) };
                RaisePropertyChanged(() => SecondaryValue);
            }
        }

        public IEnumerable<EnumViewModel<LabTestUnit>> SecondaryUnitList => GetUnits(SelectedLabTest?.SecondaryValueDefinitions);

        public LabTestUnit? SelectedSecondaryUnit { get; set; }

        /// <summary>
        /// The formulas that the test allows (a bit set on the test).
        /// </summary>
        public IEnumerable<EnumViewModel<LabTestFormula>> FormulaList =>
            EnumViewModel<LabTestFormula>.GetItems(null, f => f == LabTestFormula.None || (SelectedLabTest != null && SelectedLabTest.Formulas.HasFlag(f)));

        public LabTestFormula SelectedFormula
        {
            get { return Binding.Formula; }
            set
            {
                Binding.Formula = value;
                RaisePropertyChanged(() => SelectedFormula);
            }
        }

        public bool IsLimbVisible => SelectedLabTest != null && SelectedLabTest.IsLimbVisible;

        public IEnumerable<EnumViewModel<LabTestLimb>> LimbList => EnumViewModel<LabTestLimb>.GetItems();

        public LabTestLimb SelectedLimb
        {
            get { return Binding.Limb; }
            set
            {
                Binding.Limb = value;
                RaisePropertyChanged(() => SelectedLimb);
            }
        }

        public string Comment
        {
            get { return Binding.Comment; }
            set
            {
                Binding.Comment = value;
                RaisePropertyChanged(() => Comment);
            }
        }

        /// <summary>
        /// After a save, the popup stays open on a new result of the same test.
        /// </summary>
        public bool AddAnotherResult
        {
            get { return _addAnotherResult; }
            set
            {
                _addAnotherResult = value;
                RaisePropertyChanged(() => AddAnotherResult);
            }
        }

        /// <summary>
        /// The popup that creates a test missing from the list (another lab test).
        /// </summary>
        public bool IsLabTestCreationOpen
        {
            get { return _isLabTestCreationOpen; }
            set
            {
                _isLabTestCreationOpen = value;
                RaisePropertyChanged(() => IsLabTestCreationOpen);
            }
        }

        public DelegateCommand LabTestCreationCommand { get; private set; }

        public DelegateCommand SaveOtherLabTestCommand { get; private set; }

        public DelegateCommand CreationCancelCommand { get; private set; }

        /// <summary>
        /// The test being created; its one primary value definition holds its unit.
        /// </summary>
        public LabTestDataContract NewLabTest
        {
            get { return _newLabTest; }
            private set
            {
                _newLabTest = value;
                RaisePropertyChanged(() => NewLabTest);
            }
        }

        public IEnumerable<EnumViewModel<LabTestUnit>> UnitList => EnumViewModel<LabTestUnit>.GetItems();

        /// <summary>
        /// The normal values: the patient's reference ranges of the selected test.
        /// </summary>
        public IEnumerable<LabReferenceRangeDataContract> ReferenceRanges =>
            SelectedLabTest == null || _labReferenceRanges == null ? null : _labReferenceRanges.Where(r => r.LabTestUniqueId == SelectedLabTest.UniqueId).ToList();

        #endregion

        #region Methods

        private void LabTestCreationCommandExecute()
        {
            NewLabTest = new LabTestDataContract
            {
                Name = new StringDataContract(),
                PrimaryValueDefinitions = new List<LabTestDefinitionDataContract> { new LabTestDefinitionDataContract { IsPrimaryValue = true, Active = true } },
                Active = true
            };
            IsLabTestCreationOpen = true;
        }

        /// <summary>
        /// Creates the test through the controller and selects it for the result.
        /// </summary>
        private void SaveOtherLabTestCommandExecute()
        {
            NewLabTest.UniqueId = PatientLabTestController.CreateLabTest(NewLabTest);
            LabTests.Add(NewLabTest);
            SelectedLabTest = NewLabTest;
            IsLabTestCreationOpen = false;
        }

        /// <summary>
        /// Shows the given result (a new one when none is given), with the active lab tests.
        /// </summary>
        private void SetLabResult(LabResultDataContract labResult)
        {
            Binding = labResult ?? new LabResultDataContract();
            HaveValidationError = false;
            LabTests = new ObservableCollection<LabTestDataContract>(PatientLabTestController.ReadAllLabTests(false));
            _selectedLabTest = LabTests.FirstOrDefault(t => t.UniqueId == Binding.LabTestUniqueId);
            var patient = ViewModelFactory.ApplicationContext.ActivePatient;
            if (patient != null)
            {
                PatientLabTestController.GetPatientLabReferenceRanges(new GetPatientLabReferenceRangesDataContract { PatientUniqueId = patient.UniqueId }, ranges =>
                {
                    _labReferenceRanges = ranges;
                    RaisePropertyChanged(() => ReferenceRanges);
                });
            }
            SelectedPrimaryUnit = Binding.PrimaryValue?.Unit ?? PrimaryUnitList.Select(u => (LabTestUnit?)u.Value).FirstOrDefault();
            SelectedSecondaryUnit = Binding.SecondaryValue?.Unit ?? SecondaryUnitList.Select(u => (LabTestUnit?)u.Value).FirstOrDefault();
            ClearDirtyFlags();
            RaisePropertyChanged(string.Empty);
        }

        private static IEnumerable<EnumViewModel<LabTestUnit>> GetUnits(IEnumerable<LabTestDefinitionDataContract> definitions)
        {
            return EnumViewModel<LabTestUnit>.GetItems((definitions ?? Enumerable.Empty<LabTestDefinitionDataContract>()).Where(d => d.Active).Select(d => d.Unit).Distinct());
        }

        /// <summary>
        /// The view checks its date and sub-value boxes when ValidateError is raised; a result also
        /// needs its test and its primary value, else nothing is saved.
        /// </summary>
        private void SaveCommandExecute()
        {
            ValidateError?.Invoke();

            var patient = ViewModelFactory.ApplicationContext.ActivePatient;
            if (HaveValidationError || patient == null || SelectedLabTest == null || TakenDate == null || Binding.PrimaryValue == null)
            {
                return;
            }

            Binding.PatientUniqueId = patient.UniqueId;
            Binding.PrimaryValue.Unit = SelectedPrimaryUnit ?? Binding.PrimaryValue.Unit;
            if (Binding.SecondaryValue != null)
            {
                Binding.SecondaryValue.Unit = SelectedSecondaryUnit ?? Binding.SecondaryValue.Unit;
            }

            Binding.UniqueId = PatientLabTestController.CreateOrUpdateLabResult(Binding);

            EventManager.Publish(new CreateOrUpdateLabResultEvent { LabResult = Binding });
            ParentCompositeViewModel?.RefreshView(Binding.LabTestUniqueId, false);

            if (AddAnotherResult)
            {
                SetLabResult(new LabResultDataContract { LabTestUniqueId = Binding.LabTestUniqueId });
                return;
            }

            ClosePopup();
        }

        private void ClosePopup()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.PatientLabTest });
        }

        #endregion
    }
}
