/*
 * View model for one prescription service row in a prescription tree: it wraps its own copy of a
 * prescription service summary and exposes display values, indicators and tooltips from it. The
 * summary arrives through SetPrescriptionSummaryData or the PrescriptionServiceSummary setter, and
 * nearly every property reads or writes that stored copy. Selection, checking and mouse-over
 * actions become events raised to the surrounding tree or published on the event manager, and some
 * carry callbacks that later switch a tooltip on. Therapeutic compliance items are set separately
 * and post-processed before they are shown. Row dates are stored in UTC and exposed in local time.
 */
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModel.Resources;
using Pharmacy.Presentation.Views;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Text;
using Infrastructure.Common.Helpers;
using Global = Pharmacy.Presentation.Resources.Global;
using ServiceTreeItemViewModelResources = Pharmacy.Presentation.ViewModel.Resources.ServiceTreeItemViewModel;
using WorkflowType = Infrastructure.DataContract.Workflow.WorkflowType;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Tree row for a single prescription service. Derived rows can override the second-level
    /// grouping, the service-date visibility, the HOA grid builder and the compliance-data reset.
    /// </summary>
    public class ServiceTreeItemViewModel : TreeItemViewModel
    {
        #region Fields

        /// <summary>
        /// Reference-data lookup used by RxStatusNoteAbrv to turn a status detail value into a
        /// discontinuation reason code.
        /// </summary>
        protected readonly ICdmDataHandler CDMDataHandler;

        /// <summary>
        /// Each Lazy field holds a tooltip or status view model that is created only when its Value
        /// is first read, so rows that are never hovered do not build one.
        /// </summary>
        private readonly Lazy<IRxTherapeuticComplianceViewModel> _rxTherapeuticComplianceViewModelLazy;
        private readonly Lazy<ICarePlanNoteLinksViewModel> _carePlanNoteLinksViewModelLazy;
        private readonly Lazy<PreAuthorizedRefillTooltipViewModel> _preAuthorizedRefillTooltipViewModelLazy;
        private readonly Lazy<IPrescriptionStatusChangeViewModel> _prescriptionStatusChangeViewModelLazy;
        /// <summary>
        /// Backing summary that almost every property reads and writes. Most getters dereference it
        /// without a null check, so a summary must be set before those getters are read.
        /// PrescriptionUniqueId, PrescriptionServiceUniqueId and the compliance-pack getters do
        /// handle null.
        /// </summary>
        protected PrescriptionServiceSummaryDataContract InternalPrescriptionServiceSummary;

        /// <summary>
        /// _canSetAsDeferred is only exposed through CanSetAsDeferred, which also requires Editing
        /// to be true.
        /// </summary>
        private bool _collapsed, _editing, _canSetAsDeferred;
        /// <summary>
        /// Cached tooltip view, resolved from the container on first hover and reused afterwards.
        /// Only its DataContext is reset on each use.
        /// </summary>
        private CarePlanNoteLinksView _carePlanNoteLinksView;

        private bool _isStoppedReasonEnabled;

        private bool _isHoaTooltipEnabled;

        private bool _isRxTherapeuticComplianceIconVisible;

        private bool _isRxTherapeuticComplianceTooltipEnabled;
        private RxTherapeuticComplianceView _rxTherapeuticComplianceView;

        private bool _isPreAuthorizedRefillTooltipEnabled;
        private PreAuthorizedRefillTooltipView _preAuthorizedRefillTooltipView;

        /// <summary>
        /// Fallback checkbox visibility, used by IsRxCheckBoxVisible when the active workflow rules
        /// do not decide. It is overwritten by SetPrescriptionSummaryData and by group batch
        /// workflow events.
        /// </summary>
        private bool _isRxCheckBoxVisible = true;

        /// <summary>
        /// Set from SetPrescriptionSummaryData. When true, IsRxCheckBoxVisible can no longer return
        /// true through its first workflow test.
        /// </summary>
        private bool _isSummaryContextLinkedPharmacies;

        private RxSummaryWorkOrderStatus _workOrderStatus;

        private bool _isVisible = true;

        /// <summary>
        /// Null until IsNotCoveredAmountSummaryDisplayVisible first reads the configuration, which
        /// means the setting is read at most once per row instance.
        /// </summary>
        private bool? _isNotCoveredAmountSummaryDisplayVisible;

        #endregion

        #region TreeItemViewModel

        public IRxTherapeuticComplianceViewModel RxTherapeuticComplianceViewModel => _rxTherapeuticComplianceViewModelLazy.Value;
        public ICarePlanNoteLinksViewModel CarePlanNoteLinksViewModel =>
            _carePlanNoteLinksViewModelLazy.Value;

        public PreAuthorizedRefillTooltipViewModel PreAuthorizedRefillTooltipViewModel => _preAuthorizedRefillTooltipViewModelLazy.Value;

        /// <summary>
        /// Every command is created and every lazy factory is registered here, so command bindings
        /// exist before the view attaches. Event subscriptions are made only when the base class
        /// supplies an EventManager. Without one, this row never reacts to group batch or service
        /// tree change events.
        /// </summary>
        public ServiceTreeItemViewModel(string viewModelName, ICdmDataHandler cdmDataHandler)
            : base(viewModelName)
        {
            CDMDataHandler = cdmDataHandler;
            ShowNotesCommand = new DelegateCommand(OnShowNotesCommand);
            LaunchPrescriptionFilesPreviewCommand = new DelegateCommand(OnLaunchPrescriptionFilesPreviewCommand);
            MouseEnterCommand = new DelegateCommand(OnMouseEnter);
            MouseLeaveCommand = new DelegateCommand(OnMouseLeave);
            MouseEnterHoaCommand = new DelegateCommand(OnMouseEnterHoa);
            MouseLeaveHoaCommand = new DelegateCommand(OnMouseLeaveHoa);
            MouseEnterRxTherapeuticComplianceCommand = new DelegateCommand<object>(OnMouseEnterRxTherapeuticCompliance);
            MouseLeaveRxTherapeuticComplianceCommand = new DelegateCommand(OnMouseLeaveRxTherapeuticCompliance);
            MouseEnterPreAuthorizedRefillTooltipCommand = new DelegateCommand<object>(OnMouseEnterPreAuthorizedRefillTooltip);
            MouseLeavePreAuthorizedRefillTooltipCommand = new DelegateCommand(OnMouseLeavePreAuthorizedRefillTooltip);
            MouseEnterCarePlanNoteLinksCommand = new DelegateCommand<object>(OnMouseEnterCarePlanNoteLinks);
            ViewLinkedCommand = new DelegateCommand<PrescriptionLinkedProfessionalServiceDataContract>(OnViewLinkedCommand);

            _prescriptionStatusChangeViewModelLazy = GetViewModelFactory<IPrescriptionStatusChangeViewModel>(true);
            _rxTherapeuticComplianceViewModelLazy =
                GetViewModelFactory<IRxTherapeuticComplianceViewModel>(true);

            _preAuthorizedRefillTooltipViewModelLazy = GetViewModelFactory<PreAuthorizedRefillTooltipViewModel>(true);
            _carePlanNoteLinksViewModelLazy =
                GetViewModelFactory<ICarePlanNoteLinksViewModel>(true);

            if (EventManager != null)
                SubscribeServiceTreeItemEvents();
        }

        /// <summary>
        /// Looks up text in this row's own resource set, using the culture given by GetCultureInfo.
        /// ResourceManager.GetString returns null for a missing name, so callers that concatenate
        /// the result get no error.
        /// </summary>
        protected override string ReadResource(string resourceName)
        {
            return ServiceTreeItemViewModelResources.ResourceManager.GetString(resourceName, GetCultureInfo());
        }

        /// <summary>
        /// Registers two handlers. One recomputes checkbox visibility when a group batch workflow
        /// changes state; the other marks this service's content and container as validated when a
        /// change event names its unique id.
        /// </summary>
        protected void SubscribeServiceTreeItemEvents()
        {
            EventManager.Subscribe<GroupBatchWorkflowStateChangedEvent>(OnGroupBatchWorkflowStateChanged);
            EventManager.Subscribe<ServiceTreeItemChangesEvent>(OnMasterWorkflowPatientTaskItemsRxSummaryOrdersChangesEvent);
        }

        public IPrescriptionStatusChangeViewModel PrescriptionStatusChangeViewModel =>
            _prescriptionStatusChangeViewModelLazy.Value;

        public DelegateCommand<bool?> ExpandItemCommand { get; protected set; }

        /// <summary>
        /// Selecting a row loads its own summary through SetSelectedItem, which does nothing if the
        /// row is not actually selected.
        /// </summary>
        protected override void OnSelectionChange()
        {
            SetSelectedItem(this);
        }

        public bool UpdatePrescriptionService { get; set; }

        /// <summary>
        /// Sends the summary of the given row, not of this one, so the caller decides which row's
        /// data is loaded. The IsSelected guard stops deselection from triggering a load.
        /// </summary>
        private void SetSelectedItem(ServiceTreeItemViewModel value)
        {
            if (!IsSelected) return;
            LoadServiceCallBack(value.GetSelectedItem());
        }

        public PrescriptionServiceSummaryDataContract GetSelectedItem()
        {
            return InternalPrescriptionServiceSummary;
        }

        /// <summary>
        /// Starts the prescription-selection metrics timer before raising the SelectedPrescription
        /// event, so the measurement covers whatever the event handlers do.
        /// </summary>
        public void LoadServiceCallBack(PrescriptionServiceSummaryDataContract prescriptionServiceSelected)
        {
            MetricsLogger.StartMetricsLog(MetricsType.PrescriptionSelection);
            var argument = new PrescriptionSelectionArgument(prescriptionServiceSelected);
            Raise(new ServiceTreeItemViewModelEvent.SelectedPrescription(this, argument));
        }

        /// <summary>
        /// When the checkbox is shown, the new checked state goes to the tree as an event and is
        /// published app-wide. A manual check also selects the row, while an automatic check leaves
        /// the selection alone. When the checkbox is hidden, any attempt to check the row is undone
        /// by forcing IsChecked back to false.
        /// </summary>
        protected override void OnChecked(bool automaticSelection)
        {
            if (IsRxCheckBoxVisible)
            {
                Raise(new ServiceTreeItemViewModelEvent.CheckedPrescription(this, IsChecked == true));
                EventManager.Publish(new PrescriptionServiceCheckedChangedEvent());
                // A null IsChecked, the indeterminate state, never selects the row.
                if (IsChecked != null && (IsChecked.Value && !automaticSelection))
                    IsSelected = true;
            }
            else
            {
                IsChecked = false;
            }
        }

        public PrescriptionServiceSummaryDataContract PrescriptionServiceSummary
        {
            get { return InternalPrescriptionServiceSummary; }
            set
            {
                SetPrescriptionServiceSummary(value, false);
            }
        }

        /// <summary>
        /// Keeps the result of Clone instead of the caller's reference. After the cast back to the
        /// full summary type, the new summary replaces the old one and every binding is refreshed
        /// with the empty property name. Unless skipClearTherapeuticComplianceData is true,
        /// compliance items from a previous summary are cleared first. The flag passed on tells
        /// ClearTherapeuticComplianceData whether this is the first summary the row has received.
        /// </summary>
        public void SetPrescriptionServiceSummary(PrescriptionServiceSummaryDataContract prescriptionServiceSummary, bool skipClearTherapeuticComplianceData)
        {
            {
                var oldIsNull = InternalPrescriptionServiceSummary == null;
                InternalPrescriptionServiceSummary = (PrescriptionServiceSummaryDataContract)((PrescriptionServiceBasicSummaryDataContract)prescriptionServiceSummary).Clone();

                if (skipClearTherapeuticComplianceData == false)
                    ClearTherapeuticComplianceData(oldIsNull);
            }

            // An empty property name tells WPF bindings that all properties changed, which covers
            // every derived value at once.
            RaisePropertyChanged(string.Empty);
        }


        /// <summary>
        /// Merges a later, fuller summary into the stored one without replacing it. Only claim,
        /// coverage, RAMQ date, remaining days, renewable state and signature-validation fields are
        /// copied, so other edits made on the stored copy survive. Nothing happens when either
        /// summary is null. The notifications that follow cover the properties derived from the
        /// copied fields.
        /// </summary>
        public void CompletePrescriptionServiceSummary(PrescriptionServiceSummaryDataContract prescriptionServiceSummary)
        {
            if (InternalPrescriptionServiceSummary == null || prescriptionServiceSummary == null)
                return;

            InternalPrescriptionServiceSummary.AllClaimRefused = prescriptionServiceSummary.AllClaimRefused;
            InternalPrescriptionServiceSummary.IsNotCoveredAmount = prescriptionServiceSummary.IsNotCoveredAmount;
            InternalPrescriptionServiceSummary.RamqNextDispenseDate = prescriptionServiceSummary.RamqNextDispenseDate;
            InternalPrescriptionServiceSummary.RemainingDays = prescriptionServiceSummary.RemainingDays;
            InternalPrescriptionServiceSummary.RemainingDaysBasedOnNextRefillDate = prescriptionServiceSummary.RemainingDaysBasedOnNextRefillDate;
            InternalPrescriptionServiceSummary.RenewableState = prescriptionServiceSummary.RenewableState;
            InternalPrescriptionServiceSummary.IsRxEntryValidated = prescriptionServiceSummary.IsRxEntryValidated;
            InternalPrescriptionServiceSummary.IsContentContainerValidated = prescriptionServiceSummary.IsContentContainerValidated;
            RaisePropertyChanged(()=>IsAllClaimRefused);
            RaisePropertyChanged(()=>IsNotCoveredAmount);
            RaisePropertyChanged(()=>IsAllClaimRefusedOrIsNotCoveredAmount);
            RaisePropertyChanged(() => RamqNextDispenseDate);
            RaisePropertyChanged(() => RemainingDays);
            RaisePropertyChanged(() => RenewableState);
            RaisePropertyChanged(() => IsRamqNextDispenseDateTooltipEnabled);
            RaisePropertyChanged(()=>IsSignatureIndicatorNotValidatedVisible);
            RaisePropertyChanged(()=>IsSignatureIndicatorModifiedVisible);
            RaisePropertyChanged(()=>SignatureIndicatorNotValidatedTooltip);
            RaisePropertyChanged(()=>HasPrescriptionFilesAssociation);
            RaisePropertyChanged(()=>IsRenewableStateTooltipEnabled);
            RaisePropertyChanged(()=>RenewableStateToolTip);
        }

        public bool Collapsed
        {
            get { return _collapsed; }
            set
            {
                _collapsed = value;
                RaisePropertyChanged(() => Collapsed);
            }
        }

        public Guid UniqueId { get; set; }

        /// <summary>
        /// Returns Guid.Empty instead of throwing when no summary has been set yet.
        /// </summary>
        public Guid PrescriptionUniqueId => InternalPrescriptionServiceSummary?.PrescriptionUniqueId ?? Guid.Empty;

        public Guid PrescriptionIdentifier => InternalPrescriptionServiceSummary.PrescriptionIdentifier;

        public long RxNumber
        {
            get => InternalPrescriptionServiceSummary.RxNumber;
            set
            {
                InternalPrescriptionServiceSummary.RxNumber = value;
                RaisePropertyChanged(() => RxNumber);
            }
        }

        /// <summary>
        /// Pads the number to eight digits through To8DigitsString. Derived rows may format it
        /// differently.
        /// </summary>
        public virtual string RxNumberPadded => InternalPrescriptionServiceSummary.RxNumber.To8DigitsString();

        /// <summary>
        /// PadLeft never truncates, so "123" becomes "00000123" and a nine-character value is
        /// returned unchanged.
        /// </summary>
        public string PreviousRxDisNumberPadded => InternalPrescriptionServiceSummary.PreviousRxDisNumber == null ? string.Empty : PreviousRxDisNumber.PadLeft(8, '0');

        /// <summary>
        /// Formats with an eight-digit zero mask, so 42 becomes "00000042".
        /// </summary>
        public string TxNumberPadded => this.InternalPrescriptionServiceSummary.TxNumber == null ? string.Empty : this.TxNumber.ToString("00000000");

        public long TxNumber
        {
            get => InternalPrescriptionServiceSummary.TxNumber;
            set
            {
                InternalPrescriptionServiceSummary.TxNumber = value;
                RaisePropertyChanged(() => TxNumber);
            }
        }

        public RxNumber OriginalRxNumber
        {
            get => InternalPrescriptionServiceSummary.OriginalRxNumber;
            set
            {
                InternalPrescriptionServiceSummary.OriginalRxNumber = value;
                RaisePropertyChanged(() => OriginalRxNumber);
            }
        }

        public bool HasPrescriptionFilesAssociation
        {
            get { return InternalPrescriptionServiceSummary.HasPrescriptionFilesAssociation; }
            set
            {
                InternalPrescriptionServiceSummary.HasPrescriptionFilesAssociation = value;
                RaisePropertyChanged(() => HasPrescriptionFilesAssociation);
                
            }
        }

        /// <summary>
        /// Builds one line for each missing signature and joins the lines with newlines. Each line
        /// says either that the signature was never given or that it was removed because the
        /// service was modified, based on the RemovedSignaturesDueToModification flags. For
        /// example, an Rx entry that is not validated, with the RxEntryValidation flag set, plus a
        /// validated content and container gives a single "modified since" line. Returns null when
        /// both signatures are present, so no tooltip is shown.
        /// </summary>
        public string SignatureIndicatorNotValidatedTooltip
        {
            get
            {
                var result = new List<string>();

                if (IsSignatureIndicatorRxEntryNotValidatedVisible)
                {
                    if (InternalPrescriptionServiceSummary.RemovedSignaturesDueToModification
                        .HasFlag(RemovedSignaturesDueToModification.RxEntryValidation))
                    {
                        result.Add(ServiceTreeItemViewModelResources.SignatureIndicatorModifiedSinceRxEntryValidationSignature_ToolTip);
                    }
                    else
                    {
                        result.Add(ServiceTreeItemViewModelResources.SignatureIndicatorRxEntryNotValidated_ToolTip);
                    }
                }

                if (IsSignatureIndicatorContentContainerNotValidatedVisible)
                {
                    if (InternalPrescriptionServiceSummary.RemovedSignaturesDueToModification
                        .HasFlag(RemovedSignaturesDueToModification.ContentContainerValidation))
                    {
                        result.Add(ServiceTreeItemViewModelResources.SignatureIndicatorModifiedSinceContentContainerValidationSignature_ToolTip);
                    }
                    else
                    {
                        result.Add(ServiceTreeItemViewModelResources.SignatureIndicatorContentContainerNotValidated_ToolTip);
                    }
                }

                if (!result.Any())
                    return null;

                return string.Join(Environment.NewLine, result);
            }
        }

        /// <summary>
        /// The Rx entry of this service has no validation signature.
        /// </summary>
        public bool IsSignatureIndicatorRxEntryNotValidatedVisible => !IsRxEntryValidated;

        /// <summary>
        /// The content and container of this service have no validation signature.
        /// </summary>
        public bool IsSignatureIndicatorContentContainerNotValidatedVisible => !IsContentContainerValidated;

        /// <summary>
        /// True when at least one signature is missing for a reason other than modification. For
        /// example, Rx entry not validated without its flag, plus content not validated with its
        /// flag, gives true here.
        /// </summary>
        public bool IsSignatureIndicatorNotValidatedVisible
        {
            get
            {
                return
                    (IsSignatureIndicatorRxEntryNotValidatedVisible && !InternalPrescriptionServiceSummary.RemovedSignaturesDueToModification
                        .HasFlag(RemovedSignaturesDueToModification.RxEntryValidation)) ||

                    (IsSignatureIndicatorContentContainerNotValidatedVisible && !InternalPrescriptionServiceSummary.RemovedSignaturesDueToModification
                        .HasFlag(RemovedSignaturesDueToModification.ContentContainerValidation));
            }
        }

        /// <summary>
        /// True only when the plain not-validated indicator is off and at least one missing
        /// signature was removed due to modification. The two indicators are therefore never shown
        /// together, even though the tooltip may list both kinds of line.
        /// </summary>
        public bool IsSignatureIndicatorModifiedVisible
        {
            get
            {
                return
                    !IsSignatureIndicatorNotValidatedVisible &&
                    ((IsSignatureIndicatorRxEntryNotValidatedVisible && InternalPrescriptionServiceSummary.RemovedSignaturesDueToModification
                        .HasFlag(RemovedSignaturesDueToModification.RxEntryValidation)) ||

                    (IsSignatureIndicatorContentContainerNotValidatedVisible && InternalPrescriptionServiceSummary.RemovedSignaturesDueToModification
                        .HasFlag(RemovedSignaturesDueToModification.ContentContainerValidation)));
            }
        }

        /// <summary>
        /// True for the first service (index 1) when an original transaction number exists and
        /// differs from the current one.
        /// </summary>
        bool IsRefilledFromDeferred => InternalPrescriptionServiceSummary.ServiceIndex == 1 &&
                                       InternalPrescriptionServiceSummary.OriginalTxNumber != null &&
                                       InternalPrescriptionServiceSummary.TxNumber.Value !=
                                       InternalPrescriptionServiceSummary.OriginalTxNumber.Value;

        public bool IsRxEntryValidated
        {
            get => InternalPrescriptionServiceSummary.IsRxEntryValidated;
            set => InternalPrescriptionServiceSummary.IsRxEntryValidated = value;
        }

        public bool IsContentContainerValidated
        {
            get => InternalPrescriptionServiceSummary.IsContentContainerValidated;
            set => InternalPrescriptionServiceSummary.IsContentContainerValidated = value;
        }

        public bool IsSelectedRxNumber => InternalPrescriptionServiceSummary.IsSelectedRxNumber;

        /// <summary>
        /// Changing the attribute also changes the Other-medication flag and the second-level
        /// group, so both are re-raised.
        /// </summary>
        public PrescriptionAttribute PrescriptionAttribute
        {
            get => InternalPrescriptionServiceSummary.Attribute;
            set
            {
                InternalPrescriptionServiceSummary.Attribute = value;
                RaisePropertyChanged(() => PrescriptionAttribute);
                RaisePropertyChanged(() => OtherMedicationVisibility);
                RaisePropertyChanged(() => PrescriptionSecondLevelGroup);
            }
        }

        public bool OtherMedicationVisibility
        {
            get
            {
                return PrescriptionAttribute == PrescriptionAttribute.Other;
            }
        }

        public bool NotOtherMedicationVisibility
        {
            get { return !OtherMedicationVisibility; }
        }
        
        public string PrescriberName
        {
            get
            {
                return $"{PrescriptionServiceSummary.PrescriberFirstName} {PrescriptionServiceSummary.PrescriberLastName}";
            }
        }

        public string PrescriberNameLicense
        {
            get
            {
                // The license is shown only for DIS summaries with a non-blank license, as "First
                // Last (License)". Every other case falls back to the plain first and last name.
                if (!(PrescriptionServiceSummary is DisPrescriptionServiceSummaryDataContract disPrescriptionServiceSummary) ||
                    string.IsNullOrWhiteSpace(disPrescriptionServiceSummary.Prescriber.ProfessionalLicense))
                {
                    return PrescriberName;
                }

                return $"{disPrescriptionServiceSummary.PrescriberFirstName} {disPrescriptionServiceSummary.PrescriberLastName} ({disPrescriptionServiceSummary.Prescriber.ProfessionalLicense})";
            }
        }

        public string MedicationName
        {
            get
            {
                // Uses the current-language text of the form description when one exists, and
                // otherwise the raw form value.
                return
                    PrescriptionFormatter.GetStringFormattedProduct(InternalPrescriptionServiceSummary.MedicationName,
                                                                    InternalPrescriptionServiceSummary.MedicationStrength,
                                                                    InternalPrescriptionServiceSummary.MedicationFormDescription != null
                                                                        ? InternalPrescriptionServiceSummary.MedicationFormDescription.Current
                                                                        : InternalPrescriptionServiceSummary.MedicationForm);
            }
        }

        public string QtyIssued
        {
            get
            {
                // Writes the issued quantity with at most two decimals and never in scientific
                // notation. Returns null when no quantity exists.
                return InternalPrescriptionServiceSummary.QtyIssued.HasValue
                               ? FloatingPointHelper.ToStringNoScientificNotationWithPrecision(InternalPrescriptionServiceSummary.QtyIssued.Value, 2)
                               : null;
            }
        }
        /// <summary>
        /// The DIS section is hidden whenever the active province is Quebec. Elsewhere it needs at
        /// least one DIS number, Rx or Tx.
        /// </summary>
        public bool DisPrescriptionSectionVisibility => ViewModelFactory.ApplicationContext.ActiveProvince != EnumCanadaProvince.Quebec &&
                                                        (!string.IsNullOrEmpty(InternalPrescriptionServiceSummary.RxDisNumber) ||
                                                         !string.IsNullOrEmpty(InternalPrescriptionServiceSummary.TxDisNumber));

        public string RxDisNumber
        {
            get
            {
                // Falls back to the Tx DIS number when there is no Rx DIS number, or when the
                // prescription is marked Other.
                if (string.IsNullOrEmpty(this.InternalPrescriptionServiceSummary.RxDisNumber) || this.InternalPrescriptionServiceSummary.Attribute == PrescriptionAttribute.Other)
                    return this.InternalPrescriptionServiceSummary.TxDisNumber;
                return this.InternalPrescriptionServiceSummary.RxDisNumber;
            }
        }
        
        public string RxDisNumberPadded => string.IsNullOrEmpty(RxDisNumber) ? string.Empty : RxDisNumber.PadLeft(8, '0');

        public string DisDispenseState => EnumHelper<DisPrescriptionActionStatus>.GetLocalizedText(InternalPrescriptionServiceSummary.DisStatusCode);

        public bool IsDisElectronicPrescription => InternalPrescriptionServiceSummary.PrescriptionSource == PrescriptionSource.DisElectronicPrescription;

        /// <summary>
        /// Stores the new DIS status. When it becomes Dispensed, RemainingQty is re-raised as well,
        /// because that getter returns null for dispensed prescriptions.
        /// </summary>
        public void UpdateDisDispenseState(DisPrescriptionActionStatus disStatus)
        {
            InternalPrescriptionServiceSummary.DisStatusCode = disStatus;
            if (disStatus == DisPrescriptionActionStatus.Dispensed)
            {
                RaisePropertyChanged(() => RemainingQty);
            }

            RaisePropertyChanged(() => DisDispenseState);
        }

        /// <summary>
        /// Stored in UTC and exposed in local time; the setter converts back. Null stays null in
        /// both directions.
        /// </summary>
        public DateTime? StopDate
        {
            get => InternalPrescriptionServiceSummary.StopDate?.ToLocalTime();
            set
            {
                InternalPrescriptionServiceSummary.StopDate = value?.ToUniversalTime();
                RaisePropertyChanged(() => StopDate);
                RaisePropertyChanged(() => PrescriptionSecondLevelGroup);
            }
        }

        public DateTime? RxExpiryDate => InternalPrescriptionServiceSummary.RxExpiryDate?.ToLocalTime();

        /// <summary>
        /// Shown only when an expiry date exists and is on an earlier calendar day than the stop
        /// date, or when there is no stop date. An expiry on the same day as the stop date is
        /// hidden. The comparison uses the stored UTC dates.
        /// </summary>
        public bool IsRxExpiryDateVisible => InternalPrescriptionServiceSummary.RxExpiryDate.HasValue
                                             && (!InternalPrescriptionServiceSummary.StopDate.HasValue
                                                || InternalPrescriptionServiceSummary.RxExpiryDate.Value.Date <
                                                InternalPrescriptionServiceSummary.StopDate.Value.Date);

        public DateTime? PickupDate
        {
            // When the summary has no pickup date, a DIS summary supplies its first-dispense
            // pickup date instead.
            get => InternalPrescriptionServiceSummary.PickupDate?.ToLocalTime() ??
                   (PrescriptionServiceSummary as DisPrescriptionServiceSummaryDataContract)?.FirstDispensePickupDate?.ToLocalTime();

            set
            {
                InternalPrescriptionServiceSummary.PickupDate = value?.ToUniversalTime();
                RaisePropertyChanged(() => PickupDate);
            }
        }

        /// <summary>
        /// False only when DIS is activated and the summary is a DIS summary. This value drives the
        /// default IsServiceDateVisible.
        /// </summary>
        public bool IsNotDisRx
        {
            get
            {
                return !(ViewModelFactory.ApplicationContext.IsDisActivated()
                    && PrescriptionServiceSummary is DisPrescriptionServiceSummaryDataContract);
            }
        }

        public string PharmacyLocation
        {
            get
            {
                if (PrescriptionServiceSummary is DisPrescriptionServiceSummaryDataContract && ((DisPrescriptionServiceSummaryDataContract)PrescriptionServiceSummary).DesignatedPharmacyLocation != null)
                    return ((DisPrescriptionServiceSummaryDataContract)PrescriptionServiceSummary).DesignatedPharmacyLocation.Name;
                return null;
            }
        }

        public DateTime WrittenDate
        {
            get => InternalPrescriptionServiceSummary.WrittenDate.ToLocalTime();
            set
            {
                InternalPrescriptionServiceSummary.WrittenDate = value.ToUniversalTime();
                RaisePropertyChanged(() => WrittenDate);
            }
        }

        /// <summary>
        /// Null once the DIS status is Dispensed. Otherwise the stored quantity is written without
        /// scientific notation. With no stored quantity, the text is "not indicated" if the refills
        /// are also not indicated, and "0" otherwise.
        /// </summary>
        public string RemainingQty
        {
            get
            {
                if (InternalPrescriptionServiceSummary.DisStatusCode == DisPrescriptionActionStatus.Dispensed) return null;
                var defaultResult = (RemainingRefills == Global.NotIndicated) ? Global.NotIndicated : "0";
                return InternalPrescriptionServiceSummary.RemainingQty.HasValue ? InternalPrescriptionServiceSummary.RemainingQty.Value.ToStringNoScientificNotation() : defaultResult;
            }
        }

        public string Sig
        {
            get
            {
                // For an active patient of type Member, a fixed marker string is removed from the
                // decoded sig before display. Any other patient, or an empty sig, gets the stored
                // text unchanged.
                if (ViewModelFactory.ApplicationContext.ActivePatient != null
                    && ViewModelFactory.ApplicationContext.ActivePatient.Type == PersonType.Member
                    && !string.IsNullOrEmpty(InternalPrescriptionServiceSummary.SigDecoded))
                    return InternalPrescriptionServiceSummary.SigDecoded.Replace("AAu8z1x2c6R4tAA", string.Empty);

                return InternalPrescriptionServiceSummary.SigDecoded;
            }
            set
            {
                InternalPrescriptionServiceSummary.SigDecoded = value;
                RaisePropertyChanged(() => Sig);
            }
        }

        /// <summary>
        /// Reads the RxDisplaySummary configuration flags on every call and tests for the
        /// SigSummaryView bit.
        /// </summary>
        public bool IsSigVisible
        {
            get
            {
                var rxDisplaySummary = ViewModelFactory.ApplicationContext.GetConfiguration<RxDisplaySummary>(ConfigurationProperty.RxDisplaySummary);
                return rxDisplaySummary.HasFlag(RxDisplaySummary.SigSummaryView);
            }
        }

        /// <summary>
        /// Hidden (null) for complete transfers, deferred services and non-medication items. If
        /// service codes are also shown, the price code is prefixed with " - ", and otherwise with
        /// three spaces. For example, codes O and N with price code A give " - A". With no price
        /// code the result is empty.
        /// </summary>
        public string PriceCode
        {
            get
            {
                if (TransferType == TransferType.Complete || Deferred || PrescriptionAttribute == PrescriptionAttribute.NonMedication) return null;

                var separator = (FilteredServiceCodes.Length > 0) && (!string.IsNullOrEmpty(InternalPrescriptionServiceSummary.PriceCode))
                                    ? " - "
                                    : !string.IsNullOrEmpty(InternalPrescriptionServiceSummary.PriceCode)
                                        ? "   "
                                        : string.Empty;

                return !string.IsNullOrEmpty(InternalPrescriptionServiceSummary.PriceCode) ? separator + InternalPrescriptionServiceSummary.PriceCode : string.Empty;
            }
        }

        string[] SpecialConsiderations
        {
            get
            {
                return new[]
                {
                    InternalPrescriptionServiceSummary.SpecialConsideration1,
                    InternalPrescriptionServiceSummary.SpecialConsideration2,
                    InternalPrescriptionServiceSummary.SpecialConsideration3
                };
            }
        }

        /// <summary>
        /// Empty when there is no price code, so service codes only appear alongside a price code.
        /// Otherwise the three special considerations are kept, in order, if they match the fixed
        /// visible list ignoring case. Matches keep their original casing.
        /// </summary>
        string[] FilteredServiceCodes
        {
            get
            {
                if (string.IsNullOrEmpty(InternalPrescriptionServiceSummary.PriceCode))
                {
                    return new string[0];
                }
                var allVisibleServiceCodes = new[] { "O", "N", "P", "G", "6", "VA", "IU" };
                return SpecialConsiderations.Where(s => !string.IsNullOrEmpty(s) && allVisibleServiceCodes.Contains(s, StringComparer.InvariantCultureIgnoreCase)).ToArray();
            }
        }

        /// <summary>
        /// Joins the filtered codes with commas and prefixes three spaces when anything is shown.
        /// For example, O and N give "   O,N". A price code with no codes gives three spaces alone,
        /// and neither gives an empty string. The same three exclusions as PriceCode return null.
        /// </summary>
        public string ServiceCodes
        {
            get
            {
                if (TransferType == TransferType.Complete || Deferred || PrescriptionAttribute == PrescriptionAttribute.NonMedication) return null;

                var serviceCodes = string.Join(",", FilteredServiceCodes);

                var atLeastOneServiceCodeToDisplay = (!string.IsNullOrEmpty(serviceCodes)) || (!string.IsNullOrEmpty(InternalPrescriptionServiceSummary.PriceCode));

                var separator = atLeastOneServiceCodeToDisplay ? "   " : string.Empty;

                return !string.IsNullOrEmpty(serviceCodes) ? separator + serviceCodes : separator;
            }
        }

        /// <summary>
        /// After the base class switches culture, the properties whose text depends on localized
        /// resources or enum descriptions are re-raised.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => MedicationName);
            RaisePropertyChanged(() => PrescriptionAttribute);
            RaisePropertyChanged(() => ServiceDateText);
            RaisePropertyChanged(() => DisDispenseState);
        }

        /// <summary>
        /// Raises a refresh of every binding, both through the base implementation and through this
        /// class's overload, with the empty property name.
        /// </summary>
        public void RaisePropertyChanged()
        {
            base.RaisePropertyChanged(string.Empty);
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// The status feeds the second-level group, so both are raised.
        /// </summary>
        public RxStatus RxStatus
        {
            get => InternalPrescriptionServiceSummary.RxStatus;
            set
            {
                InternalPrescriptionServiceSummary.RxStatus = value;
                RaisePropertyChanged(() => RxStatus);
                RaisePropertyChanged(() => PrescriptionSecondLevelGroup);
            }
        }

        public RxLegalStatus RxLegalStatus
        {
            get { return InternalPrescriptionServiceSummary.RxLegalStatus; }
            set { InternalPrescriptionServiceSummary.RxLegalStatus = value; }
        }


        /// <summary>
        /// The setter converts to UTC, or clears the value on null. It then re-raises the date
        /// text, the deferred state and the grouping, which all depend on whether a service date
        /// exists.
        /// </summary>
        public DateTime? ServiceDate
        {
            get
            {
                DateTime? result = null;
                if (InternalPrescriptionServiceSummary.ServiceDate != null)
                    result = InternalPrescriptionServiceSummary.ServiceDate.Value.ToLocalTime();

                return result;
            }
            set
            {
                if (value.HasValue)
                {
                    DateTime inputValue = value.Value.ToUniversalTime();
                    InternalPrescriptionServiceSummary.ServiceDate = inputValue;
                }
                else
                {
                    InternalPrescriptionServiceSummary.ServiceDate = null;
                }
                RaisePropertyChanged(() => ServiceDate);
                RaisePropertyChanged(() => ServiceDateText);
                RaisePropertyChanged(() => Deferred);
                RaisePropertyChanged(() => EditingUndeferred);
                RaisePropertyChanged(() => PrescriptionSecondLevelGroup);
            }
        }

        /// <summary>
        /// By default the service date is hidden for DIS prescriptions when DIS is activated.
        /// Derived rows may override this.
        /// </summary>
        protected virtual bool IsServiceDateVisible => IsNotDisRx;

        public string ServiceDateText => GetServiceDateText(false);

        public string ServiceDateText2 => GetServiceDateText(true);

        /// <summary>
        /// Unfilled prescriptions show the "Unfilled" text. The one exception is a DIS summary in
        /// the transferred-from-another-site group with Quebec DIS active, which shows an empty
        /// string. Otherwise a date is shown only when visible, or when bypassSeviceDateVisible
        /// forces it. Deferred rows show the written date with the prescription-date label, and the
        /// others show the service date with the service-date label.
        /// </summary>
        public string GetServiceDateText(bool bypassSeviceDateVisible)
        {
            if (IsUnfilledPrescription)
            {
                if (PrescriptionServiceSummary is DisPrescriptionServiceSummaryDataContract &&
                    IsQuebecDisActivated &&
                    (PrescriptionSecondLevelGroup == PrescriptionSecondLevelGroup.GPrescriptionsTransferredFromAnotherSite))
                {
                    return string.Empty;
                }

                return ReadResource("Unfilled_Text");
            }

            if (bypassSeviceDateVisible || IsServiceDateVisible)
            {
                DateTime? date = PrescriptionSecondLevelGroup == PrescriptionSecondLevelGroup.Deferred ? WrittenDate : ServiceDate;
                // A date equal to DateTime.MinValue gives null instead of a label with an empty
                // date.
                if (date == default(DateTime))
                    return null;

                var dateText = (string)new DateConverter().Convert(date, typeof(string), null, null);

                var serviceDateText = PrescriptionSecondLevelGroup == PrescriptionSecondLevelGroup.Deferred ? ReadResource("RxListPrescriptionDate") : ReadResource("ServiceDate_Text");
                if (string.IsNullOrEmpty(dateText)) return null;
                return (serviceDateText + " " + dateText);
            }

            return null;
        }

        /// <summary>
        /// A service with no service date counts as deferred. Setting Deferred to false stamps the
        /// current UTC time as the service date, and setting it to true clears the date.
        /// </summary>
        public bool Deferred
        {
            get => !InternalPrescriptionServiceSummary.ServiceDate.HasValue;
            set
            {
                InternalPrescriptionServiceSummary.ServiceDate =
                    !value ? DateTime.UtcNow : (DateTime?)null;

                RaisePropertyChanged(() => Deferred);
                RaisePropertyChanged(() => ServiceDate);

                RaisePropertyChanged(() => EditingUndeferred);
            }
        }

        public bool EditingUndeferred => this.Editing && !this.Deferred;

        public bool Editing
        {
            get { return _editing; }
            set
            {
                _editing = value;
                RaisePropertyChanged(() => Editing);
                RaisePropertyChanged(() => EditingUndeferred);
                RaisePropertyChanged(() => CanSetAsDeferred);
            }
        }

        /// <summary>
        /// The stored flag is ANDed with Editing, so it reads false outside edit mode. The Editing
        /// setter re-raises it so it appears again when editing starts.
        /// </summary>
        public bool CanSetAsDeferred
        {
            get { return Editing && _canSetAsDeferred; }
            set
            {
                _canSetAsDeferred = value;
                RaisePropertyChanged(() => EditingUndeferred);
                RaisePropertyChanged(() => CanSetAsDeferred);
            }
        }

        public Guid PrescriptionServiceUniqueId => this.InternalPrescriptionServiceSummary == null ? Guid.Empty : this.InternalPrescriptionServiceSummary.UniqueId;

        public int ServiceIndex => InternalPrescriptionServiceSummary.ServiceIndex;

        /// <summary>
        /// When the UseNextRamqDispenseDate setting is on and a value based on the next refill date
        /// exists, that value is used. Otherwise the plain remaining-days value is returned.
        /// </summary>
        public int? RemainingDays
        {
            get
            {
                if (ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.UseNextRamqDispenseDate) && InternalPrescriptionServiceSummary.RemainingDaysBasedOnNextRefillDate.HasValue)
                    return InternalPrescriptionServiceSummary.RemainingDaysBasedOnNextRefillDate;
                return InternalPrescriptionServiceSummary.RemainingDays;
            }
        }

        public short? DaysSupply => this.InternalPrescriptionServiceSummary.DaysSupply;

        /// <summary>
        /// Maps the remaining refills through WithValue. One branch yields the Global not-indicated
        /// text, two yield an empty string, and a number is written with the invariant culture.
        /// RemainingQty compares against the not-indicated text.
        /// </summary>
        public string RemainingRefills
        {
            get
            {
                return
                    InternalPrescriptionServiceSummary.RemainingRefills.WithValue(
                        () => Global.NotIndicated,
                        () => string.Empty,
                        () => string.Empty,
                        n => n.ToString(CultureInfo.InvariantCulture));
            }
        }

        public bool IsUnfilledPrescription => PrescriptionServiceSummary is DisPrescriptionServiceSummaryDataContract &&
                                              ((DisPrescriptionServiceSummaryDataContract)
                                                  PrescriptionServiceSummary).IsUnfilledPrescription;

        public bool VigilanceIncludeDURIcon => InternalPrescriptionServiceSummary.IsIncludedInDurAnalysis;

        public bool IsDisPreviousNumberVisible => !string.IsNullOrEmpty(InternalPrescriptionServiceSummary.PreviousRxDisNumber) && DisPrescriptionSectionVisibility;

        public string PreviousRxDisNumber => InternalPrescriptionServiceSummary.PreviousRxDisNumber;

        /// <summary>
        /// Paper authority wins. Next, an assigned facility appends the location-assigned text
        /// after " - ". Otherwise only the default authority text is returned.
        /// </summary>
        public string DisAuthority
        {
            get
            {
                if (InternalPrescriptionServiceSummary.RxAuthoritativeSource == RxAuthoritativeSource.Paper)
                {
                    return ReadResource("DisAuthorityPaper");
                }
                if (!string.IsNullOrEmpty(InternalPrescriptionServiceSummary.AssignedFacility))
                {
                    return $"{ReadResource("DisAuthorityDorvafen")} - {ReadResource("LocationAssigned_Text")}";
                }
                return ReadResource("DisAuthorityDorvafen");
            }
        }

        /// <summary>
        /// These three flags split rows by whether a DIS number and a local Rx number exist. When
        /// neither exists, all three are false.
        /// </summary>
        public bool LocalAndDisVisibility => !string.IsNullOrWhiteSpace(RxDisNumber) && RxNumber != 0;

        public bool LocalOnlyVisibility => string.IsNullOrWhiteSpace(RxDisNumber) && RxNumber != 0;

        public bool DisOnlyVisibility => !string.IsNullOrWhiteSpace(RxDisNumber) && RxNumber == 0;

        public bool NotDisOnlyVisibility => !DisOnlyVisibility;

        /// <summary>
        /// A row belongs to the DIS group only when it has a DIS number and no local Rx number.
        /// Every other combination, including neither number, falls into the Local group.
        /// </summary>
        public PrescriptionGroup Group
        {
            get
            {
                if (LocalAndDisVisibility)
                {
                    return PrescriptionGroup.Local;
                }
                if (DisOnlyVisibility)
                {
                    return PrescriptionGroup.DIS;
                }
                if (LocalOnlyVisibility)
                {
                    return PrescriptionGroup.Local;
                }

                return PrescriptionGroup.Local;
            }
        }

        public RenewableState RenewableState => InternalPrescriptionServiceSummary.RenewableState;


        /// <summary>
        /// Checked in order, and the first match wins. DIS group first, then a zero Rx number,
        /// which means professional services. Then renewable or deferred, which means Deferred,
        /// then the attribute values Other, NonMedication and Expiry. Anything else is
        /// Prescriptions. For example, a local renewable prescription marked Other lands in
        /// Deferred, not Others.
        /// </summary>
        public virtual PrescriptionSecondLevelGroup PrescriptionSecondLevelGroup
        {
            get
            {
                if (Group == PrescriptionGroup.DIS)
                    return PrescriptionSecondLevelGroup.DIS;

                if (RxNumber == 0)
                    return PrescriptionSecondLevelGroup.TProfessionalServices;

                if (RenewableState == RenewableState.Renewable || Deferred)
                    return PrescriptionSecondLevelGroup.Deferred;

                if (PrescriptionServiceSummary == null)
                    return PrescriptionSecondLevelGroup.Prescriptions;

                if (PrescriptionAttribute == PrescriptionAttribute.Other)
                    return PrescriptionSecondLevelGroup.Others;

                if (PrescriptionAttribute == PrescriptionAttribute.NonMedication)
                    return PrescriptionSecondLevelGroup.ANonMedications;

                if (PrescriptionAttribute == PrescriptionAttribute.Expiry)
                    return PrescriptionSecondLevelGroup.XExpired;

                return PrescriptionSecondLevelGroup.Prescriptions;
            }
        }

        /// <summary>
        /// Loads new data while the row is marked inactive and loading, after clearing dirty flags,
        /// so property changes raised during the update can be told apart from user edits. The
        /// checkbox and linked-pharmacy flags are stored after the summary setter has already
        /// refreshed all bindings.
        /// </summary>
        public void SetPrescriptionSummaryData(PrescriptionServiceSummaryDataContract prescriptionData, bool isCheckBoxVisible, bool isLinkedPharmacy)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            PrescriptionServiceSummary = prescriptionData;
            UpdatePrescriptionService = true;
            _isRxCheckBoxVisible = isCheckBoxVisible;
            _isSummaryContextLinkedPharmacies = isLinkedPharmacy;
            Active = true;
            Loading = false;
        }

        public bool IsTransferRx => InternalPrescriptionServiceSummary.IsTransfer();

        /// <summary>
        /// Null when the summary is not a transfer summary. The transfer getters rely on the Try
        /// helpers for that case, and the transfer setters ignore it.
        /// </summary>
        public TransferPrescriptionServiceSummaryDataContract ServiceSummaryAsTransfer => InternalPrescriptionServiceSummary as TransferPrescriptionServiceSummaryDataContract;

        /// <summary>
        /// The setter ignores non-transfer rows and unchanged values, so a notification is raised
        /// only on a real change.
        /// </summary>
        public TransferType TransferType
        {
            get => ServiceSummaryAsTransfer.TryGetTransferType();
            set
            {
                var transferable = ServiceSummaryAsTransfer;
                if (transferable == null || value == transferable.TransferType) return;
                transferable.TransferType = value;
                RaisePropertyChanged(() => TransferType);
            }
        }

        public DateTime TransferDate
        {
            // Non-transfer rows, or a transfer with no date, report the current local time instead
            // of failing.
            get => ServiceSummaryAsTransfer.TryGetTransferDate() ?? DateTime.Now;
            set
            {
                var transferable = ServiceSummaryAsTransfer;
                if (transferable == null || value.Equals(transferable.TransferDate))
                    return;

                transferable.TransferDate = value;
                RaisePropertyChanged(() => TransferDate);
                RaisePropertyChanged(() => TransferDateText);
            }
        }

        /// <summary>
        /// Converts the transfer date to local time and formats it with the shared date converter.
        /// The fallback to the current time makes this non-empty for every row.
        /// </summary>
        public string TransferDateText => (string)new DateConverter().Convert(TransferDate.ToLocalTime(), typeof(string), null, null);

        /// <summary>
        /// Non-transfer rows show "0". A completed transfer-out with no refill count shows the
        /// complete-transfer-out text. Otherwise the transferred quantity is shown without
        /// scientific notation, or "0" when there is none.
        /// </summary>
        public string TransferredQty
        {
            get
            {
                var transferable = ServiceSummaryAsTransfer;
                if (transferable == null) return "0";
                if (transferable.CompleteTransferOutDate != null && transferable.NumberOfRefills == null)
                    return ReadResource("CompleteTransferOut");
                return transferable.TransferredQty.HasValue ? transferable.TransferredQty.Value.ToStringNoScientificNotation() : "0";
            }
        }

        public Guid TransferredUniqueId
        {
            get => ServiceSummaryAsTransfer.TryGetTransferUniqueId() ?? Guid.Empty;
            set
            {
                var transferable = ServiceSummaryAsTransfer;
                if (transferable == null || transferable.TransferUniqueId == value) return;
                transferable.TransferUniqueId = value;
                RaisePropertyChanged(() => TransferredUniqueId);
            }
        }

        public Guid? TransferInUniqueId => InternalPrescriptionServiceSummary.TransferInUniqueId;

        /// <summary>
        /// IsTransferIn and IsTransferInAndOut cannot both be true: the first excludes transfer-out
        /// rows and the second requires them.
        /// </summary>
        public bool IsTransferIn => InternalPrescriptionServiceSummary.IsTransferIn() && !InternalPrescriptionServiceSummary.IsTransferOut();

        public bool IsTransferInAndOut => InternalPrescriptionServiceSummary.IsTransferIn() && InternalPrescriptionServiceSummary.IsTransferOut();

        public bool FilterRxListNotAppliedIcon { get => InternalPrescriptionServiceSummary.IsExcludedFromFilter; }

        /// <summary>
        /// Like the other note and calendar flags below, the setter returns early when the value is
        /// unchanged, so bindings are notified only on a real change.
        /// </summary>
        public bool HasPrescriptionNote
        {
            get => InternalPrescriptionServiceSummary.HasPrescriptionNote;

            set
            {
                if (InternalPrescriptionServiceSummary.HasPrescriptionNote == value)
                    return;

                InternalPrescriptionServiceSummary.HasPrescriptionNote = value;

                RaisePropertyChanged(() => HasPrescriptionNote);
            }
        }

        public bool HasDispenseNote
        {
            get => InternalPrescriptionServiceSummary.HasDispenseNote;

            set
            {
                if (InternalPrescriptionServiceSummary.HasDispenseNote == value)
                    return;

                InternalPrescriptionServiceSummary.HasDispenseNote = value;

                RaisePropertyChanged(() => HasDispenseNote);
            }
        }

        public bool HasAlertNote
        {
            get => InternalPrescriptionServiceSummary.HasAlertNote;

            set
            {
                if (InternalPrescriptionServiceSummary.HasAlertNote == value)
                    return;

                InternalPrescriptionServiceSummary.HasAlertNote = value;

                RaisePropertyChanged(() => HasAlertNote);
            }
        }

        /// <summary>
        /// Both indicators exist only on DIS summaries and are false for any other summary type.
        /// </summary>
        public bool NoteIndicator => PrescriptionServiceSummary is DisPrescriptionServiceSummaryDataContract s && s.NoteIndicator;

        public bool IssueIndicator => PrescriptionServiceSummary is DisPrescriptionServiceSummaryDataContract s && s.IssueIndicator;

        public bool HasCarePlanNoteLinks => InternalPrescriptionServiceSummary.PrescriptionEntityLinks.HasFlag(EnumPrescriptionEntityLink.CarePlanNote);

        public DelegateCommand<object> MouseEnterCarePlanNoteLinksCommand { get; private set; }
        private void OnMouseEnterCarePlanNoteLinks(object item)
        {
            OnMouseOverCarePlanNoteLinks(item);
        }

        private CarePlanNoteLinksView GetCarePlanNoteLinksView(ICarePlanNoteLinksViewModel carePlanNoteLinksViewModel)
        {
            var result = _carePlanNoteLinksView ??
                         (_carePlanNoteLinksView = ViewModelFactory.ViewModelContainer.Resolve<CarePlanNoteLinksView>());
            result.DataContext = carePlanNoteLinksViewModel;
            return result;
        }

        /// <summary>
        /// Only a ToolTip argument is handled. With care plan links, the cached links view becomes
        /// the tooltip content and the notes are loaded for this prescription's identifier. Without
        /// links, a plain "no care plan" text is shown instead.
        /// </summary>
        protected void OnMouseOverCarePlanNoteLinks(object item)
        {
            if (item is ToolTip toolTip)
            {
                if (HasCarePlanNoteLinks)
                {
                    toolTip.Content = GetCarePlanNoteLinksView(CarePlanNoteLinksViewModel);
                    CarePlanNoteLinksViewModel.LoadCarePlanNotes(this.PrescriptionIdentifier);
                }
                else
                    toolTip.Content = ServiceTreeItemViewModelResources.NoCarePlanAvailableToolTip;
            }
        }


        public DelegateCommand MouseEnterCommand { get; private set; }
        private void OnMouseEnter()
        {
            OnMouseOver();
        }

        public DelegateCommand MouseLeaveCommand { get; private set; }
        /// <summary>
        /// Leaving the row hides the stopped-reason tooltip. A later hover must fetch the details
        /// again through OnMouseOver.
        /// </summary>
        private void OnMouseLeave()
        {
            this.IsStoppedReasonTooltipEnabled = false;
        }

        public DelegateCommand ShowNotesCommand { get; private set; }
        private void OnShowNotesCommand()
        {
            // Publishes a request to show notes, tagged with the Prescription module. The row adds
            // no identifier of its own.
            EventManager.Publish(new ShowNotesEvent() { ModuleType = ModuleType.Prescription });
        }

        public DelegateCommand LaunchPrescriptionFilesPreviewCommand { get; private set; }
        private void OnLaunchPrescriptionFilesPreviewCommand()
        {
            EventManager.Publish(new ShowPrescriptionFilesPreviewEvent() { RxNumber = RxNumber });
        }

        #region Hoa Properties

        public bool HasHoaCalendar
        {
            get => InternalPrescriptionServiceSummary.HasHoaCalendar;

            set
            {
                if (InternalPrescriptionServiceSummary.HasHoaCalendar == value)
                    return;

                InternalPrescriptionServiceSummary.HasHoaCalendar = value;

                RaisePropertyChanged(() => HasHoaCalendar);
            }
        }

        /// <summary>
        /// The setter re-raises the two derived batch flags, not the status itself, because
        /// bindings read IsInBatchOnce and IsInBatch.
        /// </summary>
        public BatchManagementStatus BatchManagementStatus
        {
            get => InternalPrescriptionServiceSummary.BatchManagementStatus;

            set
            {
                if (InternalPrescriptionServiceSummary.BatchManagementStatus == value)
                    return;

                InternalPrescriptionServiceSummary.BatchManagementStatus = value;

                RaisePropertyChanged(() => IsInBatchOnce);
                RaisePropertyChanged(() => IsInBatch);
            }
        }

        /// <summary>
        /// Stop details are requested only for non-renewable prescriptions. The raised event
        /// carries the summary and a callback, and the tooltip turns on only if that callback later
        /// receives details. Hovering a renewable prescription switches the tooltip off.
        /// </summary>
        protected void OnMouseOver()
        {
            if (RenewableState.Equals(RenewableState.NotRenewable))
            {
                Raise(new ServiceTreeItemViewModelEvent.MouseOverPrescriptionEvent(this, new MouseOverPrescriptionArgument()
                {
                    PrescriptionSummaryDataContract = InternalPrescriptionServiceSummary,
                    StopDetailsCallback = MouseOverPrescriptionStopDetailsCallback
                }));
            }
            else
            {
                IsStoppedReasonTooltipEnabled = false;
            }
        }

        /// <summary>
        /// A null result leaves the tooltip state as it was. A real result fills the read-only
        /// status-change view model before the tooltip is enabled, so the tooltip opens with its
        /// data ready.
        /// </summary>
        private void MouseOverPrescriptionStopDetailsCallback(GetPrescriptionListStopDetailsDataContract getPrescriptionListStopDetailsDataContract)
        {
            if (getPrescriptionListStopDetailsDataContract != null)
            {
                PrescriptionStatusChangeViewModel.ShowReadOnlyPrescriptionStatusChange(getPrescriptionListStopDetailsDataContract);

                IsStoppedReasonTooltipEnabled = true;
            }
        }

        public bool IsStoppedReasonTooltipEnabled
        {
            get => _isStoppedReasonEnabled;
            set
            {
                if (_isStoppedReasonEnabled == value)
                    return;

                _isStoppedReasonEnabled = value;

                RaisePropertyChanged(() => IsStoppedReasonTooltipEnabled);
            }
        }

        #endregion

        #region Hoa Commands
        public bool IsHoaTooltipEnabled
        {
            get => _isHoaTooltipEnabled;
            set
            {
                if (_isHoaTooltipEnabled == value)
                    return;

                _isHoaTooltipEnabled = value;

                RaisePropertyChanged(() => IsHoaTooltipEnabled);
            }
        }

        public DelegateCommand MouseEnterHoaCommand { get; private set; }
        private void OnMouseEnterHoa()
        {
            OnMouseOverHoa();
        }

        public DelegateCommand MouseLeaveHoaCommand { get; private set; }
        private void OnMouseLeaveHoa()
        {
            this.IsHoaTooltipEnabled = false;
        }
        #endregion

        #region Hoa

        /// <summary>
        /// Works like the stop-details hover. With an HOA calendar, an event with a callback is
        /// raised; without one, the tooltip is switched off.
        /// </summary>
        protected void OnMouseOverHoa()
        {
            if (HasHoaCalendar)
            {
                Raise(new ServiceTreeItemViewModelEvent.MouseOverHoaEvent(this, new MouseOverHoaArgument()
                {
                    PrescriptionSummaryDataContract = InternalPrescriptionServiceSummary,
                    HoaCallback = MouseOverHoaCallback
                }));
            }
            else
            {
                IsHoaTooltipEnabled = false;
            }
        }

        /// <summary>
        /// Only a result that includes a calendar is passed on to BuildHoaGridManager.
        /// </summary>
        private void MouseOverHoaCallback(GetHoaCalendarResultDataContract getHoaCalendarResultDataContract)
        {
            if (getHoaCalendarResultDataContract != null && getHoaCalendarResultDataContract.HoaCalendar != null)
            {
                BuildHoaGridManager(getHoaCalendarResultDataContract.HoaCalendar);
            }
        }

        /// <summary>
        /// The body is empty, so the calendar is discarded unless a derived row overrides this
        /// method.
        /// </summary>
        protected virtual void BuildHoaGridManager(HoaCalendarDataContract hoaCalendar)
        { }
        #endregion

        #region TherapeuticCompliance
        /// <summary>
        /// Reads the raw icon field, not the IsRxTherapeuticComplianceIconVisible getter, so it
        /// ignores the second-level group test that the getter applies.
        /// </summary>
        public bool IsRxTherapeuticComplianceHasData
        {
            get
            {
                return _isRxTherapeuticComplianceIconVisible &&
                    TherapeuticComplianceItems != null &&
                    TherapeuticComplianceItems.Any();
            }
        }

        /// <summary>
        /// The icon also requires that the attribute and service date put the row in the
        /// Prescriptions group of the infrastructure grouping. That helper is not this class's own
        /// PrescriptionSecondLevelGroup property.
        /// </summary>
        public bool IsRxTherapeuticComplianceIconVisible
        {
            get => _isRxTherapeuticComplianceIconVisible &&
                PrescriptionHelper.GetSecondLevelGroup(this.InternalPrescriptionServiceSummary.Attribute, this.InternalPrescriptionServiceSummary.ServiceDate) ==
                Infrastructure.DataContract.Enum.PrescriptionSecondLevelGroup.Prescriptions;

            set
            {
                _isRxTherapeuticComplianceIconVisible = value;
                RaisePropertyChanged(() => IsRxTherapeuticComplianceIconVisible);
            }
        }
        public bool IsRxTherapeuticComplianceTooltipEnabled
        {
            get => _isRxTherapeuticComplianceTooltipEnabled;
            set
            {
                if (_isRxTherapeuticComplianceTooltipEnabled == value)
                    return;

                _isRxTherapeuticComplianceTooltipEnabled = value;

                RaisePropertyChanged(() => IsRxTherapeuticComplianceTooltipEnabled);
            }
        }

        public DelegateCommand<object> MouseEnterRxTherapeuticComplianceCommand { get; private set; }
        private void OnMouseEnterRxTherapeuticCompliance(object item)
        {
            OnMouseOverRxTherapeuticCompliance(item);
        }

        public DelegateCommand MouseLeaveRxTherapeuticComplianceCommand { get; private set; }
        private void OnMouseLeaveRxTherapeuticCompliance()
        {
            IsRxTherapeuticComplianceTooltipEnabled = false;
        }

        private RxTherapeuticComplianceView GetRxTherapeuticComplianceView(IRxTherapeuticComplianceViewModel rxTherapeuticComplianceViewModel)
        {
            var result = _rxTherapeuticComplianceView ??
                         (_rxTherapeuticComplianceView = ViewModelFactory.ViewModelContainer.Resolve<RxTherapeuticComplianceView>());
            result.DataContext = rxTherapeuticComplianceViewModel;
            return result;
        }

        /// <summary>
        /// With compliance items, the cached view becomes the tooltip content, is filled with the
        /// items and the medication name, and the tooltip is enabled. Non-ToolTip arguments still
        /// fill the view model. With no items, the tooltip is disabled.
        /// </summary>
        protected void OnMouseOverRxTherapeuticCompliance(object item)
        {
            if (TherapeuticComplianceItems != null && TherapeuticComplianceItems.Any())
            {
                var toolTip = item as ToolTip;
                if (toolTip != null)
                {
                    toolTip.Content = GetRxTherapeuticComplianceView(RxTherapeuticComplianceViewModel);
                }

                this.RxTherapeuticComplianceViewModel.ShowTherapeuticCompliance(TherapeuticComplianceItems, MedicationName);

                IsRxTherapeuticComplianceTooltipEnabled = true;
            }
            else
            {
                this.IsRxTherapeuticComplianceTooltipEnabled = false;
            }
        }

        /// <summary>
        /// The icon shows whenever a list is given, even an empty one. The list is kept by
        /// reference and its items are modified in place. Only the latest item by service date that
        /// is not anticipated for today gets DaysBeforeRenewal and IsRenewable, through the first
        /// matching branch below. The delta text is refreshed at the end.
        /// </summary>
        public void SetTherapeuticComplianceData(List<TherapeuticComplianceItemDataContract> therapeuticComplianceItems)
        {
            this.IsRxTherapeuticComplianceIconVisible = therapeuticComplianceItems != null;

            if (therapeuticComplianceItems != null)
            {
                if (therapeuticComplianceItems.Any(i => i.IsAnticipatedToday == false))
                {
                    // OrderBy is stable, so when two items share a service date, Last picks the
                    // one that comes later in the input list.
                    var lastItem = therapeuticComplianceItems
                        .Where(i => i.IsAnticipatedToday == false)
                        .OrderBy(tc => tc.ServiceDate)
                        .Last();

                    if (lastItem.StopDate != null)
                    {
                        // A stopped prescription counts days from service to stop, in local dates.
                        // For example, served on day 1 and stopped on day 11 gives 10. It is never
                        // renewable.
                        lastItem.DaysBeforeRenewal = (lastItem.StopDate.Value.ToLocalTime().Date - lastItem.ServiceDate.ToLocalTime().Date).Days;
                        lastItem.IsRenewable = false;
                    }
                    else if (lastItem.TransferOutDate != null)
                    {
                        // A transfer-out on or before the service date counts days up to today. An
                        // earlier service counts up to the transfer-out date, which is used
                        // without local conversion.
                        if (lastItem.ServiceDate.ToLocalTime().Date >= lastItem.TransferOutDate.Value.ToLocalTime().Date)
                            lastItem.DaysBeforeRenewal = (DateTime.Today - lastItem.ServiceDate.ToLocalTime().Date).Days;
                        else lastItem.DaysBeforeRenewal = (lastItem.TransferOutDate.Value.Date - lastItem.ServiceDate.ToLocalTime().Date).Days;

                        lastItem.IsRenewable = false;
                    }
                    else if (lastItem.RefillUntilDate != null &&
                             DateTime.Today.Date >= lastItem.RefillUntilDate.Value.ToLocalTime().Date &&
                             lastItem.DaysSupply != null &&
                             lastItem.ServiceDate.AddDays(lastItem.DaysSupply.Value) > lastItem.RefillUntilDate.Value.ToLocalTime().Date)
                    {
                        lastItem.DaysBeforeRenewal = (DateTime.Today - lastItem.ServiceDate.ToLocalTime().Date).Days;
                        lastItem.IsRenewable = false;
                    }
                    else if ((this.InternalPrescriptionServiceSummary.RemainingRefills != null && this.InternalPrescriptionServiceSummary.RemainingRefills.Value > 0) ||
                        (lastItem.RefillUntilDate != null && DateTime.Today.Date <= lastItem.RefillUntilDate.Value.ToLocalTime().Date))
                    {
                        lastItem.DaysBeforeRenewal = (DateTime.Today - lastItem.ServiceDate.ToLocalTime().Date).Days;
                        lastItem.IsRenewable = true;

                        // The latest item anticipated for today is flagged as the expected renewal
                        // only when the last real item has a negative Delta.
                        // TherapeuticComplianceDelta can then pick that item.
                        var maybeExpectedRenewalItem = therapeuticComplianceItems
                            .Where(i => i.IsAnticipatedToday)
                            .OrderBy(tc => tc.ServiceDate)
                            .LastOrDefault();

                        if (maybeExpectedRenewalItem != null && lastItem.Delta < 0)
                            maybeExpectedRenewalItem.IsAnticipatedTodayExpectedRenewal = true;
                    }
                    else
                    {
                        // Caps the elapsed days at the supply. For example, served 40 days ago
                        // with a 30-day supply gives 30, and no supply gives null.
                        lastItem.DaysBeforeRenewal = lastItem.DaysSupply == null ? (int?)null : Math.Min((int)(DateTime.Today - lastItem.ServiceDate.ToLocalTime().Date).TotalDays, (int)lastItem.DaysSupply.Value);
                        lastItem.IsRenewable = false;
                    }
                }
            }
            TherapeuticComplianceItems = therapeuticComplianceItems;
            RaisePropertyChanged(() => TherapeuticComplianceDelta);
        }

        /// <summary>
        /// The base implementation ignores originalIsNull. It replaces a non-empty list with an
        /// empty one, which keeps the icon flag on but makes the delta "-". Null or already-empty
        /// lists are left untouched.
        /// </summary>
        public virtual void ClearTherapeuticComplianceData(bool originalIsNull)
        {
            if (TherapeuticComplianceItems != null && TherapeuticComplianceItems.Any())
                this.SetTherapeuticComplianceData(new List<TherapeuticComplianceItemDataContract>());
        }

        public List<TherapeuticComplianceItemDataContract> TherapeuticComplianceItems { get; set; }

        /// <summary>
        /// "-" when there are no items. Otherwise the last item in list order that is real, or
        /// flagged as the expected renewal, supplies CumulativeDelta when its DaysBeforeRenewal is
        /// zero or more. A null DaysBeforeRenewal fails that test. Failing that, the last item
        /// anticipated for today is used, and with neither the result is 0. Positive values get a
        /// plus sign: 3 gives "+3", -2 gives "-2" and 0 gives "0".
        /// </summary>
        public string TherapeuticComplianceDelta
        {
            get
            {
                if (TherapeuticComplianceItems == null || TherapeuticComplianceItems.Any() == false)
                    return "-";

                int delta = 0;
                if (TherapeuticComplianceItems != null)
                {
                    var lastItem = TherapeuticComplianceItems
                            .LastOrDefault(i => i.IsAnticipatedToday == false || i.IsAnticipatedTodayExpectedRenewal);

                    if (lastItem != null && lastItem.DaysBeforeRenewal >= 0)
                        delta = lastItem.CumulativeDelta;
                    else
                    {
                        var lastAnticipatedTodayItem = TherapeuticComplianceItems
                            .LastOrDefault(i => i.IsAnticipatedToday);
                        if (lastAnticipatedTodayItem != null)
                            delta = lastAnticipatedTodayItem.CumulativeDelta;
                    }
                }

                var prefix = string.Empty;
                if (delta > 0)
                    prefix = "+";

                return $"{prefix}{delta}";
            }
        }
        #endregion

        #region ToolTipRefillAuthorised
        public bool IsPreAuthorizedRefillTooltipEnabled
        {
            get => _isPreAuthorizedRefillTooltipEnabled;
            set
            {
                if (_isPreAuthorizedRefillTooltipEnabled == value)
                    return;

                _isPreAuthorizedRefillTooltipEnabled = value;

                RaisePropertyChanged(() => IsPreAuthorizedRefillTooltipEnabled);
            }
        }

        public DelegateCommand<object> MouseEnterPreAuthorizedRefillTooltipCommand { get; private set; }
        private void OnMouseEnterPreAuthorizedRefillTooltip(object item)
        {
            OnMouseOverPreAuthorizedRefillTooltip(item);
        }

        public DelegateCommand MouseLeavePreAuthorizedRefillTooltipCommand { get; private set; }
        /// <summary>
        /// Besides hiding the tooltip, this cancels a pending show request, so a late callback from
        /// an earlier hover does not re-enable it.
        /// </summary>
        private void OnMouseLeavePreAuthorizedRefillTooltip()
        {
            IsPreAuthorizedRefillTooltipEnabled = false;
            PreAuthorizedRefillTooltipViewModel.CancelShowPreAuthorizedRefillTooltip();
        }

        private PreAuthorizedRefillTooltipView GetPreAuthorizedRefillTooltipView(PreAuthorizedRefillTooltipViewModel preAuthorizedRefillTooltipViewModel)
        {
            var result = _preAuthorizedRefillTooltipView ??
                         (_preAuthorizedRefillTooltipView = ViewModelFactory.ViewModelContainer.Resolve<PreAuthorizedRefillTooltipView>());
            result.DataContext = preAuthorizedRefillTooltipViewModel;
            return result;
        }

        /// <summary>
        /// Rows with a pre-authorized refill get the cached view as tooltip content and ask the
        /// view model to load for this patient and prescription. The callback turns the tooltip on
        /// only if loading reports there is something to show. Other rows keep it off.
        /// </summary>
        protected void OnMouseOverPreAuthorizedRefillTooltip(object item)
        {
            if (HasPreAuthorizedRefill)
            {
                var toolTip = item as ToolTip;
                if (toolTip != null)
                {
                    toolTip.Content = GetPreAuthorizedRefillTooltipView(PreAuthorizedRefillTooltipViewModel);
                }

                PreAuthorizedRefillTooltipViewModel.ShowPreAuthorizedRefillTooltip(this.PatientUniqueId, this.PrescriptionIdentifier, hasTooltip =>
                {
                    IsPreAuthorizedRefillTooltipEnabled = hasTooltip;
                });
            }
            else
            {
                IsPreAuthorizedRefillTooltipEnabled = false;
            }
        }

        #endregion

        public bool IsInBatchOnce =>
                this.InternalPrescriptionServiceSummary.BatchManagementStatus == BatchManagementStatus.InBatchOnce;

        public bool IsInBatch =>
                this.InternalPrescriptionServiceSummary.BatchManagementStatus == BatchManagementStatus.InBatch;

        /// <summary>
        /// Any active workflow outside the listed types shows the checkbox, provided the row is not
        /// in a linked-pharmacies summary. Master workflows and master workflow programs always
        /// hide it. Every other case, including no active workflow, a listed type such as
        /// DeliverySiteWorkflow, or a linked-pharmacies row, falls back to the stored flag.
        /// </summary>
        public bool IsRxCheckBoxVisible
        {
            get
            {
                if (ViewModelFactory.ApplicationContext.ActiveWorkflow != null)
                {
                    if ((ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType != WorkflowType.MasterWorkflow &&
                        (WorkflowType)ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType != WorkflowType.MasterWorkflowProgram &&
                        (WorkflowType)ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType != WorkflowType.BilanComparatifMedicationWorkflow &&
                        (WorkflowType)ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType != WorkflowType.DeliverySiteWorkflow &&
                        (WorkflowType)ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType != WorkflowType.MDSEdition &&
                        (WorkflowType)ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType != WorkflowType.BatchExpressService &&
                        !_isSummaryContextLinkedPharmacies
                        ))
                    {
                        return true;
                    }

                    if (ViewModelFactory.ApplicationContext.ActiveWorkflow != null)
                    {
                        if ((ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.MasterWorkflow ||
                        (WorkflowType)ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.MasterWorkflowProgram))
                        {
                            return false;
                        }
                    }
                }

                return _isRxCheckBoxVisible;
            }
        }

        /// <summary>
        /// A null event, or one without the hidden flag, leaves the stored flag unchanged. The
        /// notification is still raised because the workflow-based part of IsRxCheckBoxVisible may
        /// have changed.
        /// </summary>
        private void OnGroupBatchWorkflowStateChanged(GroupBatchWorkflowStateChangedEvent e)
        {
            if (e != null)
            {
                if (e.IsRxCheckBoxHidden.HasValue)
                {
                    _isRxCheckBoxVisible = !e.IsRxCheckBoxHidden.Value;
                }
            }
            RaisePropertyChanged(() => IsRxCheckBoxVisible);
        }

        /// <summary>
        /// Acts only when the event names this row's service unique id. The content-container
        /// signature is then marked present, the indicators that depend on it are re-raised, and
        /// the tree is asked to refresh this item.
        /// </summary>
        private void OnMasterWorkflowPatientTaskItemsRxSummaryOrdersChangesEvent(ServiceTreeItemChangesEvent e)
        {
            if (e == null)
            {
                return;
            }

            if (e.RemovePrescriptionServiceContentContainerIndicator != null && e.RemovePrescriptionServiceContentContainerIndicator.Value == PrescriptionServiceUniqueId)
            {
                InternalPrescriptionServiceSummary.IsContentContainerValidated = true;
                RaisePropertyChanged(() => IsContentContainerValidated);
                RaisePropertyChanged(() => IsSignatureIndicatorContentContainerNotValidatedVisible);
                RaisePropertyChanged(()=>SignatureIndicatorNotValidatedTooltip);
                RaisePropertyChanged(()=>IsSignatureIndicatorNotValidatedVisible);
                RaisePropertyChanged(()=>IsSignatureIndicatorModifiedVisible);

                Raise(new ServiceTreeItemViewModelEvent.RefreshItemEvent(this));
            }
        }

        /// <summary>
        /// Looks up the discontinuation reason for the status detail and shows its current-language
        /// code. With no detail, or no matching reason, the default abbreviation resource is shown.
        /// </summary>
        public string RxStatusNoteAbrv
        {
            get
            {
                var rxStatusNote = InternalPrescriptionServiceSummary.RxStatusDetail == null ?
                                null :
                                this.CDMDataHandler.ReadDiscontinuationReason(this.InternalPrescriptionServiceSummary.RxStatusDetail.Value);
                if (rxStatusNote == null)
                {
                    return ReadResource("RxStatusNoteAbrv_Default");
                }

                return rxStatusNote.Code.Current;
            }
        }

        /// <summary>
        /// These two tooltips exclude each other: the RAMQ one needs a next-dispense text and the
        /// renewable-state one needs its absence. While the stopped-reason tooltip is on, both are
        /// off.
        /// </summary>
        public bool IsRamqNextDispenseDateTooltipEnabled => !string.IsNullOrEmpty(RamqNextDispenseDate) && !IsStoppedReasonTooltipEnabled;

        public bool IsRenewableStateTooltipEnabled => string.IsNullOrEmpty(RamqNextDispenseDate) && !IsStoppedReasonTooltipEnabled;

        public string RenewableStateToolTip =>
            EnumHelper<RenewableState>.GetLocalizedText(this.RenewableState);

        /// <summary>
        /// The date is shown as the stored value's short date string in the current culture, after
        /// the tooltip label. No local-time conversion is applied.
        /// </summary>
        public string RamqNextDispenseDate
        {
            get
            {
                if (this.InternalPrescriptionServiceSummary.RamqNextDispenseDate == null)
                {
                    return null;
                }

                return $"{ReadResource("RamqNextDispensingDateToolTip")} {this.InternalPrescriptionServiceSummary.RamqNextDispenseDate.Value.ToShortDateString()}";
            }
        }

        public bool HasCompliancePackPrintingType => InternalPrescriptionServiceSummary != null && InternalPrescriptionServiceSummary.IncludeInCompliancePack;
        public string CompliancePackPrintingType
        {
            get
            {
                if (InternalPrescriptionServiceSummary == null)
                {
                    return string.Empty;
                }

                return EnumHelper<CompliancePackPrintingType>.GetLocalizedText(this.InternalPrescriptionServiceSummary.CompliancePackPrintingType);
            }
        }
        /// <summary>
        /// Both null and the zero enum value count as "no format", and give null instead of a
        /// localized description.
        /// </summary>
        public string CompliancePackPrintingFormat
        {
            get
            {
                if (InternalPrescriptionServiceSummary == null || InternalPrescriptionServiceSummary.CompliancePackPrintingFormat == null || InternalPrescriptionServiceSummary.CompliancePackPrintingFormat == 0)
                {
                    return null;
                }

                return EnumHelper<CompliancePackPrintingFormat>.GetLocalizedText(this.InternalPrescriptionServiceSummary.CompliancePackPrintingFormat.Value);
            }
        }
        public string CompliancePackPackagingType
        {
            get
            {
                // SynMed packaging is read through the SynMed-supported enum. Other printing
                // types (PacMed) read it through the general packaging enum.
                if (this.InternalPrescriptionServiceSummary.CompliancePackPrintingType == Infrastructure.DataContract.Enum.CompliancePackPrintingType.SynMed)
                {
                    if (InternalPrescriptionServiceSummary == null || InternalPrescriptionServiceSummary.CompliancePackPackagingType == null || InternalPrescriptionServiceSummary.CompliancePackPackagingType == 0)
                    {
                        return null;
                    }

                    return EnumHelper<SupportedSynMedPackagingType>.GetLocalizedText((SupportedSynMedPackagingType)InternalPrescriptionServiceSummary.CompliancePackPackagingType.Value);
                }


                if (InternalPrescriptionServiceSummary == null || InternalPrescriptionServiceSummary.CompliancePackPackagingType == null || InternalPrescriptionServiceSummary.CompliancePackPackagingType == 0)
                {
                    return null;
                }

                return EnumHelper<CompliancePackPackagingType>.GetLocalizedText((CompliancePackPackagingType)InternalPrescriptionServiceSummary.CompliancePackPackagingType.Value);
            }
        }

        public virtual TorsaTroNewRequestRefillDataContract TorsaTroRequest { get; protected set; }

        public bool HasPatientPortalRequest => TorsaTroRequest != null;

        /// <summary>
        /// The setter always raises the derived request flags, even when the status is unchanged.
        /// </summary>
        public RxSummaryWorkOrderStatus WorkOrderStatus
        {
            get { return _workOrderStatus; }

            set
            {
                _workOrderStatus = value;

                RaisePropertyChanged(() => HasOrderRefillRequest);
                RaisePropertyChanged(() => HasOrderRenewalRequest);
                RaisePropertyChanged(() => HasOrderProcessedRequest);
                RaisePropertyChanged(() => HasOrderRequest);
                RaisePropertyChanged(() => HasOrderRequestIconVisible);
            }
        }

        public bool HasOrderRefillRequest => WorkOrderStatus == RxSummaryWorkOrderStatus.RxDataEntryRefillRx;

        public bool HasOrderRenewalRequest => WorkOrderStatus == RxSummaryWorkOrderStatus.RxDataEntryRenewRx;

        /// <summary>
        /// Statuses that mean a request was already answered, whether approved, denied, expected or
        /// not available. They count toward the icon but not toward HasOrderRequest.
        /// </summary>
        public bool HasOrderProcessedRequest
        {
            get
            {
                return (WorkOrderStatus == RxSummaryWorkOrderStatus.Approved ||
                        WorkOrderStatus == RxSummaryWorkOrderStatus.Denied ||
                        WorkOrderStatus == RxSummaryWorkOrderStatus.ExpectToBeAvailable ||
                        WorkOrderStatus == RxSummaryWorkOrderStatus.NotAvailable);
            }
        }

        public bool HasOrderRequest => HasPatientPortalRequest || HasOrderRefillRequest || HasOrderRenewalRequest;

        public bool HasOrderRequestIconVisible => HasPatientPortalRequest || HasOrderRefillRequest || HasOrderRenewalRequest || HasOrderProcessedRequest;

        public virtual PatientPreAuthorizedRefillsDataContract PreAuthorizedRefill { get; protected set; }

        public bool HasPreAuthorizedRefill => PreAuthorizedRefill != null;

        /// <summary>
        /// Visible when either the pre-authorized refills or the auto-refills on-demand service is
        /// active.
        /// </summary>
        public bool IsPreAuthorizedRefillsVisible =>
            ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.PreAuthorizedRefills)
            || ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.AutoRefills);

        /// <summary>
        /// A status change also changes the deleted flags, the icon visibility and the status text,
        /// so all of them are raised.
        /// </summary>
        public RecordStatus Status
        {
            get { return InternalPrescriptionServiceSummary.Status; }
            set
            {
                InternalPrescriptionServiceSummary.Status = value;

                RaisePropertyChanged(() => Status);
                RaisePropertyChanged(() => IsDeleted);
                RaisePropertyChanged(() => IsIconVisible);
                RaisePropertyChanged(() => DeletedDisplayText);
                RaisePropertyChanged(() => RamqNextDispenseDate);
            }
        }

        public bool IsDeleted { get => InternalPrescriptionServiceSummary.Status == RecordStatus.Deleted; }

        public bool IsIconVisible
        {
            get { return !IsDeleted; }
        }

        /// <summary>
        /// Null for active records. Any other status shows its localized enum text.
        /// </summary>
        public string DeletedDisplayText
        {
            get
            {
                if (InternalPrescriptionServiceSummary.Status == RecordStatus.Active)
                    return null;

                return EnumHelper<RecordStatus>.GetLocalizedText(InternalPrescriptionServiceSummary.Status);
            }
        }

        /// <summary>
        /// The wording depends on the DispenseDeletionType setting: Cancel gives the "cancelled"
        /// text, and every other value gives the "deleted" text.
        /// </summary>
        public string MoreRecentDispenseDeletedText
        {
            get
            {
                if (ViewModelFactory.ApplicationContext.GetConfiguration<DispenseDeletionType>(ConfigurationProperty.DispenseDeletionType) ==
                    DispenseDeletionType.Cancel)
                    return ReadResource("MoreRecentDispenseCancelled");
                return ReadResource("MoreRecentDispenseDeleted");
            }
        }

        public DelegateCommand<PrescriptionLinkedProfessionalServiceDataContract> ViewLinkedCommand { get; private set; }

        /// <summary>
        /// Ignored without an item or an active patient. Otherwise the active patient's file is
        /// opened on the linked professional service only, with the patient file part hidden.
        /// </summary>
        private void OnViewLinkedCommand(PrescriptionLinkedProfessionalServiceDataContract item)
        {
            if (item == null || ViewModelFactory.ApplicationContext.ActivePatient == null)
                return;

            var consultationPatientFileParameter = new ConsultationPatientFileParameter(
                ViewModelFactory.ApplicationContext.ActivePatient.UniqueId, true)
                                                   {
                                                       ShowPatientFile = false,
                                                       ShowProfessionalService = true,
                                                       ProfessionalServiceUniqueId = item.ProfessionalServiceUniqueId
                                                   };

            Raise(new ServiceTreeItemViewModelEvent.StartConsultationPatientFile(this, consultationPatientFileParameter));
        }

        public bool IsBalanceOwingInProgress => InternalPrescriptionServiceSummary.BalanceOwingStatus == BalanceOwingStatus.InProgress;
        public bool IsAllClaimRefused => InternalPrescriptionServiceSummary.AllClaimRefused;

        /// <summary>
        /// The NotCoveredAmountRxDisplay setting is read once and cached. Only the two display
        /// modes that include the Rx summary turn this on.
        /// </summary>
        private bool IsNotCoveredAmountSummaryDisplayVisible
        {
            get
            {
                if (_isNotCoveredAmountSummaryDisplayVisible == null)
                {
                    var notCoveredAmountSummaryDisplay =
                        ViewModelFactory.ApplicationContext.GetConfiguration<NotCoveredAmountRxDisplay>(
                            ConfigurationProperty.NotCoveredAmountRxDisplay);

                    _isNotCoveredAmountSummaryDisplayVisible = notCoveredAmountSummaryDisplay == NotCoveredAmountRxDisplay.RxSummaryIconAndColor
                             || notCoveredAmountSummaryDisplay == NotCoveredAmountRxDisplay.RxSummaryAndRxDetailIconAndColor;
                }

                return _isNotCoveredAmountSummaryDisplayVisible.Value;
            }
        }

        /// <summary>
        /// An item with all claims refused never shows as not-covered, so
        /// IsAllClaimRefusedOrIsNotCoveredAmount shows at most one reason.
        /// </summary>
        public bool IsNotCoveredAmount =>
               !IsAllClaimRefused
            && IsNotCoveredAmountSummaryDisplayVisible
            && InternalPrescriptionServiceSummary.IsNotCoveredAmount;

        public bool IsAllClaimRefusedOrIsNotCoveredAmount => IsAllClaimRefused || IsNotCoveredAmount;

        /// <summary>
        /// False without a stop date, for non-renewable prescriptions, after the stop date, or when
        /// the configured warning window is 0 days. Otherwise it is true when today plus the window
        /// reaches the stop date. With a 7-day window, a stop in 5 days is true and a stop in 9
        /// days is false. A stop date of today is true.
        /// </summary>
        public bool IsRefillsExpiringSoon
        {
            get
            {
                if (StopDate == null)
                    return false;

                if (RenewableState.Equals(RenewableState.NotRenewable))
                    return false;

                if (DateTime.Now.Date > StopDate.Value.Date)
                    return false;

                var numberOfDaysBeforeRefillExpiration = ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.NumberOfDaysBeforeRefillExpiration);

                if (numberOfDaysBeforeRefillExpiration == 0)
                    return false;

                var dueDateScreenDisplay = DateTime.Now.Date.AddDays(numberOfDaysBeforeRefillExpiration);

                return dueDateScreenDisplay >= this.StopDate.Value.Date;
            }
        }

        public string RefillsExpiringSoonWarningText
        {
            get
            {
                if (this.StopDate == null)
                    return string.Empty;

                // Fills the warning resource with the whole days from today to the stop date, so a
                // stop date of today gives 0.
                return string.Format(
                    ReadResource("RefillsExpiringSoonWarningText"),
                    this.StopDate.Value.Date.Subtract(DateTime.Now.Date).Days);
            }
        }

        public virtual string DisPrescriptionText => null;

        public virtual bool IsLocalRxVisible { get => true; }

        public bool IsVisible
        {
            get => _isVisible;
            // Hiding an expanded row also collapses it, so a hidden row never stays open.
            set
            {
                if (_isVisible == value)
                    return;

                _isVisible = value;
                if (_isVisible == false && IsExpanded)
                    this.IsExpanded = false;

                RaisePropertyChanged(() => IsVisible);
            }
        }

        public Guid PatientUniqueId => this.InternalPrescriptionServiceSummary.PatientUniqueId;

        public string ClinicalServiceDescription => PrescriptionServiceSummary.ClinicalServiceDescription?.Current;

        #endregion

        #region Navigation

        /// <summary>
        /// Both navigation hooks throw, so a row cannot act as a navigation target and any
        /// navigation request that reaches it fails immediately.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion
    }
}
