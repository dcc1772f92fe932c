/*
 * Drives the parameter form for printing a medication administration record chart, and for
 * creating, copying, saving and deleting the printing preferences (presets) behind it. A show
 * event resets the form, loads defaults, picks the chart type allowed by the enabled section and,
 * outside editor mode, preselects the preset set up for the active patient or their group.
 * Property changes reach HandleDirtyFlag, which either drops a preset that no longer matches the
 * form or marks the preset as being edited. Print, save, delete and cancel all finish by
 * publishing one close event that carries the parameters built from the form. Preview requests go
 * through the controller with a timer as a timeout, and any later field change cancels and hides
 * the preview.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.Container.Interface;
using System.Reflection;
using Pharmacy.Common.Resources;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation; 
using System.Windows;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Enums;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Microsoft.Practices.Prism.ViewModel;
using Infrastructure.WPF.Helpers;
using System.Linq.Expressions;
using Infrastructure.WPF;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Validation;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// ViewModelConverter is given this class together with its interface, so the type converter is
    /// bound to this pair of types.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PrescriptionMedicationAdministrationRecordParametersViewModel, IPrescriptionMedicationAdministrationRecordParametersViewModel>))]
    public class PrescriptionMedicationAdministrationRecordParametersViewModel : MedicationAdministrationRecordParametersBaseViewModel, IPrescriptionMedicationAdministrationRecordParametersViewModel
    {
        /// <summary>
        /// Each command is created once in the constructor. Their CanExecute results are only
        /// re-read when RaiseCanExecuteChanged is called, so the setters and handlers below call it
        /// whenever a flag those checks read has changed.
        /// </summary>
        readonly DelegateCommand _okCommand;
        readonly DelegateCommand _cancelCommand;
        readonly DelegateCommand _savePrintingPreferenceCommand;
        readonly DelegateCommand _addNewPrintingPreferenceCommand;
        readonly DelegateCommand _copyPrintingPreferenceCommand;
        readonly DelegateCommand _deletePrintingPreferenceCommand;
        readonly DelegateCommand _previewCommand;

        /// <summary>
        /// The factory passed to the constructor is not called until the controller is first used,
        /// and the Lazy wrapper then returns that one instance on every later access.
        /// </summary>
        readonly Lazy<IMedicationAdministrationRecordController> _prescriptionMedicationAdministrationRecordController;
        IMedicationAdministrationRecordController PrescriptionMedicationAdministrationRecordController { get { return _prescriptionMedicationAdministrationRecordController.Value; } }

        /// <summary>
        /// Resolved from the view model container on first access rather than in the constructor.
        /// </summary>
        private readonly Lazy<PrintPreviewViewModel> _printPreviewViewModel;
        public PrintPreviewViewModel PrintPreviewViewModel
        {
            get
            {
                // IsValueCreated is read before Value, so IsEmbedded is set only on the access
                // that creates the instance and is not reassigned on later reads.
                if (!_printPreviewViewModel.IsValueCreated)
                {
                    _printPreviewViewModel.Value.IsEmbedded = true;
                }
                return _printPreviewViewModel.Value;
            }
        }

        /// <summary>
        /// Acts as the preview timeout. ExecutePreview starts it, and it is stopped by the preview
        /// callback, by the timeout handler itself, or by FieldHasChanged.
        /// </summary>
        private System.Timers.Timer _previewGenerationTimer;

        /// <summary>
        /// Only wires commands, lazy dependencies and the timer. No form values are loaded here;
        /// that happens when the show event arrives.
        /// </summary>
        public PrescriptionMedicationAdministrationRecordParametersViewModel(Func<IMedicationAdministrationRecordController> prescriptionMedicationAdministrationRecordController) : base()
        {
            _okCommand = new DelegateCommand(ExecuteOk, OkCanExecute);
            _cancelCommand = new DelegateCommand(ExecuteCancel);
            _savePrintingPreferenceCommand = new DelegateCommand(ExecuteSavePrintingPreference, SavePrintingPreferenceCanExecute);
            _addNewPrintingPreferenceCommand = new DelegateCommand(ExecuteAddNewPrintingPreference, AddNewPrintingPreferenceCanExecute);
            _copyPrintingPreferenceCommand = new DelegateCommand(ExecuteCopyPrintingPreference, CopyPrintingPreferenceCanExecute);
            _deletePrintingPreferenceCommand = new DelegateCommand(ExecuteDeletePrintingPreference, DeletePrintingPreferenceCanExecute);
            _previewCommand = new DelegateCommand(ExecutePreview);
            // Lazy<T> with a Func<T> calls the supplied factory to create the controller on first
            // use.
            _prescriptionMedicationAdministrationRecordController = new Lazy<IMedicationAdministrationRecordController>(prescriptionMedicationAdministrationRecordController);
            _printPreviewViewModel = new Lazy<PrintPreviewViewModel>(() => ViewModelFactory.ViewModelContainer.Resolve<PrintPreviewViewModel>());
            _previewGenerationTimer = new System.Timers.Timer();
            _previewGenerationTimer.Enabled = false;
            _previewGenerationTimer.Elapsed += OnPreviewGenerationTimeOut;
            // System.Timers.Timer intervals are in milliseconds, so 50000 gives a preview 50
            // seconds before it is treated as timed out.
            _previewGenerationTimer.Interval = 50000;

            UseDirtyFlags = true;

            // The include-deactivated box shows ExcludeDeactivatedRx inverted, so it follows each change of it.
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(ExcludeDeactivatedRx))
                {
                    RaisePropertyChanged(() => IncludeDeactivatedRx);
                }
            };
        }

        private bool _isPreviewGenerationTimeOut;
        /// <summary>
        /// Set to true only by the timeout handler, and cleared by a preview result or a field
        /// change. The setter raises a notification on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool IsPreviewGenerationTimeOut
        {
            get
            {
                return _isPreviewGenerationTimeOut;
            }
            set
            {
                _isPreviewGenerationTimeOut = value;
                RaisePropertyChanged(() => IsPreviewGenerationTimeOut);
            }
        }

        /// <summary>
        /// Runs on the timer's thread, not the UI thread. The timer is stopped first because a
        /// System.Timers.Timer repeats by default and would otherwise fire again every 50 seconds.
        /// The pending preview is then cancelled and the view switches from loading to the
        /// timed-out state.
        /// </summary>
        private void OnPreviewGenerationTimeOut(object source, System.Timers.ElapsedEventArgs e)
        {
            _previewGenerationTimer.Stop();
            PrescriptionMedicationAdministrationRecordController.CancelPreview();
            LoadingPreview = false;
            IsPreviewGenerationTimeOut = true;
        }


        /// <summary>
        /// The order matters here. Loading stays true from after the dirty flags are cleared until
        /// the end, so HandleDirtyFlag ignores every property set during setup. That includes the
        /// ones set when a patient preset is selected, so they do not drop that selection again.
        /// </summary>
        protected override void OnShowPrintMedicationAdministrationRecordParameters(ShowPrintMedicationAdministrationRecordParametersEvent obj)
        {
            base.OnShowPrintMedicationAdministrationRecordParameters(obj);

            ClearDirtyFlags();
            Loading = true;
            // Editor mode also shows the select-or-create preset panel at open, and nothing is
            // being edited yet.
            IsEditorMode = obj.EditorMode;
            IsShowSelectOrCreatePrintingPreference = obj.EditorMode;
            IsCurrentlyEditingPrintingPreference = false;
            ErrorMessage = null;
            Load(new MedicationAdministrationRecordParametersDataContract { PrintingMedicationAdministrationRecordParam = new PrintingMedicationAdministrationRecordParamDataContract { PrintPreview = false } });
            //set these after load because they will be lost after load 
            EnabledSection = obj.EnabledSection;
            // These three Enabled properties are computed from EnabledSection and IsEditorMode and
            // have no backing fields, so the view must be told to re-read them once the section is
            // known.
            RaisePropertyChanged(() => PatientInfoEmptyMarChartEnabled);
            RaisePropertyChanged(() => RxMarChartEnabled);
            RaisePropertyChanged(() => EmptyMarChartEnabled);
            // Chooses the starting chart type. EmptyAndPersonnalInfo selects the patient-info
            // empty chart, All selects the prescription chart, and any other section, EmptyOnly
            // included, falls back to the plain empty chart.
            switch (obj.EnabledSection)
            {
                case EnabledOptionMedicationAdministrationRecord.EmptyAndPersonnalInfo:
                    PatientInfoEmptyMarChart = true;
                    break;
                case EnabledOptionMedicationAdministrationRecord.All:
                    RxMarChart = true;
                    break;
                default:
                    EmptyMarChart = true;
                    break;
            }
            RefreshListLocalization();
            DeletePrintingPreferenceCommand.RaiseCanExecuteChanged();
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.PrintMedicationAdministrationRecord });
            // Runs after the chart type is set, so a matching preset can still override
            // EmptyMarChart through OnSelectedPrintingPreferenceChanged.
            SelectPatientPrintingPreferenceConfigured();
            ViewPortContentPanelHeaderContent = !obj.EditorMode
                ? Pharmacy.Presentation.Module.Prescription.ViewModels.Resources.PrescriptionMedicationAdministrationRecordParametersViewModel.ViewPortContentPanelHeaderContent_MarChart
                : Pharmacy.Presentation.Module.Prescription.ViewModels.Resources.PrescriptionMedicationAdministrationRecordParametersViewModel.ViewPortContentPanelHeaderContent_Editor;
            Loading = false;
            ViewState = Infrastructure.Workflow.Client.Enum.ViewState.Search;
        }

        /// <summary>
        /// Both empty-chart choices map to the single PrintEmptyMarChart flag. For example, with
        /// PatientInfoEmptyMarChart true and EmptyMarChart false, PrintEmptyMarChart is still true.
        /// </summary>
        protected override void InternalBuildExtraMedicationAdministrationRecordFields(PrintingMedicationAdministrationRecordParamDataContract dataContract)
        {
            base.InternalBuildExtraMedicationAdministrationRecordFields(dataContract);
            dataContract.PrintPreview = Preview;
            dataContract.PrintEmptyMarChart = EmptyMarChart || PatientInfoEmptyMarChart;
            dataContract.PrintingPreferenceName = PrintingPreferenceName;
            dataContract.ExcludeDeactivatedRx = ExcludeDeactivatedRx;
        }

        /// <summary>
        /// Does nothing in editor mode. The patient's own personalization is tried first and
        /// returns as soon as it matches, so a group preset is only used when the patient has none
        /// or theirs is not in PrintingPreferencesList. If neither matches, the current selection
        /// is left unchanged.
        /// </summary>
        private void SelectPatientPrintingPreferenceConfigured()
        {
            if (IsEditorMode)
            {
                return;
            }
            if (ViewModelFactory.ApplicationContext.ActivePatient != null && ViewModelFactory.ApplicationContext.ActivePatient.PersonalizationCollection != null)
            {
                Guid? patientPreference = ViewModelFactory.ApplicationContext.ActivePatient.ReadPersonalizationGuidValue(PatientPersonalizationCategory.MarChart, PatientPersonalizationType.MarChartPrintingPreferenceUniqueId);
                // Both null and Guid.Empty mean the patient has no preset configured.
                if (patientPreference != null && patientPreference != Guid.Empty)
                {
                    var matchPreference = PrintingPreferencesList.FirstOrDefault(i => i.PrintingPreferenceUniqueId == patientPreference);
                    if (matchPreference != null)
                    {
                        SelectedPrintingPreference = matchPreference;
                        return;
                    }
                }
            }
            if (ViewModelFactory.ApplicationContext.ActivePatient != null && ViewModelFactory.ApplicationContext.ActivePatient.PatientGroups != null)
            {
                // The first group that has a preset configured is used, or null when no group has one.
                var patientGroup = ViewModelFactory.ApplicationContext.ActivePatient.PatientGroups.FirstOrDefault(g => g != null && g.Group != null && g.Group.MarChartPrintingPreference != null && g.Group.MarChartPrintingPreference.UniqueId != Guid.Empty);
                if (patientGroup != null)
                {
                    // Only the first qualifying group is tried. If its preset is not in the list,
                    // later groups are not searched.
                    var matchPreference = PrintingPreferencesList.FirstOrDefault(i => i.PrintingPreferenceUniqueId == patientGroup.Group.MarChartPrintingPreference.UniqueId);
                    if (matchPreference != null)
                    {
                        SelectedPrintingPreference = matchPreference;
                    }
                }
            }
        }

        /// <summary>
        /// This class's own preset fields are cleared before the base resets the rest of the form.
        /// </summary>
        protected override void SetDefaultValues()
        {
            SelectedPrintingPreference = null;
            PrintingPreferenceName = null;
            Preview = false;
            ExcludeDeactivatedRx = false;
            base.SetDefaultValues();
        }

        /// <summary>
        /// Applies a newly selected preset to the form. Preview is always reset, and StartDate is
        /// set to today instead of being taken from the preset. When the section is EmptyOnly, the
        /// preset's empty-chart value is ignored, so the empty chart chosen at open stays selected.
        /// On a null selection only the command states are refreshed.
        /// </summary>
        protected override void OnSelectedPrintingPreferenceChanged(PrintingMedicationAdministrationRecordParamDataContract selectedPrintingPreference)
        {
            base.OnSelectedPrintingPreferenceChanged(selectedPrintingPreference);
            if (selectedPrintingPreference != null)
            {
                PrintingPreferenceName = selectedPrintingPreference.PrintingPreferenceName;
                if (EnabledSection != EnabledOptionMedicationAdministrationRecord.EmptyOnly)
                {
                    EmptyMarChart = selectedPrintingPreference.PrintEmptyMarChart;
                }
                Preview = false;
                ExcludeDeactivatedRx = selectedPrintingPreference.ExcludeDeactivatedRx;
                StartDate = DateTime.Today;
                IsShowSelectOrCreatePrintingPreference = false;
            }
            // Copy and Delete both depend on the selected preset and its id, so they are
            // re-checked after every selection change.
            CopyPrintingPreferenceCommand.RaiseCanExecuteChanged();
            DeletePrintingPreferenceCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// When the prescription chart is on after the base has applied the template but this
        /// section does not allow it, it is replaced. The patient-info empty chart is used when
        /// that option is enabled, and the plain empty chart otherwise. For example, with section
        /// EmptyAndPersonnalInfo outside editor mode, a template leading to RxMarChart true ends
        /// with RxMarChart false and PatientInfoEmptyMarChart true.
        /// </summary>
        protected override void SetValuesFromTemplate(PrintingMedicationAdministrationRecordParamDataContract template)
        {
            base.SetValuesFromTemplate(template);
            PrintingPreferenceName = template.PrintingPreferenceName;
            EmptyMarChart = template.PrintEmptyMarChart;
            if (RxMarChart && !RxMarChartEnabled)
            {
                RxMarChart = false;
                if (PatientInfoEmptyMarChartEnabled)
                {
                    PatientInfoEmptyMarChart = true;
                }
                else
                {
                    EmptyMarChart = true;
                }
            }
        }

        /// <summary>
        /// Behaves differently in the two modes. Outside editor mode, after loading, any change
        /// except switching between the three chart types drops the selected preset, because the
        /// form no longer matches it, and the base is never called. In editor mode, a change clears
        /// the error. Only when a preset is selected does it also mark the preset as being edited,
        /// refresh Save and pass the change on to the base.
        /// </summary>
        public override void HandleDirtyFlag(string propertyName)
        {
            if (!IsEditorMode)
            {
                if (SelectedPrintingPreference != null && !Loading && propertyName != Infrastructure.DataContract.Reflect.ExtractPropertyName(() => EmptyMarChart) && propertyName != Infrastructure.DataContract.Reflect.ExtractPropertyName(() => PatientInfoEmptyMarChart) && propertyName != Infrastructure.DataContract.Reflect.ExtractPropertyName(() => RxMarChart))
                {
                    SelectedPrintingPreference = null;
                }
                return;
            }
            if (!String.IsNullOrEmpty(ErrorMessage))
            {
                ErrorMessage = null;
            }
            if (SelectedPrintingPreference == null)
            {
                return;
            }
            IsCurrentlyEditingPrintingPreference = true;
            SavePrintingPreferenceCommand.RaiseCanExecuteChanged();
            base.HandleDirtyFlag(propertyName);
        }

        private string _viewPortContentPanelHeaderContent;
        public string ViewPortContentPanelHeaderContent
        {
            get
            {
                return _viewPortContentPanelHeaderContent;
            }
            set
            {
                _viewPortContentPanelHeaderContent = value;
                RaisePropertyChanged(() => ViewPortContentPanelHeaderContent);
            }
        }

        private bool _preview;
        /// <summary>
        /// Gets or sets the preview value.
        /// </summary>
        /// <value>The preview value.</value>
        public bool Preview
        {
            get
            {
                return _preview;
            }
            set
            {
                _preview = value;
                RaisePropertyChanged(() => Preview);
            }
        }

        /// <summary>
        /// Set from the show event after Load. It is the only input, besides editor mode, of the
        /// three Enabled properties.
        /// </summary>
        private EnabledOptionMedicationAdministrationRecord EnabledSection { get; set; }

        private bool _emptyMarChart;
        /// <summary>
        /// The setter has no equality check, so it always notifies and always re-queries the Ok and
        /// Save commands.
        /// </summary>
        public virtual bool EmptyMarChart
        {
            get
            {
                return _emptyMarChart;
            }
            [NotifyWhenDirty]
            set
            {
                _emptyMarChart = value;
                RaisePropertyChanged(() => EmptyMarChart);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        private bool _isEditorMode;
        public bool IsEditorMode
        {
            get
            {
                return _isEditorMode;
            }
            set
            {
                _isEditorMode = value;
                RaisePropertyChanged(() => IsEditorMode);
            }
        }

        private bool _isCurrentlyEditingPrintingPreference;
        /// <summary>
        /// Add, Copy and Delete all require this flag to be false, so they are refreshed here. Save
        /// reads it too and is refreshed by HandleDirtyFlag and CheckIsAllMandatoryInfoFilledOut.
        /// </summary>
        public bool IsCurrentlyEditingPrintingPreference
        {
            get
            {
                return _isCurrentlyEditingPrintingPreference;
            }
            set
            {
                _isCurrentlyEditingPrintingPreference = value;
                RaisePropertyChanged(() => IsCurrentlyEditingPrintingPreference);
                AddNewPrintingPreferenceCommand.RaiseCanExecuteChanged();
                DeletePrintingPreferenceCommand.RaiseCanExecuteChanged();
                CopyPrintingPreferenceCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isShowSelectOrCreatePrintingPreference;
        public bool IsShowSelectOrCreatePrintingPreference
        {
            get
            {
                return _isShowSelectOrCreatePrintingPreference;
            }
            set
            {
                _isShowSelectOrCreatePrintingPreference = value;
                RaisePropertyChanged(() => IsShowSelectOrCreatePrintingPreference);
            }
        }

        private string _printingPreferenceName;
        /// <summary>
        /// Save needs a non-empty name, so every change re-queries the Ok and Save commands.
        /// </summary>
        public virtual string PrintingPreferenceName
        {
            get
            {
                return _printingPreferenceName;
            }
            [NotifyWhenDirty]
            set
            {
                _printingPreferenceName = value;
                RaisePropertyChanged(() => PrintingPreferenceName);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        /// <summary>
        /// Disabled in editor mode and enabled otherwise, whatever the section.
        /// </summary>
        public bool EmptyMarChartEnabled
        {
            get
            {
                return !IsEditorMode;
            }
        }

        /// <summary>
        /// Needs section EmptyAndPersonnalInfo or All and also needs editor mode to be off. For
        /// example, All in editor mode gives false.
        /// </summary>
        public bool PatientInfoEmptyMarChartEnabled
        {
            get
            {
                return (EnabledSection == EnabledOptionMedicationAdministrationRecord.EmptyAndPersonnalInfo || EnabledSection == EnabledOptionMedicationAdministrationRecord.All) && !IsEditorMode;
            }
        }

        /// <summary>
        /// True only for section All. Unlike the two options above, it does not look at editor
        /// mode.
        /// </summary>
        public bool RxMarChartEnabled
        {
            get
            {
                return EnabledSection == EnabledOptionMedicationAdministrationRecord.All;
            }
        }

        private string _errorMessage;
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                // Assigning the same message again raises no notification. The severity setter
                // below behaves the same way.
                if (_errorMessage == value)
                {
                    return;
                }
                _errorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        private MessageType _errorSeverity;
        public MessageType ErrorSeverity
        {
            get
            {
                return _errorSeverity;
            }
            set
            {
                if (_errorSeverity == value)
                {
                    return;
                }
                _errorSeverity = value;
                RaisePropertyChanged(() => ErrorSeverity);
            }
        }

        /// <summary>
        /// Re-queries only the Ok and Save commands. IsAllMandatoryInfoFilledOut, which their
        /// checks read, is not changed by this override.
        /// </summary>
        protected override void CheckIsAllMandatoryInfoFilledOut()
        {
            OkCommand.RaiseCanExecuteChanged();
            SavePrintingPreferenceCommand.RaiseCanExecuteChanged();
        }

        #region Ok

        public DelegateCommand OkCommand
        {
            get
            {
                return _okCommand;
            }
        }

        /// <summary>
        /// Nothing is printed here. The current parameters are handed over in the close event with
        /// the Print action.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecuteOk()
        {
            CloseMedicationAdministrationRecordParametersViewModelEvent(CloseMedicationAdministrationRecordAction.Print);
        }

        private bool OkCanExecute()
        {
            return IsAllMandatoryInfoFilledOut;
        }

        #endregion

        #region AddNewPrintingPreference

        public DelegateCommand AddNewPrintingPreferenceCommand
        {
            get
            {
                return _addNewPrintingPreferenceCommand;
            }
        }

        /// <summary>
        /// Starts a new preset from default values with nothing selected. The editing flag is set
        /// last, and its setter disables Add, Copy and Delete until the form is closed.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecuteAddNewPrintingPreference()
        {
            ViewState = Infrastructure.Workflow.Client.Enum.ViewState.Add;
            SetDefaultValues();
            UseAllSpaceForCalendarBoxes = true;
            IsShowSelectOrCreatePrintingPreference = false;
            IsCurrentlyEditingPrintingPreference = true;
        }

        private bool AddNewPrintingPreferenceCanExecute()
        {
            return !IsCurrentlyEditingPrintingPreference;
        }

        #endregion

        #region CopyPrintingPreference

        public DelegateCommand CopyPrintingPreferenceCommand
        {
            get
            {
                return _copyPrintingPreferenceCommand;
            }
        }

        /// <summary>
        /// The id and name are removed from the selected preset's contract object before it is
        /// deselected. The editing flag is set first because, once nothing is selected,
        /// HandleDirtyFlag no longer sets it, and Save needs it. The name still shown on the form
        /// then gets the Copy resource text appended.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecuteCopyPrintingPreference()
        {
            ViewState = Infrastructure.Workflow.Client.Enum.ViewState.Add;
            IsCurrentlyEditingPrintingPreference = true;
            SelectedPrintingPreference.PrintingPreferenceUniqueId = null;
            SelectedPrintingPreference.PrintingPreferenceName = null;
            SelectedPrintingPreference = null;
            SelectedPrintingPreference = SelectedPrintingPreference;
            PrintingPreferenceName = PrintingPreferenceName + Pharmacy.Presentation.Module.Prescription.ViewModels.Resources.PrescriptionMedicationAdministrationRecordParametersViewModel.Copy;
        }

        /// <summary>
        /// Only a saved preset, meaning one with a non-null, non-empty id, can be copied, and only
        /// while nothing is being edited. A freshly added preset with a null id gives false. Delete
        /// uses the same rule.
        /// </summary>
        private bool CopyPrintingPreferenceCanExecute()
        {
            return !IsCurrentlyEditingPrintingPreference && SelectedPrintingPreference != null && SelectedPrintingPreference.PrintingPreferenceUniqueId.HasValue && SelectedPrintingPreference.PrintingPreferenceUniqueId.Value != Guid.Empty;
        }

        #endregion

        #region DeletePrintingPreference
        public DelegateCommand DeletePrintingPreferenceCommand
        {
            get
            {
                return _deletePrintingPreferenceCommand;
            }
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteDeletePrintingPreference()
        {
            // Repeats the CanExecute guard, so a direct call with no saved preset selected does
            // nothing.
            if (SelectedPrintingPreference == null || !SelectedPrintingPreference.PrintingPreferenceUniqueId.HasValue || SelectedPrintingPreference.PrintingPreferenceUniqueId.Value == Guid.Empty)
            {
                return;
            }
            try
            {
                // The close event is published only if the delete succeeds. On an exception the
                // form stays open, and ExceptionHelper turns the exception into the message and
                // severity shown.
                PrescriptionMedicationAdministrationRecordController.DeleteMarChartPrintingPreference(SelectedPrintingPreference.PrintingPreferenceUniqueId.Value);
                CloseMedicationAdministrationRecordParametersViewModelEvent(CloseMedicationAdministrationRecordAction.DeletePrintingPreference);
            }
            catch (Exception exception)
            {
                string errorMessage;
                MessageType messageType;
                ExceptionHelper.ConvertException(exception, out errorMessage, out messageType);
                ErrorMessage = errorMessage;
                ErrorSeverity = messageType;
            }
        }

        private bool DeletePrintingPreferenceCanExecute()
        {
            return !IsCurrentlyEditingPrintingPreference && SelectedPrintingPreference != null && SelectedPrintingPreference.PrintingPreferenceUniqueId.HasValue && SelectedPrintingPreference.PrintingPreferenceUniqueId.Value != Guid.Empty;
        }

        #endregion

        #region SavePrintingPreference
        public DelegateCommand SavePrintingPreferenceCommand
        {
            get
            {
                return _savePrintingPreferenceCommand;
            }
        } 

        /// <summary>
        /// Saves the parameters built from the form and then closes with the SavePrintingPreference
        /// action. A failure leaves the form open and shows the converted error, as Delete does.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecuteSavePrintingPreference()
        {
            try
            {
                PrescriptionMedicationAdministrationRecordController.SaveMarChartPrintingPreference(BuildMedicationAdministrationRecordDataContract(false));
                CloseMedicationAdministrationRecordParametersViewModelEvent(CloseMedicationAdministrationRecordAction.SavePrintingPreference);
            }
            catch (Exception exception)
            {
                string errorMessage;
                MessageType messageType;
                ExceptionHelper.ConvertException(exception, out errorMessage, out messageType);
                ErrorMessage = errorMessage;
                ErrorSeverity = messageType;
            }
        }

        private bool SavePrintingPreferenceCanExecute()
        {
            // All three conditions must hold: mandatory info filled in, a non-empty name, and a
            // preset currently being edited.
            return IsAllMandatoryInfoFilledOut && !string.IsNullOrEmpty(PrintingPreferenceName) && IsCurrentlyEditingPrintingPreference;
        }
        #endregion

        public DelegateCommand CancelCommand
        {
            get
            {
                return _cancelCommand;
            }
        }

        /// <summary>
        /// The base cancel runs before the close event, and the event still carries parameters
        /// built from the form.
        /// </summary>
        protected override void ExecuteCancel()
        {
            base.ExecuteCancel();
            CloseMedicationAdministrationRecordParametersViewModelEvent(CloseMedicationAdministrationRecordAction.Cancel);
        }
        
        /// <summary>
        /// Every way of leaving the form goes through here, so each close event carries the form's
        /// parameters built with false, the same argument Save uses.
        /// </summary>
        private void CloseMedicationAdministrationRecordParametersViewModelEvent(CloseMedicationAdministrationRecordAction action)
        {
            EventManager.Publish(new PublishCloseMedicationAdministrationRecordEvent
            {
                Action = action,
                PrintingMedicationAdministrationRecordParam = BuildMedicationAdministrationRecordDataContract(false)
            });
        }

        /// <summary>
        /// Resets everything to defaults and then takes only the preview and exclude-deactivated
        /// flags from the argument. PrintingMedicationAdministrationRecordParam is dereferenced, so
        /// it must not be null.
        /// </summary>
        public void Load(MedicationAdministrationRecordParametersDataContract parameters)
        {
            SetDefaultValues();
            Preview = parameters.PrintingMedicationAdministrationRecordParam.PrintPreview;
            ExcludeDeactivatedRx = parameters.PrintingMedicationAdministrationRecordParam.ExcludeDeactivatedRx;
        }

        /// <summary>
        /// The include-deactivated box: the inverse of ExcludeDeactivatedRx, which the print and the
        /// printing preference read.
        /// </summary>
        public bool IncludeDeactivatedRx
        {
            get { return !ExcludeDeactivatedRx; }
            set { ExcludeDeactivatedRx = !value; }
        }

        /// <summary>
        /// Any field change makes the preview out of date. It is hidden, its canvas is disposed on
        /// the UI thread through the dispatcher, the controller's pending preview is cancelled, and
        /// the loading state, timeout state and timer are all reset.
        /// </summary>
        protected override void FieldHasChanged()
        {
            base.FieldHasChanged();
            IsPreviewVisible = false;
            Dispatcher.LaunchInUiThread(() => { PrintPreviewViewModel.DisposeCanvas(); });
            PrescriptionMedicationAdministrationRecordController.CancelPreview();
            LoadingPreview = false;
            IsPreviewGenerationTimeOut = false;
            _previewGenerationTimer.Stop();
        }

        private bool _isPreviewVisible;
        public bool IsPreviewVisible
        {
            get
            {
                return _isPreviewVisible;
            }
            set
            {
                if (value == _isPreviewVisible)
                {
                    return;
                }
                _isPreviewVisible = value;
                RaisePropertyChanged(() => IsPreviewVisible);
            }
        }

        public DelegateCommand PreviewCommand
        {
            get
            {
                return _previewCommand;
            }
        }

        /// <summary>
        /// The timer starts before the request, so a preview that never calls back still ends in
        /// the timed-out state after 50 seconds. The controller receives ExecutePreviewAsync to
        /// build the request and PreviewCommandCallback to deliver the result.
        /// </summary>
        private void ExecutePreview()
        {
            LoadingPreview = true;
            _previewGenerationTimer.Start();
            PrescriptionMedicationAdministrationRecordController.GetPreview(ExecutePreviewAsync, PreviewCommandCallback);
        }

        /// <summary>
        /// Builds with true, unlike the close and save paths. In editor mode the contract is
        /// returned as built, with no patient or prescriptions attached. Otherwise mock data is
        /// turned off, and the active patient and the prescriptions returned by the published
        /// GetListSelectedPrescriptionEvent are attached.
        /// </summary>
        private PrintingMedicationAdministrationRecordParamDataContract ExecutePreviewAsync()
        {
            var marChartParametersDataContract = BuildMedicationAdministrationRecordDataContract(true);

            if (!IsEditorMode)
            {
                marChartParametersDataContract.GenerateMockDataForPreview = false;
                marChartParametersDataContract.FullPatient = ViewModelFactory.ApplicationContext.ActivePatient;
                var e = new GetListSelectedPrescriptionEvent(false, false, false, true, true);
                EventManager.Publish(e);
                // The prescription list is read from the event right after publishing it. Null
                // entries and administrative services are left out of the preview.
                marChartParametersDataContract.FullPrescriptionServices = e.SelectedPrescriptionServices
                    .Where(rx => rx != null && !rx.IsAdministrativeService())
                    .ToList();
            }
            return marChartParametersDataContract;
        }

        /// <summary>
        /// Stops the timer first so the timeout handler cannot fire after a result has arrived,
        /// then shows the single printing queue in the embedded preview.
        /// </summary>
        private void PreviewCommandCallback(PrintingQueueDataContract printingQueue)
        {
            _previewGenerationTimer.Stop();
            PrintPreviewViewModel.ResetPrintPreview(new[] { printingQueue });
            LoadingPreview = false;
            IsPreviewVisible = true;
            IsPreviewGenerationTimeOut = false;
        }

        private bool _loadingPreview;
        public bool LoadingPreview
        {
            get
            {
                return _loadingPreview;
            }
            set
            {
                // Assigning the current value again raises no notification, so the timeout
                // handler, FieldHasChanged and the callback can all set it to false safely.
                if (value == _loadingPreview)
                {
                    return;
                }
                _loadingPreview = value;
                RaisePropertyChanged(() => LoadingPreview);
            }
        }

        /// <summary>
        /// Any navigation query or arrival throws RequestNavigateDeprecatedException. This view
        /// model is set up through OnShowPrintMedicationAdministrationRecordParameters instead.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    } 
}
