using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Model;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    /// <summary>
    /// Compliance pack screen of the active patient: the versions of each pack (unsigned changes
    /// first, then the signed versions), the layout of the selected version and the pack's notes.
    /// Its commands open the customize, sign, note and print popups; the two print buttons of the
    /// ribbon's compliance pack context reach it through its ICommand properties. The answers of
    /// the print popups that it opened are printed here, through the printing workflow.
    /// </summary>
    public class PatientCompliancePackCompositeViewModel : CompositeViewModel
    {
        #region Fields

        private readonly Lazy<IPatientCompliancePackController> _patientCompliancePackController;
        private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxy;
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private ShellRibbonMenuSmartPopupType? _openedPrintPopupType;
        private PatientCompliancePackVersionBaseViewModel _selectedVersion;
        private bool _includeEmpty;
        private bool _hasUnsignedChanges;

        #endregion

        #region Constructor

        public PatientCompliancePackCompositeViewModel(Func<IPatientCompliancePackController> patientCompliancePackControllerFactory,
                                                       Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory,
                                                       Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(nameof(PatientCompliancePackCompositeViewModel))
        {
            _patientCompliancePackController = new Lazy<IPatientCompliancePackController>(patientCompliancePackControllerFactory);
            _printingWorkflowProxy = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            Versions = new ObservableCollection<PatientCompliancePackVersionBaseViewModel>();
            Notes = new ObservableCollection<PatientCompliancePackNoteViewModel>();
            CompliancePackLayout = ViewModelCreator.TryCreate<CompliancePackLayoutViewModel>();

            var printCommand = new DelegateCommand(PrintCompliancePackExecute, CanUseSelectedPack);
            var printPreparationCommand = new DelegateCommand(PrintCompliancePackPreparationExecute, CanUseSelectedPack);
            PrintCompliancePackCommand = printCommand;
            PrintCompliancePackPreparationCommand = printPreparationCommand;
            CustomizeCommand = new DelegateCommand(CustomizeExecute, CanUseSelectedPack);
            SignChangesCommand = new DelegateCommand(SignChangesExecute, () => HasUnsignedChanges);
            AddNoteCommand = new DelegateCommand(() => OpenNoteEditor(null), CanUseSelectedPack);
            EditNoteCommand = new DelegateCommand<PatientCompliancePackNoteViewModel>(note => OpenNoteEditor(note?.PatientCompliancePackNote), note => note != null);
            DeleteNoteCommand = new DelegateCommand<PatientCompliancePackNoteViewModel>(DeleteNoteExecute, note => note != null);

            RegisterCommands(this, ButtonCommandContext.CompliancePack);

            EventManager.Subscribe<ViewActivateEvent>(e =>
            {
                if (e.ViewKey == ViewportViews.CompliancePack.ToString())
                {
                    Load();
                }
            });
            EventManager.Subscribe<PublishCompliancePackNewParametersEvent>(OnPrintCompliancePack);
            EventManager.Subscribe<PublishCompliancePackPreparationNewParametersEvent>(OnPrintCompliancePackPreparation);
            // A cancelled print popup closes without an answer: its closing clears the flag too.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (!e.Show)
                {
                    TakePrintPopupAnswer(e.SmartPopupType);
                }
            });
        }

        #endregion

        #region Properties

        private IPatientCompliancePackController PatientCompliancePackController => _patientCompliancePackController.Value;

        public ObservableCollection<PatientCompliancePackVersionBaseViewModel> Versions { get; }

        public ObservableCollection<PatientCompliancePackNoteViewModel> Notes { get; }

        public CompliancePackLayoutViewModel CompliancePackLayout { get; }

        public PatientCompliancePackVersionBaseViewModel SelectedVersion
        {
            get { return _selectedVersion; }
            set
            {
                _selectedVersion = value;
                RaisePropertyChanged(() => SelectedVersion);
                RaiseCommandsCanExecuteChanged();
                LoadSelectedVersion();
            }
        }

        /// <summary>
        /// Versions without prescriptions are listed only when asked for.
        /// </summary>
        public bool IncludeEmpty
        {
            get { return _includeEmpty; }
            set
            {
                _includeEmpty = value;
                RaisePropertyChanged(() => IncludeEmpty);
                foreach (var version in Versions)
                {
                    version.IsVisible = _includeEmpty || version.RxCount > 0;
                }
            }
        }

        /// <summary>
        /// The pack of the selected version has changes that are not signed yet.
        /// </summary>
        public bool HasUnsignedChanges
        {
            get { return _hasUnsignedChanges; }
            private set
            {
                _hasUnsignedChanges = value;
                RaisePropertyChanged(() => HasUnsignedChanges);
                SignChangesCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Commands

        public ICommand PrintCompliancePackCommand { get; }

        public ICommand PrintCompliancePackPreparationCommand { get; }

        public DelegateCommand CustomizeCommand { get; }

        public DelegateCommand SignChangesCommand { get; }

        public DelegateCommand AddNoteCommand { get; }

        public DelegateCommand<PatientCompliancePackNoteViewModel> EditNoteCommand { get; }

        public DelegateCommand<PatientCompliancePackNoteViewModel> DeleteNoteCommand { get; }

        private bool CanUseSelectedPack()
        {
            return SelectedVersion?.PatientCompliancePack != null;
        }

        private void PrintCompliancePackExecute()
        {
            OpenPrintPopup(ShellRibbonMenuSmartPopupType.PrintPatientCompliancePack);
        }

        private void PrintCompliancePackPreparationExecute()
        {
            OpenPrintPopup(ShellRibbonMenuSmartPopupType.PrintPatientCompliancePackPreparation);
        }

        /// <summary>
        /// The print popups take the pack and the prescriptions of the layout shown.
        /// </summary>
        private void OpenPrintPopup(ShellRibbonMenuSmartPopupType smartPopupType)
        {
            if (!CanUseSelectedPack())
            {
                return;
            }

            _openedPrintPopupType = smartPopupType;
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithData<PrintPatientCompliancePackAdditionalData>
            {
                Show = true,
                SmartPopupType = smartPopupType,
                AdditionalData = new PrintPatientCompliancePackAdditionalData
                {
                    PatientCompliancePack = SelectedVersion.PatientCompliancePack,
                    PrescriptionIdentifiers = CompliancePackLayout.GetPrescriptionIdentifiers()
                }
            });
        }

        /// <summary>
        /// True once for the answer of the print popup of this type that this screen opened (the
        /// flag is cleared), so the answers to the Rx screen's own popups are not printed here.
        /// </summary>
        private bool TakePrintPopupAnswer(ShellRibbonMenuSmartPopupType smartPopupType)
        {
            if (_openedPrintPopupType != smartPopupType)
            {
                return false;
            }

            _openedPrintPopupType = null;
            return true;
        }

        /// <summary>
        /// The compliance pack chosen in the popup (a copy of its template, else the type, format
        /// and layout chosen) is printed or previewed with the parameters that the Rx ribbon prints.
        /// </summary>
        private void OnPrintCompliancePack(PublishCompliancePackNewParametersEvent e)
        {
            if (!TakePrintPopupAnswer(ShellRibbonMenuSmartPopupType.PrintPatientCompliancePack) || e.Cancelled || !e.StartDate.HasValue || !e.DaysCount.HasValue)
            {
                return;
            }

            PrintCompliancePack(e.ToPrintingParameters(), e.FullPrescriptionServices, e.PreviewCompliancePack);
        }

        /// <summary>The preparation (and follow-up) sheets chosen in the popup are printed or previewed.</summary>
        private void OnPrintCompliancePackPreparation(PublishCompliancePackPreparationNewParametersEvent e)
        {
            if (!TakePrintPopupAnswer(ShellRibbonMenuSmartPopupType.PrintPatientCompliancePackPreparation) || e.Cancelled)
            {
                return;
            }

            PrintCompliancePack(e.ToPrintingParameters(), e.FullPrescriptionServices, e.PrintPreview);
        }

        /// <summary>Prints (or previews) the parameters, for the active patient and the services the popup sends, through the printing workflow.</summary>
        private void PrintCompliancePack(PrintCompliancePackParamDataContract parameters, List<PrescriptionServiceDataContract> prescriptionServices, bool printPreview)
        {
            parameters.NumberOfCopies = 1;
            parameters.FullPatient = ViewModelFactory.ApplicationContext.ActivePatient;
            parameters.Patient = new DataContractBase(parameters.FullPatient?.UniqueId ?? Guid.Empty);
            parameters.FullPrescriptionServices = prescriptionServices;
            parameters.PrescriptionServices = prescriptionServices?.Select(ps => new DataContractBase(ps.PrescriptionServiceSpecific.UniqueId)).ToList();
            _printingWorkflowProxy.Value.ExecutePrinting(_workflowClientController.Value.CurrentMasterWorkflowDataContext.MasterIdentifier, parameters, !printPreview, printPreview);
        }

        private void CustomizeExecute()
        {
            OpenPopupAndReload(ShellRibbonMenuSmartPopupType.CustomizePatientCompliancePack, SelectedVersion.PatientCompliancePack);
        }

        private void SignChangesExecute()
        {
            OpenPopupAndReload(ShellRibbonMenuSmartPopupType.SignPatientCompliancePackChanges, SelectedVersion.PatientCompliancePack);
        }

        private void OpenNoteEditor(PatientCompliancePackNoteDataContract note)
        {
            if (!CanUseSelectedPack())
            {
                return;
            }

            OpenPopupAndReload(ShellRibbonMenuSmartPopupType.PatientCompliancePackNoteEditor, new PatientCompliancePackNoteEditorAdditionalData
            {
                PatientCompliancePack = SelectedVersion.PatientCompliancePack,
                PatientCompliancePackNote = note
            });
        }

        private void DeleteNoteExecute(PatientCompliancePackNoteViewModel note)
        {
            PatientCompliancePackController.DeletePatientCompliancePackNote(note.PatientCompliancePackNote.UniqueId);
            LoadNotes();
        }

        /// <summary>
        /// Opens a popup of the pack and loads the screen again once the popup saved.
        /// </summary>
        private void OpenPopupAndReload<TAdditionalData>(ShellRibbonMenuSmartPopupType smartPopupType, TAdditionalData additionalData)
        {
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<TAdditionalData, EmptyDataContract>
            {
                Show = true,
                SmartPopupType = smartPopupType,
                AdditionalData = additionalData,
                ResponseCallback = response =>
                {
                    if (response != null && !response.IsCancelled)
                    {
                        Load();
                    }
                }
            });
        }

        private void RaiseCommandsCanExecuteChanged()
        {
            ((DelegateCommand)PrintCompliancePackCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)PrintCompliancePackPreparationCommand).RaiseCanExecuteChanged();
            CustomizeCommand.RaiseCanExecuteChanged();
            AddNoteCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Lists the versions of the active patient's packs: a pack with unsigned changes starts
        /// with its unsigned version, else with its last signed one, and its older signed versions
        /// follow as its children.
        /// </summary>
        private void Load()
        {
            var activePatient = ViewModelFactory.ApplicationContext.ActivePatient;
            if (activePatient == null)
            {
                return;
            }

            PatientCompliancePackController.GetPatientCompliancePackHistory(activePatient.UniqueId, histories =>
            {
                var selectedPackUniqueId = SelectedVersion?.PatientCompliancePack?.UniqueId;
                Versions.Clear();
                foreach (var history in histories ?? new List<PatientCompliancePackHistoryDataContract>())
                {
                    var signedVersions = (history.Versions ?? new List<PatientCompliancePackVersionDataContract>())
                        .OrderByDescending(v => v.SignatureDate).ToList();
                    PatientCompliancePackVersionBaseViewModel parent;
                    if (history.HasUnsignedChanges || !signedVersions.Any())
                    {
                        parent = new PatientCompliancePackUnsignedVersionViewModel(history.PatientCompliancePack, history.CurrentRxCount);
                    }
                    else
                    {
                        parent = new PatientCompliancePackSignedVersionViewModel(history.PatientCompliancePack, signedVersions[0], null);
                        signedVersions.RemoveAt(0);
                    }

                    parent.HasChildren = signedVersions.Any();
                    Versions.Add(parent);
                    foreach (var version in signedVersions)
                    {
                        Versions.Add(new PatientCompliancePackSignedVersionViewModel(history.PatientCompliancePack, version, parent)
                        {
                            IsLastItem = version == signedVersions.Last()
                        });
                    }
                }

                IncludeEmpty = _includeEmpty;
                SelectedVersion = Versions.FirstOrDefault(v => v.IsParent && v.PatientCompliancePack?.UniqueId == selectedPackUniqueId)
                                  ?? Versions.FirstOrDefault(v => v.IsParent);
                HasUnsignedChanges = SelectedVersion is PatientCompliancePackUnsignedVersionViewModel;
            });
        }

        /// <summary>
        /// The layout of a signed version is the one it was signed with; an unsigned version shows
        /// the pack as it stands.
        /// </summary>
        private void LoadSelectedVersion()
        {
            var patientCompliancePack = SelectedVersion?.PatientCompliancePack;
            HasUnsignedChanges = SelectedVersion is PatientCompliancePackUnsignedVersionViewModel;
            Notes.Clear();
            if (patientCompliancePack == null)
            {
                return;
            }

            PatientCompliancePackController.GetCompliancePackLayout(new GetCompliancePackLayoutRequestDataContract
            {
                PatientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient?.UniqueId ?? Guid.Empty,
                DispensingCode = patientCompliancePack.DispensingCode,
                PrintingFormat = patientCompliancePack.PrintingFormat,
                PrintingPreference = patientCompliancePack.PrintingPreference,
                PatientCompliancePackVersionUniqueId = (SelectedVersion as PatientCompliancePackSignedVersionViewModel)?.PatientCompliancePackVersion.UniqueId
            }, layout =>
            {
                if (layout != null)
                {
                    CompliancePackLayout.Load(layout, SelectedVersion?.IsParent ?? true);
                }
            });
            LoadNotes();
        }

        private void LoadNotes()
        {
            var patientCompliancePack = SelectedVersion?.PatientCompliancePack;
            if (patientCompliancePack == null)
            {
                return;
            }

            PatientCompliancePackController.ReadAllNotesForPatientCompliancePack(patientCompliancePack.UniqueId, notes =>
            {
                Notes.Clear();
                foreach (var note in notes ?? new List<PatientCompliancePackNoteDataContract>())
                {
                    Notes.Add(new PatientCompliancePackNoteViewModel(note));
                }
            });
        }

        #endregion
    }
}
