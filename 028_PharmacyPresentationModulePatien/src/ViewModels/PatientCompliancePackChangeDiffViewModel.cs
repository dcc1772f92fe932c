/*
 * Drives a popup that shows a compliance-pack change as a before and after pair and flags each
 * field that differs. A ShowShellRibbonMenuSmartPopupEvent of the matching type with attached data
 * triggers LoadData, which sends a request to the controller with
 * GetPatientCompliancePackChangeDiff as its callback; the callback builds Before and After and
 * clears IsLoading. Setting either side re-raises every difference flag. Closing, by command or
 * when the application goes inactive, cancels the pending request, publishes a hide event and
 * resets both sides to null.
 */
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Model;
using Pharmacy.Presentation.PrismEvent;
using System;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientCompliancePackChangeDiffViewModel : ContainerViewModel
    {
        /// <summary>
        /// The controller and data handler come from factories wrapped in Lazy, so neither is
        /// created until first used and each factory runs at most once.
        /// </summary>
        private readonly Lazy<IPatientCompliancePackController> _patientCompliancePackController;
        private IPatientCompliancePackController PatientCompliancePackController { get { return _patientCompliancePackController.Value; } }

        private readonly Lazy<ICdmDataHandler> _cdmDataHandler;
        private ICdmDataHandler CdmDataHandler { get { return _cdmDataHandler.Value; } }

        #region Property : IsLoading (Bool)

        private bool _isLoading;

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        #endregion

        #region Property : Before (PatientCompliancePackChangeDiffInfoViewModel)

        private PatientCompliancePackChangeDiffInfoViewModel _before;

        public PatientCompliancePackChangeDiffInfoViewModel Before
        {
            get
            {
                return _before;
            }
            set
            {
                _before = value;
                RaisePropertyChanged(() => Before);
                // The difference flags are computed from both sides, so each side change must
                // re-announce them for bindings to refresh.
                RefreshDifferences();
            }
        }

        #endregion

        #region Property : After (PatientCompliancePackChangeDiffInfoViewModel)

        private PatientCompliancePackChangeDiffInfoViewModel _after;

        public PatientCompliancePackChangeDiffInfoViewModel After
        {
            get
            {
                return _after;
            }
            set
            {
                _after = value;
                RaisePropertyChanged(() => After);
                RefreshDifferences();
            }
        }

        #endregion

        #region Property : Differences (Calculated)

        /// <summary>
        /// Each flag is false unless both sides are set, and then compares the two display strings
        /// with ordinal string equality.
        /// </summary>
        public bool IsRxStatusDifferent { get { return Before != null && After != null && Before.RxStatus != After.RxStatus; } }
        public bool IsDeferredDifferent { get { return Before != null && After != null && Before.Deferred != After.Deferred; } }
        public bool IsProductNameDifferent { get { return Before != null && After != null && Before.ProductName != After.ProductName; } }
        public bool IsMedicationStrengthDifferent { get { return Before != null && After != null && Before.MedicationStrength != After.MedicationStrength; } }
        public bool IsMedicationFormDifferent { get { return Before != null && After != null && Before.MedicationForm != After.MedicationForm; } }
        public bool IsProductIdentifierDifferent { get { return Before != null && After != null && Before.ProductIdentifier != After.ProductIdentifier; } }
        public bool IsSigDecodedDifferent { get { return Before != null && After != null && Before.SigDecoded != After.SigDecoded; } }
        public bool IsIndicationDecodedDifferent { get { return Before != null && After != null && Before.IndicationDecoded != After.IndicationDecoded; } }
        public bool IsPrnDifferent { get { return Before != null && After != null && Before.Prn != After.Prn; } }

        /// <summary>
        /// Compares the underlying calendar contracts through IsSameHoaCalendar rather than the
        /// rendered grid text.
        /// </summary>
        public bool IsHoaCalendarDifferent { get { return Before != null && After != null && !Before.HoaCalendarDataContract.IsSameHoaCalendar(After.HoaCalendarDataContract); } }

        #endregion

        #region ctor

        public PatientCompliancePackChangeDiffViewModel(
            Func<IPatientCompliancePackController> patientCompliancePackControllerFactory,
            Func<ICdmDataHandler> cdmDataHandlerFactory)
            : base(typeof (PatientCompliancePackChangeDiffViewModel).Name)
        {
            _patientCompliancePackController = new Lazy<IPatientCompliancePackController>(patientCompliancePackControllerFactory);
            _cdmDataHandler = new Lazy<ICdmDataHandler>(cdmDataHandlerFactory);

            CloseCommand = new DelegateCommand(CloseCommandExecute);

            // Starts with both sides null, which also raises every difference flag as false.
            InitializeData();

            // Handle application becoming inactive
            EventManager.Subscribe<ApplicationInactiveEvent>(e => { CloseCommandExecute(); });

            // Show popup
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Other popup types and hide events are ignored, and a show event that is not the
                // data-carrying subtype loads nothing, since only that subtype holds the
                // identifiers the request needs.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PatientCompliancePackChangeDiff)
                {
                    var ed = e as ShowShellRibbonMenuSmartPopupEventWithData<PatientCompliancePackChangeDiffAdditionalData>;
                    if (ed != null)
                        LoadData(ed.AdditionalData);
                }
            });
        }

        #endregion

        #region CloseCommand

        public DelegateCommand CloseCommand { get; private set; }

        /// <summary>
        /// Also used as the ApplicationInactiveEvent handler, so going inactive closes the popup
        /// the same way as the close command.
        /// </summary>
        private void CloseCommandExecute()
        {
            ClosePopup();
        }

        #endregion

        #region ClosePopup

        private void ClosePopup()
        {
            // Cancels any outstanding change-diff request before hiding, and InitializeData
            // afterwards clears both sides so the next opening starts empty.
            PatientCompliancePackController.CancelGetPatientCompliancePackChangeDiff();

            // Close the popup
            var popupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PatientCompliancePackChangeDiff
            };
            EventManager.Publish(popupEvent);

            // Initialize the view model
            InitializeData();
        }

        #endregion

        #region InitializeData

        private void InitializeData()
        {
            Before = null;
            After = null;
        }

        #endregion

        #region RefreshDifferences

        /// <summary>
        /// Raises change notification for all ten calculated flags; called from both the Before and
        /// After setters, so one load that sets both sides raises them twice.
        /// </summary>
        private void RefreshDifferences()
        {
            RaisePropertyChanged(() => IsRxStatusDifferent);
            RaisePropertyChanged(() => IsDeferredDifferent);
            RaisePropertyChanged(() => IsProductNameDifferent);
            RaisePropertyChanged(() => IsMedicationStrengthDifferent);
            RaisePropertyChanged(() => IsMedicationFormDifferent);
            RaisePropertyChanged(() => IsProductIdentifierDifferent);
            RaisePropertyChanged(() => IsSigDecodedDifferent);
            RaisePropertyChanged(() => IsIndicationDecodedDifferent);
            RaisePropertyChanged(() => IsPrnDifferent);

            RaisePropertyChanged(() => IsHoaCalendarDifferent);
        }

        #endregion

        #region LoadData

        private void LoadData(
            PatientCompliancePackChangeDiffAdditionalData additionalData)
        {
            // With no data nothing is requested and IsLoading keeps its current value.
            if (additionalData == null) return;

            // Cleared only in GetPatientCompliancePackChangeDiff, so it stays true until the
            // controller invokes the callback.
            IsLoading = true;

            // Create the request DC
            var request = new GetPatientCompliancePackChangeDiffRequestDataContract
            {
                PatientUniqueId = additionalData.PatientUniqueId,
                DispensingCode = additionalData.DispensingCode,
                PrintingFormat = additionalData.PrintingFormat,
                PrintingPreference = additionalData.PrintingPreference,
                PrescriptionIdentifier = additionalData.PrescriptionIdentifier
            };

            // Get compliance pack details
            PatientCompliancePackController.GetPatientCompliancePackChangeDiff(request, GetPatientCompliancePackChangeDiff);
        }

        /// <summary>
        /// Controller callback; a null result or a missing side leaves the current Before or After
        /// value in place, and IsLoading is cleared whether or not a result arrived.
        /// </summary>
        private void GetPatientCompliancePackChangeDiff(
            PatientCompliancePackChangeDiffDataContract patientCompliancePackChangeDiff)
        {
            if (patientCompliancePackChangeDiff != null)
            {
                // Each side is wrapped in its own info view model sharing the lazily created
                // CdmDataHandler; the assignment raises the difference flags.
                if (patientCompliancePackChangeDiff.Before != null)
                    Before = new PatientCompliancePackChangeDiffInfoViewModel(CdmDataHandler, patientCompliancePackChangeDiff.Before);

                if (patientCompliancePackChangeDiff.After != null)
                    After = new PatientCompliancePackChangeDiffInfoViewModel(CdmDataHandler, patientCompliancePackChangeDiff.After);
            }

            IsLoading = false;
        }

        #endregion
    }
}
