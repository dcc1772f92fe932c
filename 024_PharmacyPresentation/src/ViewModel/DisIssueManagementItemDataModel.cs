/*
 * Presents one detected issue for review and management. It clones the given contract, wraps its
 * caused prescriptions, dispenses, observations and recorded managements in per-row models, and
 * maps its codes to localized text. New managements come from a chosen search result or from a
 * paste of a copied row; both stamp the current time and the responsible pharmacist, add a row and
 * call SyncMitigatedIssues. That method is the single write-back point: it rebuilds
 * Issue.MitigatedIssues from the rows, derives IsMitigated, marks the model dirty and publishes a
 * refresh event. DisplayOnly and IsManageable decide which rows and commands stay editable.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.ExternalSystem;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using CommonServiceLocator;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using System.Collections.Generic;
using ResourcesDisIssueManagementItemDataModel = Pharmacy.Presentation.ViewModel.Resources.DisIssueManagementItemDataModel;

namespace Pharmacy.Presentation.ViewModel
{
    public class DisIssueManagementItemDataModel : ContainerViewModel
    {
        readonly ICommand _showNoteCommand;
        readonly ICommand _closeNoteCommand;
        readonly ICommand _deleteMitigatedIssues;
        readonly ICommand _copyMitigatedIssues;
        readonly ICommand _pasteMitigatedIssues;
        /// <summary>
        /// Holds its own wrapped copy of the last copied row. It is written only through
        /// ClipBoardMitigatedIssue, so later edits to the source row do not reach it.
        /// </summary>
        DisMitigatedIssuesDataModel _clipboardMitigatedIssue;

        public DisIssueManagementItemDataModel(ICdmDataHandler cdmDataHandler, DisIssueManagementDataContract disIssue) : base(typeof (DisIssueManagementItemDataModel).Name)
        {
            // Set before Issue, while MitigatedIssues is still null, so no rows are touched here.
            // The rows loaded next keep their constructor default of allowing management.
            DisplayOnly = false;
            CdmDataHandler = cdmDataHandler;
            // Works on a clone so edits made here change only the clone and not the contract
            // passed in. Assigning Issue also runs LoadCausedIssues, so the collections exist
            // before any Has* getter reads them.
            Issue = disIssue.Clone() as DisIssueManagementDataContract;
            SearchViewModel = ServiceLocator.Current.GetInstance<IDisIssueManagementSearchViewModel>();
            // Choosing a result in the search box is the first of the two ways a new management
            // row is added.
            SearchViewModel.SearchResultChosenEvent += SearchViewModelSearchResultChosenEvent;
            SearchViewModel.IsSearchEnabled = true;

            _showNoteCommand = new DelegateCommand<DisMitigatedIssuesDataModel>(DoShowNoteCommand);
            _closeNoteCommand = new DelegateCommand(DoCloseNoteCommand);
            // Delete is enabled per row through CanDoDeleteCommand, so only rows that were added
            // in this session can be removed.
            _deleteMitigatedIssues = new DelegateCommand<DisMitigatedIssuesDataModel>(DoDeleteCommand, CanDoDeleteCommand);
            _copyMitigatedIssues = new DelegateCommand<DisMitigatedIssuesDataModel>(DoCopyCommand);
            _pasteMitigatedIssues = new DelegateCommand(DoPasteCommand, CanDoPasteCommand);
        }

        public IDisIssueManagementSearchViewModel SearchViewModel { get; set; }

        protected ICdmDataHandler CdmDataHandler { get; set; }

        DisIssueManagementDataContract _issue;
        public DisIssueManagementDataContract Issue
        {
            get { return _issue; }
            set
            {
                _issue = value;
                // Every non-null assignment replaces all four collections with new instances built
                // from the new contract. A null assignment leaves the existing collections in
                // place.
                LoadCausedIssues();
            }
        }

        public ObservableConcurrentCollection<DisMitigatedIssuesDataModel> MitigatedIssues { get; set; }
        public DisMitigatedIssuesDataModel CurrentMitigatedIssues { get; set; }

        public ObservableConcurrentCollection<DisIssueCausedPrescriptionDataModel> CausedPrescriptions { get; private set; }
        public ObservableConcurrentCollection<DisIssueCausedDispenseDataModel> CausedDispenses { get; private set; }
        public ObservableConcurrentCollection<DisIssueCausedObservationDataModel> CausedObservations { get; private set; }

        private void LoadCausedIssues()
        {
            if (Issue == null)
                return;

            CausedPrescriptions = new ObservableConcurrentCollection<DisIssueCausedPrescriptionDataModel>();
            if (Issue.Prescriptions != null)
                Issue.Prescriptions.ForEach(i => CausedPrescriptions.Add(new DisIssueCausedPrescriptionDataModel(i)));

            CausedDispenses = new ObservableConcurrentCollection<DisIssueCausedDispenseDataModel>();
            if (Issue.Dispenses != null)
                Issue.Dispenses.ForEach(i => CausedDispenses.Add(new DisIssueCausedDispenseDataModel(i)));

            CausedObservations = new ObservableConcurrentCollection<DisIssueCausedObservationDataModel>();
            // The single Observation, when present, comes first, followed by each Measurable. All
            // of them share one list and one row type.
            if (Issue.Observation != null)
                CausedObservations.Add(new DisIssueCausedObservationDataModel(Issue.Observation));
            if (Issue.Measurables != null)
                Issue.Measurables.ForEach(i => CausedObservations.Add(new DisIssueCausedObservationDataModel(i)));

            MitigatedIssues = new ObservableConcurrentCollection<DisMitigatedIssuesDataModel>();
            if (Issue.MitigatedIssues != null)
                Issue.MitigatedIssues.ForEach(i => MitigatedIssues.Add(new DisMitigatedIssuesDataModel(i, !Issue.IsMitigated)));
        }

        public string IssueCode
        {
            get
            {
                // Looks the code up in the CDM data and shows its localized description. When the
                // lookup returns null, the raw code is shown instead.
                var detectedIssuse = CdmDataHandler.ReadDetectedIssusCode(Issue.Code);
                return detectedIssuse != null ? detectedIssuse.Description.Current : Issue.Code;
            }
        }

        public string IssueSeverity
        {
            get
            {
                switch (Issue.Severity)
                {
                    case "H":
                        return ResourcesDisIssueManagementItemDataModel.Severity_High;
                    case "L":
                        return ResourcesDisIssueManagementItemDataModel.Severity_Low;
                    case "M":
                        return ResourcesDisIssueManagementItemDataModel.Severity_Moderate;
                    default:
                        // Any other value, including null, falls through to the unknown label.
                        return ResourcesDisIssueManagementItemDataModel.Severity_Unknown;
                }
            }
        }

        public string IssuePriority
        {
            get
            {
                switch (Issue.Priority)
                {
                    case "E":
                        return ResourcesDisIssueManagementItemDataModel.Priority_Error;
                    case "I":
                        return ResourcesDisIssueManagementItemDataModel.Priority_Information;
                    case "W":
                        return ResourcesDisIssueManagementItemDataModel.Priority_Warning;
                    default:
                        // An unrecognized priority is shown as its raw code rather than as a
                        // generic label.
                        return Issue.Priority;
                }
            }
        }

        bool _displayOnly;
        public bool DisplayOnly
        {
            get { return _displayOnly; }
            set
            {
                _displayOnly = value;
                if (MitigatedIssues != null)
                {
                    // Pushes the flag down to every existing row. Rows added later receive the
                    // same value when they are created, in the search handler and in
                    // DoPasteCommand.
                    MitigatedIssues.ForEach(i =>
                    {
                        i.AllowIssueManagement = !_displayOnly;
                    });
                }
            }
        }

        bool _isShowEditor;
        public bool IsShowEditor
        {
            get { return _isShowEditor; }
            set
            {
                 _isShowEditor = value;
                RaisePropertyChanged(() => IsShowEditor);
            }
        }

        /// <summary>
        /// Gives the position of the first non-empty caused group, in the order prescriptions 0,
        /// dispenses 1, observations 2. For example, with no prescriptions but one dispense it
        /// returns 1, and with all three groups empty it returns -1.
        /// </summary>
        public int FirstCausedInformations
        {
            get
            {
                if(HasCausedPrescriptions)
                    return 0;
                if (HasCausedDispenses)
                    return 1;
                if (HasCausedObservations)
                    return 2;
                return -1;
            }
        }

        public bool IsManageable
        {
            get
            {
                // Either flag is enough to make the issue manageable, which enables paste and
                // deletion of new rows.
                return Issue.StorageIntent || Issue.ManagementRequired;
            }
        }

        public bool IsManaged
        {
            get
            {
                // DisplayOnly alone also makes the issue count as managed, even while IsMitigated
                // is false.
                return Issue.IsMitigated || DisplayOnly;
            }
        }

        public bool HasCausedInformations
        {
            get { return HasCausedPrescriptions || HasCausedDispenses || HasCausedObservations; }
        }

        public bool HasCausedPrescriptions
        {
            // This reads the collection directly, so it depends on a non-null Issue having been
            // assigned first.
            get { return CausedPrescriptions.Count > 0; }
        }

        public bool HasCausedDispenses
        {
            get { return CausedDispenses.Count > 0; }
        }

        public bool HasCausedObservations
        {
            get { return CausedObservations.Count > 0; }
        }

        public bool HasBeenMitigated
        {
            // Only rows added or reopened in this session count. A mitigated issue loaded with old
            // rows only reports false here.
            get { return MitigatedIssues.Any(i => i.IsNew); }
        }

        public bool HasMonographDocument
        {
            get
            {
                // A monograph that is present but has a null or empty document counts as absent.
                return Issue.Monograph != null && !string.IsNullOrEmpty(Issue.Monograph.Document);
            }
        }
        
        public string MonographDocument
        {
            get
            {
                return HasMonographDocument ? Issue.Monograph.Document : string.Empty;
            }
        }

        public ICommand ShowNoteCommand
        {
            get { return _showNoteCommand; }
        }

        public ICommand CloseNoteCommand
        {
            get { return _closeNoteCommand; }
        }

        public ICommand DeleteItemCommand
        {
            get { return _deleteMitigatedIssues; }
        }

        public ICommand CopyItemCommand
        {
            get { return _copyMitigatedIssues; }
        }

        public ICommand PasteItemCommand
        {
            get { return _pasteMitigatedIssues; }
        }

        public override void OnLanguageChange(CultureInfo culture)
        { 
            // The three display strings depend on the current culture, so they are raised again
            // after the base handling.
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => IssueCode);
            RaisePropertyChanged(() => IssueSeverity);
            RaisePropertyChanged(() => IssuePriority);
        }

        void SearchViewModelSearchResultChosenEvent(object sender, SearchResultChosenEventArgs e)
        {
            // Clearing or cancelling the search can raise the event with no choice, which is
            // ignored.
            if (e.Choice == null || e.Choice.Value == null)
                return;
                
            var medication = e.Choice.Value as DetectedIssueManagementDataContract;
            // Results of any other type are ignored, so nothing is added.
            if (medication == null)
                return;

            // The management type is taken from the chosen reason in both languages. The creator
            // is the responsible pharmacist, and the row is created as new so that it can be
            // removed and is written back.
            var currentIssue = new DisMitigatedIssuesDataModel(new DisManagedIssue
            {
                ManagementType = new CodesetDataContract
                {
                    ReferenceUniqueId = medication.IssueReason.UniqueId,
                    Description = new StringDataContract(medication.IssueReason.Text.English, medication.IssueReason.Text.French)
                },
                Creation = DateTimeContext.Now,
                Provider = new DisHealthProfessionalDataContract
                {
                    HealthProfessionalUniqueId = ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.UniqueId,
                    FirstName = ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.FirstName,
                    LastName = ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.LastName,
                    License = ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.ProfessionalLicense
                }
            }, true) { AllowIssueManagement = !DisplayOnly };

            MitigatedIssues.Add(currentIssue);

            // Clears the search box so the same reason can be picked again without leftover text.
            SearchViewModel.SetSearchStringValue(string.Empty, false, false);
            SyncMitigatedIssues();

        }

        private void SyncMitigatedIssues()
        {
            // Only new rows are written back. Rows loaded from an already mitigated issue (IsNew
            // false) are therefore left out of the contract's list after any sync.
            Issue.MitigatedIssues = MitigatedIssues.Where(i => i.IsNew ).Select(i => i.DisMitigatedIssues).ToArray();
            // Marks this model dirty for the rows property so the surrounding container knows
            // there are unsaved changes.
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => MitigatedIssues));
            RaisePropertyChanged(() => MitigatedIssues);
            RaisePropertyChanged(() => HasBeenMitigated);
            // HasBeenMitigated is computed from the rows, so the flag is derived after the
            // write-back. IsManaged is raised only after this, because it reads the updated flag.
            Issue.IsMitigated = HasBeenMitigated;
            RaisePropertyChanged(() => IsManaged);

            // Tells subscribers that this item changed so they can refresh.
            EventManager.Publish(new DisIssueManagementItemViewModelEvent { RefreshUpdate = true });
        }

        #region Context menu commands
        protected void DoCopyCommand(DisMitigatedIssuesDataModel item)
        {
            if (item == null)
                return;
            // item.Copy already duplicates the row, and the property setter wraps a further copy.
            // The clipboard therefore shares no object with the grid row.
            ClipBoardMitigatedIssue = item.Copy();

            // Publishes the clipboard content so that other subscribers of this event receive the
            // copied row.
            EventManager.Publish(new DisIssueManagementItemViewModelEvent { ClipBoardMitigatedIssue = ClipBoardMitigatedIssue });
        }

        public DisMitigatedIssuesDataModel ClipBoardMitigatedIssue
        {
            get
            {
                // Reports nothing to paste both before any copy and when the stored row wraps no
                // issue.
                if (_clipboardMitigatedIssue == null || _clipboardMitigatedIssue.DisMitigatedIssues == null)
                    return null;
                return _clipboardMitigatedIssue;
            }
            set
            {
                // The new wrapper keeps IsNew but is not given AllowIssueManagement, so that value
                // is not carried into the clipboard.
                _clipboardMitigatedIssue = new DisMitigatedIssuesDataModel(value.DisMitigatedIssues.Copy(), value.IsNew);
            }
        }
        protected void DoPasteCommand()
        {
            if (ClipBoardMitigatedIssue == null)
                return;

            // Each paste adds its own copy of the clipboard, so pasting again adds an independent
            // row and leaves the rows already pasted unchanged.
            var update = ClipBoardMitigatedIssue.Copy();
            // Pasted rows are always new, whatever the source row was, so they are removable and
            // are included in the write-back.
            update.IsNew = true;
            // The copied management type and note are kept, but the time and provider are replaced
            // by the current ones.
            update.DisMitigatedIssues.Creation = DateTimeContext.Now;
            update.DisMitigatedIssues.Provider = new DisHealthProfessionalDataContract
            {
                HealthProfessionalUniqueId = ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.UniqueId,
                FirstName = ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.FirstName,
                LastName = ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.LastName,
                License = ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.ProfessionalLicense
            };
            update.AllowIssueManagement = !DisplayOnly;
            MitigatedIssues.Add(update);
            SyncMitigatedIssues();
        }

        protected bool CanDoDeleteCommand(DisMitigatedIssuesDataModel item)
        {
            // With no row given, the answer depends only on whether the issue is manageable.
            if (item == null)
                return IsManageable;
            // Both conditions must hold; a row loaded from an already mitigated issue is never
            // deletable.
            return (IsManageable) && item.IsNew;
        }

        protected virtual bool CanDoPasteCommand()
        {
            return IsManageable;
        }

        protected void DoDeleteCommand(DisMitigatedIssuesDataModel item)
        {
            if (item == null)
                return;

            MitigatedIssues.Remove(item);
            // Clears the note selection whichever row was removed, so the editor never points at a
            // deleted row.
            CurrentMitigatedIssues = null;
            SyncMitigatedIssues();
        }
        #endregion

        void DoShowNoteCommand(DisMitigatedIssuesDataModel item)
        {
            // Selects the row whose note the editor shows. The selection is raised by hand because
            // CurrentMitigatedIssues has a plain auto-property setter.
            CurrentMitigatedIssues = item;
            IsShowEditor = true;

            RaisePropertyChanged(() => CurrentMitigatedIssues);
        }

        void DoCloseNoteCommand()
        {
            IsShowEditor = false;
        }
        
        public static string GetMedicationText(DisMedication medication)
        {
            if (medication == null)
                return string.Empty;
            // For example, a name of "X" and a code of "1" give "X (1)". A null medication gives
            // an empty string.
            return string.Format("{0} ({1})", medication.Name, medication.Code);
        }

         public static string GetFacilityText(DisServiceLocation facility)
        {
            if (facility == null)
                return string.Empty;
            // With an address this gives "Name - Address"; with a null or empty address it gives
            // only the name.
            return string.IsNullOrEmpty(facility.Address) ? facility.Name : string.Format("{0} - {1}", facility.Name, facility.Address);
        }
    }
}
