/*
 * Backs the patient lab reference range popup, listing one editable row per lab test value and
 * unit so a minimum, maximum and reference can be entered for the active patient. Showing the
 * popup for the lab reference range type triggers LoadLabTests, which asks the controller for the
 * patient's stored ranges and, in its callback, builds the shortcut list and the rows from every
 * qualifying lab test. Save turns the filled rows into a request and Cancel sends none; both close
 * the popup by publishing a hide event that carries the request. Save stays enabled only while no
 * row reports validation errors, which each row signals through ErrorsChanged.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels {
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Helper;
    using Microsoft.Practices.Prism.Commands;
    using Unity;
    using Pharmacy.DataContract.LabTest;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
    using Pharmacy.Presentation.PrismEvent;
    using Pharmacy.Presentation.ViewportManager;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;

    public class PatientLabReferenceRangeEditorViewModel : ContainerViewModel {
        private bool _includeDeactivatedTestsAndUnits;
        /// <summary>
        /// Wraps the injected factory so the controller is created on first use of
        /// PatientLabTestController and the same instance is reused after that.
        /// </summary>
        private readonly Lazy<IPatientLabTestController> _patientLabTestControllerFactory;

        private ObservableCollection<LabReferenceRangeViewModel> _labReferenceRanges = new ObservableCollection<LabReferenceRangeViewModel>();
        private LabReferenceRangeViewModel _selectedLabReferenceRange;

        private ObservableCollection<LabTestDataContract> _labTestShortcuts;
        private LabTestDataContract _selectedLabTestShortcut;

        public PatientLabReferenceRangeEditorViewModel(Func<IPatientLabTestController> patientLabTestControllerFactory)
            : base(typeof(PatientLabReferenceRangeEditorViewModel).Name) {
            _patientLabTestControllerFactory = new Lazy<IPatientLabTestController>(patientLabTestControllerFactory);

            this.SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            this.CancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);

            // Losing application focus discards the popup the same way Cancel does, with no save
            // request attached.
            this.EventManager.Subscribe<Pharmacy.Presentation.PrismEvent.ApplicationInactiveEvent>((shellEvent) => { this.CancelCommandExecute(); });
            this.EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>((showShellRibbonMenuSmartPopupEvent) => {
                // Only a show event for this popup type reloads the data; hide events and other
                // popup types are ignored.
                if (showShellRibbonMenuSmartPopupEvent.Show && showShellRibbonMenuSmartPopupEvent.SmartPopupType == ShellRibbonMenuSmartPopupType.PatientLabReferenceRanges) {
                    this.LoadLabTests();
                }
            });
        }

        protected IPatientLabTestController PatientLabTestController {
            get { return _patientLabTestControllerFactory.Value; }
        }

        public ObservableCollection<LabReferenceRangeViewModel> LabReferenceRanges {
            get { return _labReferenceRanges; }
            private set {
                _labReferenceRanges = value;

                this.RaisePropertyChanged(() => LabReferenceRanges);
            }
        }

        public LabReferenceRangeViewModel SelectedLabReferenceRange {
            get { return _selectedLabReferenceRange; }
            set {
                _selectedLabReferenceRange = value;

                this.RaisePropertyChanged(() => SelectedLabReferenceRange);
            }
        }

        public ObservableCollection<LabTestDataContract> LabTestShortcuts {
            get { return _labTestShortcuts; }
            private set {
                _labTestShortcuts = value;

                this.RaisePropertyChanged(() => LabTestShortcuts);
            }
        }

        /// <summary>
        /// Choosing a shortcut jumps to the first row whose LabTestUniqueId matches the chosen
        /// test; if the test has no row the selection becomes null. Clearing the shortcut, or
        /// setting the same one again, leaves the row selection alone.
        /// </summary>
        public LabTestDataContract SelectedLabTestShortcut {
            get { return _selectedLabTestShortcut; }
            set {
                if (_selectedLabTestShortcut != value) {
                    _selectedLabTestShortcut = value;

                    if (SelectedLabTestShortcut != null) {
                        this.SelectedLabReferenceRange = LabReferenceRanges.FirstOrDefault(lrr => lrr.LabTestUniqueId == SelectedLabTestShortcut.UniqueId);

                        this.EventManager.Publish(new PrismEvents.FocusLabTestEvent());
                    }
                }
            }
        }

        /// <summary>
        /// Changing this flag reloads everything, because it controls both which tests
        /// ReadAllLabTests returns and which inactive definitions become rows.
        /// </summary>
        public bool IncludeDeactivatedTestsAndUnits {
            get { return _includeDeactivatedTestsAndUnits; }
            set {
                if (_includeDeactivatedTestsAndUnits != value) {
                    _includeDeactivatedTestsAndUnits = value;

                    this.RaisePropertyChanged(() => IncludeDeactivatedTestsAndUnits);

                    this.LoadLabTests();
                }
            }
        }

        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        /// <summary>
        /// Builds one editable row from a lab test and one of its value definitions, copying the
        /// stored range when one exists; with a null range the row starts with empty values and no
        /// range id. The row is subscribed to ErrorsChanged so its validation state can re-enable
        /// or disable Save.
        /// </summary>
        private LabReferenceRangeViewModel CreateLabReferenceRangeViewModel(LabTestDataContract labTest, LabTestDefinitionDataContract labTestDefinition, LabReferenceRangeDataContract labReferenceRange) {
            LabReferenceRangeViewModel labReferenceRangeViewModel = base.GetViewModelFactory<LabReferenceRangeViewModel>().Value;

            // The row stays in its Loading state while its fields are filled from the contracts
            // and leaves it only just before it is returned.
            labReferenceRangeViewModel.Loading = true;

            labReferenceRangeViewModel.LabTestUniqueId = labTest.UniqueId;

            // The row name gets the value name in brackets when the definition's side has one,
            // e.g. test "Glucose" with primary value name "Fasting" on a primary definition gives
            // "Glucose (Fasting)"; with a blank value name it is just "Glucose".
            if (labTestDefinition.IsPrimaryValue && !String.IsNullOrWhiteSpace(labTest.PrimaryValueName?.Current)) {
                labReferenceRangeViewModel.LabTestName = $"{labTest.Name?.Current} ({labTest.PrimaryValueName?.Current})";
            }
            else if (!labTestDefinition.IsPrimaryValue && !String.IsNullOrWhiteSpace(labTest.SecondaryValueName?.Current)) {
                labReferenceRangeViewModel.LabTestName = $"{labTest.Name?.Current} ({labTest.SecondaryValueName?.Current})";
            }
            else {
                labReferenceRangeViewModel.LabTestName = labTest.Name?.Current;
            }

            labReferenceRangeViewModel.IsPrimaryValue = labTestDefinition.IsPrimaryValue;
            labReferenceRangeViewModel.Unit = labTestDefinition.Unit;
            labReferenceRangeViewModel.UnitDescription = EnumHelper<LabTestUnit>.GetLocalizedText(labTestDefinition.Unit);

            if (labReferenceRange != null) {
                labReferenceRangeViewModel.LabReferenceRangeUniqueId = labReferenceRange.UniqueId;
                labReferenceRangeViewModel.MinValue = labReferenceRange.MinValue;
                labReferenceRangeViewModel.MaxValue = labReferenceRange.MaxValue;
                labReferenceRangeViewModel.Reference = labReferenceRange.Reference;
            }

            labReferenceRangeViewModel.ErrorsChanged += OnLabReferenceRangeViewModelErrorsChanged;

            labReferenceRangeViewModel.Loading = false;

            return labReferenceRangeViewModel;
        }

        /// <summary>
        /// Without an active patient there is nothing to save against, so the popup closes with no
        /// request.
        /// </summary>
        private void SaveCommandExecute() {
            if (this.ViewModelFactory.ApplicationContext.ActivePatient == null) {
                this.ClosePopup();
                return;
            }

            SavePatientLabReferenceRangesRequestDataContract savePatientLabReferenceRangesRequest = new SavePatientLabReferenceRangesRequestDataContract();
            savePatientLabReferenceRangesRequest.PatientUniqueId = this.ViewModelFactory.ApplicationContext.ActivePatient.UniqueId;

            List<LabReferenceRangeDataContract> labReferenceRanges = new List<LabReferenceRangeDataContract>();

            foreach (LabReferenceRangeViewModel labReferenceRange in this.LabReferenceRanges) {
                if (!labReferenceRange.MinValue.HasValue && !labReferenceRange.MaxValue.HasValue) {
                    // For reference values, only add if a value has been entered.
                    continue;
                }

                LabReferenceRangeDataContract labReferenceRangeDataContract = new LabReferenceRangeDataContract();
                // A row with no stored range has no id, so Guid.Empty is sent for it.
                labReferenceRangeDataContract.UniqueId = labReferenceRange.LabReferenceRangeUniqueId ?? Guid.Empty;
                labReferenceRangeDataContract.PatientUniqueId = this.ViewModelFactory.ApplicationContext.ActivePatient.UniqueId;
                labReferenceRangeDataContract.LabTestUniqueId = labReferenceRange.LabTestUniqueId;
                labReferenceRangeDataContract.MinValue = labReferenceRange.MinValue;
                labReferenceRangeDataContract.MaxValue = labReferenceRange.MaxValue;
                labReferenceRangeDataContract.Unit = labReferenceRange.Unit;
                labReferenceRangeDataContract.IsPrimaryValue = labReferenceRange.IsPrimaryValue;
                labReferenceRangeDataContract.Reference = labReferenceRange.Reference;

                labReferenceRanges.Add(labReferenceRangeDataContract);
            }

            savePatientLabReferenceRangesRequest.LabReferenceRanges = labReferenceRanges;

            // The request travels as the hide event's AdditionalData; rows where only one bound
            // was entered, e.g. min 3.5 and no max, are still included.
            ClosePopup(savePatientLabReferenceRangesRequest);
        }

        private bool SaveCommandCanExecute() {
            // With no rows, All returns true, so Save is enabled.
            return _labReferenceRanges.All(lrr => !lrr.HasErrors);
        }

        private void CancelCommandExecute() {
            ClosePopup();
        }

        private bool CancelCommandCanExecute() {
            return true;
        }

        /// <summary>
        /// Publishes a hide event for this popup type; a null argument means the popup closed
        /// without anything to save.
        /// </summary>
        private void ClosePopup(SavePatientLabReferenceRangesRequestDataContract savePatientLabReferenceRangesRequest = null) {
            ShowShellRibbonMenuSmartPopupEventWithData<SavePatientLabReferenceRangesRequestDataContract> showShellRibbonMenuSmartPopupEventWithData = new ShowShellRibbonMenuSmartPopupEventWithData<SavePatientLabReferenceRangesRequestDataContract>();
            showShellRibbonMenuSmartPopupEventWithData.Show = false;
            showShellRibbonMenuSmartPopupEventWithData.SmartPopupType = ShellRibbonMenuSmartPopupType.PatientLabReferenceRanges;
            showShellRibbonMenuSmartPopupEventWithData.AdditionalData = savePatientLabReferenceRangesRequest;

            this.EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showShellRibbonMenuSmartPopupEventWithData);
        }

        /// <summary>
        /// Does nothing while no patient is active, so the rows and shortcuts keep their previous
        /// contents.
        /// </summary>
        private void LoadLabTests() {
            if (this.ViewModelFactory.ApplicationContext.ActivePatient == null) {
                return;
            }

            // Asks for the patient's own ranges only, without the pharmacy-level ones.
            GetPatientLabReferenceRangesDataContract request = new GetPatientLabReferenceRangesDataContract() {
                PatientUniqueId = this.ViewModelFactory.ApplicationContext.ActivePatient.UniqueId,
                IncludePharmacyLevel = false
            };

            this.PatientLabTestController.GetPatientLabReferenceRanges(request, LoadLabTestsCallback);
        }

        /// <summary>
        /// Receives the patient's stored ranges and rebuilds the shortcuts, the rows, the selection
        /// and the Save state from them.
        /// </summary>
        private void LoadLabTestsCallback(IEnumerable<LabReferenceRangeDataContract> patientReferenceRanges) {
            // A test qualifies if it has no primary definitions or if every primary definition's
            // unit allows a reference value; its secondary definitions are not part of this check.
            IEnumerable<LabTestDataContract> labTestsWithValue = PatientLabTestController.ReadAllLabTests(IncludeDeactivatedTestsAndUnits).Where(i => i.PrimaryValueDefinitions == null || i.PrimaryValueDefinitions.All(j => j.Unit.CanAddReferenceValue()));

            LabTestShortcuts = new ObservableCollection<LabTestDataContract>(labTestsWithValue.OrderBy(lt => lt.Name.Current));

            List<LabReferenceRangeViewModel> labReferenceRangeViewModels = new List<LabReferenceRangeViewModel>();

            foreach (LabTestDataContract labTest in labTestsWithValue) {
                // Primary value definitions
                foreach (LabTestDefinitionDataContract definition in (labTest.PrimaryValueDefinitions ?? Enumerable.Empty<LabTestDefinitionDataContract>()).Where(d => d.Active || IncludeDeactivatedTestsAndUnits)) {
                    if (definition.Unit == LabTestUnit.None) continue;

                    // A stored range matches a row by test id, unit and the primary flag; if
                    // several match, the first one is used.
                    LabReferenceRangeDataContract labReferenceRange = patientReferenceRanges.FirstOrDefault(lrr => lrr.LabTestUniqueId == labTest.UniqueId && lrr.Unit == definition.Unit && lrr.IsPrimaryValue);

                    labReferenceRangeViewModels.Add(this.CreateLabReferenceRangeViewModel(labTest, definition, labReferenceRange));
                }

                // Secondary value definitions
                if (labTest.SecondaryValueDefinitions != null && labTest.SecondaryValueDefinitions.Any()) {
                    foreach (LabTestDefinitionDataContract definition in labTest.SecondaryValueDefinitions.Where(d => d.Active || IncludeDeactivatedTestsAndUnits)) {
                        if (definition.Unit == LabTestUnit.None) continue;

                        // Same match as for primary rows, but only ranges stored for the secondary
                        // value qualify.
                        LabReferenceRangeDataContract labReferenceRange = patientReferenceRanges.FirstOrDefault(lrr => lrr.LabTestUniqueId == labTest.UniqueId && lrr.Unit == definition.Unit && !lrr.IsPrimaryValue);

                        labReferenceRangeViewModels.Add(this.CreateLabReferenceRangeViewModel(labTest, definition, labReferenceRange));
                    }
                }
            }

            // Rows are sorted by their display name, so a test's primary and secondary rows sort
            // by their bracketed value names.
            LabReferenceRanges = new ObservableCollection<LabReferenceRangeViewModel>(labReferenceRangeViewModels.OrderBy(lrr => lrr.LabTestName));
            // The first row is selected after each load, or none when the list is empty.
            SelectedLabReferenceRange = this.LabReferenceRanges.FirstOrDefault();

            this.EventManager.Publish(new PrismEvents.FocusLabTestEvent());

            // The row set has been replaced, so Save is re-evaluated against the new rows.
            SaveCommand.RaiseCanExecuteChanged();
        }

        private void OnLabReferenceRangeViewModelErrorsChanged(object sender, DataErrorsChangedEventArgs e) {
            SaveCommand.RaiseCanExecuteChanged();
        }
    }
}
