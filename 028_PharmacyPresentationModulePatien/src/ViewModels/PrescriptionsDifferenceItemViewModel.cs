using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using DifferenceItemResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PrescriptionsDifferenceItemViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Prescriptions difference item viewmodel
    /// </summary>
    public class PrescriptionsDifferenceItemViewModel : BaseViewModel, IDifferenceItemViewModel<PrescriptionServiceSummaryDataContract>
    {
        #region Members
        private readonly PrescriptionServiceSummaryDataContract _source;
        private readonly PrescriptionServiceSummaryDataContract _destination;
        private CompareSelectionChoice _selection;
        private IPatientSyncDisPrescriptionsViewModel _patientSyncDisPrescriptionsViewModel;
        #endregion

        #region Properties
        /// <summary>
        /// Checked locked
        /// </summary>
        public bool CheckedLocked { get; set; }

        /// <summary>
        /// CDM data handler
        /// </summary>
        private ICdmDataHandler CdmDataHandler { get; set; }

        /// <summary>
        /// Difference display mode
        /// </summary>
        private DifferenceDisplayMode DisplayMode { get; set; }

        /// <summary>
        /// Source prescription
        /// </summary>
        public PrescriptionServiceSummaryDataContract Source
        {
            get { return _source; }
        }

        /// <summary>
        /// Destination prescription
        /// </summary>
        public PrescriptionServiceSummaryDataContract Destination
        {
            get { return _destination; }
        }

        /// <summary>
        /// Source string
        /// </summary>
        public string SourceItem { get; set; }

        /// <summary>
        /// Source extended item property
        /// </summary>
        public string SourceExtendedItem { get; set; }

        /// <summary>
        /// Destination string
        /// </summary>
        public string DestinationItem { get; set; }

        /// <summary>
        /// Destination extended item property
        /// </summary>
        public string DestinationExtendedItem { get; set; }

        /// <summary>
        /// Selection mode
        /// </summary>
        public CompareSelectionChoice Selection
        {
            get { return _selection; }
            set
            {
                // Returning early on an unchanged value keeps the parent's OnSelectionChanged and
                // the three change notifications from firing when a bound checkbox writes back the
                // value it already shows.
                if (_selection == value)
                    return;

                _selection = value;

                // The parent view model is optional; rows built without one still track their own
                // selection but notify no one else.
                if (_patientSyncDisPrescriptionsViewModel != null)
                    _patientSyncDisPrescriptionsViewModel.OnSelectionChanged();

                // LocalChecked and RemoteChecked are derived from Selection, so both must be
                // raised here or the opposite checkbox would keep showing its old state.
                RaisePropertyChanged(() => Selection);
                RaisePropertyChanged(() => LocalChecked);
                RaisePropertyChanged(() => RemoteChecked);
            }
        }

        /// <summary>
        /// Selected local
        /// </summary>
        public bool LocalChecked
        {
            get { return Selection == CompareSelectionChoice.Local; }
            set
            {
                // While CheckedLocked is set, user clicks are ignored, but Selection itself can
                // still be assigned directly and will update both checkboxes.
                if (CheckedLocked)
                    return;

                // Unchecking maps to None rather than to Remote, so a row can end with neither
                // side picked.
                Selection = value ? CompareSelectionChoice.Local : CompareSelectionChoice.None;
            }
        }

        /// <summary>
        /// Gets/sets remote checked
        /// </summary>
        public bool RemoteChecked
        {
            get { return Selection == CompareSelectionChoice.Remote; }
            set
            {
                if (CheckedLocked)
                    return;

                // Checking remote replaces a local pick, because both checkboxes share the single
                // Selection value.
                Selection = value ? CompareSelectionChoice.Remote : CompareSelectionChoice.None;
            }
        }

        /// <summary>
        /// Local check state visibility, always hidden
        /// </summary>
        public bool LocalCheckVisibility
        {
            // This always returns false; visibility of the local checkbox is decided by
            // IsLocalCheckVisible instead.
            get { return false; }
        }

        /// <summary>
        /// Is the local checkbox visible
        /// </summary>
        public bool IsLocalCheckVisible
        {
            get
            {
                //If the current prescription is null or it is a simple compare disabling the checkbox
                if (this.Source == null || DisplayMode == DifferenceDisplayMode.DisplayOnly)
                {
                    return false;
                }

                // Source is never null at this point because of the return above, so this test
                // always passes.
                if (this.Source != null)
                {
                    //Visible for a stopped prescription,
                    //or an active one whose remote counterpart is a historical medication
                    if (this.Source.IsStopped() ||
                         (this.Source.RxStatus == RxStatus.None &&
                         this.Destination != null &&
                         this.Destination.DisStatusCode == DisPrescriptionActionStatus.HistoricalMedication))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Is remote check state visible
        /// </summary>
        public bool RemoteCheckVisibility
        {
            // The remote checkbox only needs a remote prescription and a mode other than
            // SimpleCompare; unlike the local side, the status is not checked.
            get { return Destination != null && DisplayMode != DifferenceDisplayMode.DisplayOnly; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Implementation for collection difference item
        /// </summary>
        public PrescriptionsDifferenceItemViewModel(PrescriptionServiceSummaryDataContract source,
                                                    PrescriptionServiceSummaryDataContract destination,
                                                    DifferenceDisplayMode displayMode,
                                                    ICdmDataHandler cdmDataHandler,
                                                    IPatientSyncDisPrescriptionsViewModel patientSyncDisPrescriptionsViewModel)
        {
            CdmDataHandler = cdmDataHandler;

            DisplayMode = displayMode;
            _source = source;
            _destination = destination;
            SourceItem = BuildSourceStringFormatItem(source);
            // The status text depends on both sides, so the local label differs depending on
            // whether a remote counterpart exists.
            SourceExtendedItem = BuildSourceStringFormatExtendedItem(source, GetLocalRxStatusText(_source, _destination));
            DestinationItem = BuildDestinationStringFormatItem();
            DestinationExtendedItem = BuildDestinationStringFormatExtendedItem(destination);

            // This is assigned after the display strings are built, but Selection has not been
            // touched yet, so no OnSelectionChanged call happens during construction.
            _patientSyncDisPrescriptionsViewModel = patientSyncDisPrescriptionsViewModel;

            // A row with neither side keeps every display string empty; this reassignment leaves
            // the already empty destination string as it is.
            if (source == null && destination == null)
            {
                DestinationItem = string.Empty;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Building the source item string
        /// Use for the radio buttons if needed
        /// </summary>
        /// <param name="dataContract"></param>
        /// <returns></returns>
        private string BuildSourceStringFormatItem(PrescriptionServiceSummaryDataContract dataContract)
        {
            if (dataContract == null)
                return string.Empty;

            return DifferenceItemResources.PrescriptionNumberLabel + dataContract.RxNumber;
        }

        /// <summary>
        /// Extended string format item 
        /// Use only for displaying the labels to the user
        /// </summary>
        /// <param name="dataContract"></param>
        /// <returns></returns>
        private string BuildSourceStringFormatExtendedItem(PrescriptionServiceSummaryDataContract dataContract, string localRxStatus)
        {
            if (dataContract == null)
                return string.Empty;

            var form = string.Empty;

            // MedicationFormDescription may be null, and the form part is then left empty, which
            // still leaves the surrounding spaces in line 1.
            if (dataContract.MedicationFormDescription != null)
                form = dataContract.MedicationFormDescription.Current;

            var strength = dataContract.MedicationStrength;

            // With example values of name "Amoxicillin", strength "500 mg" and form "Capsule",
            // line 1 reads "Amoxicillin 500 mg Capsule" followed by a newline.
            var line1 = dataContract.MedicationName + " " + strength + " " + form + Environment.NewLine;
            var line2 = DifferenceItemResources.PrescriptionStatusLabel + localRxStatus + Environment.NewLine;

            var disNumberPrescriptionsLine = GetDisNumber(dataContract);

            if (!string.IsNullOrEmpty(disNumberPrescriptionsLine))
            {
                //To fix the overlap of the status with the disNumber
                var disNumberLine = disNumberPrescriptionsLine + "   ";
                return string.Format("{0}{1}{2}", line1, disNumberLine, line2);
            }

            return string.Format("{0}{1}", line1, line2);
        }

        /// <summary>
        /// Building the destination item
        /// </summary>
        /// <returns></returns>
        private string BuildDestinationStringFormatItem()
        {
            // The destination side never has a short item string; only its extended text is shown.
            return string.Empty;
        }

        /// <summary>
        /// Build destination extended item
        /// </summary>
        /// <param name="dataContract"></param>
        /// <returns></returns>
        private string BuildDestinationStringFormatExtendedItem(PrescriptionServiceSummaryDataContract dataContract)
        {
            if (dataContract == null)
                return string.Empty;

            var line1 = dataContract.MedicationName + Environment.NewLine;
            // The remote status is shown as the enum member name of DisStatusCode, not as a
            // resource label.
            var line2 = DifferenceItemResources.PrescriptionStatusLabel + dataContract.DisStatusCode.ToString() + Environment.NewLine;

            var disNumberPrescriptionsLine = GetDisNumber(dataContract);

            if (!string.IsNullOrEmpty(disNumberPrescriptionsLine))
            {
                //To fix the overlap of the status with the disNumber
                var disNumberLine = disNumberPrescriptionsLine + "   ";
                return string.Format("{0}{1}{2}", line1, disNumberLine, line2);
            }

            return string.Format("{0}{1}", line1, line2);
        }

        /// <summary>
        /// Get the rx status text of the local prescription
        /// </summary>
        /// <param name="localPrescription"></param>
        /// <param name="disPrescription"></param>
        /// <returns></returns>
        internal static string GetLocalRxStatusText(PrescriptionServiceSummaryDataContract localPrescription, PrescriptionServiceSummaryDataContract disPrescription)
        {
            if (localPrescription == null)
                return string.Empty;

            string localRxStatusText = string.Empty;

            if (disPrescription != null)
            {
                // When a remote counterpart exists, an active local prescription is always
                // labelled as DIS active, whatever the remote status is.
                if (localPrescription.RxStatus == RxStatus.None)
                    return DifferenceItemResources.DisActiveLabel;

                // The local-status category is read from the remote prescription, and only when it
                // is a DisPrescriptionServiceSummaryDataContract; any other type gives an empty
                // label.
                var localRxStatus = (disPrescription as DisPrescriptionServiceSummaryDataContract);

                if (localRxStatus != null)
                    localRxStatusText = GetStandardListLabel(localRxStatus.LocalRxStatusCategory);

            }
            else
            {
                // When there is no remote prescription, the label comes from the local RxStatus
                // alone.
                return GetRxStatusLabel(localPrescription.RxStatus);
            }

            return localRxStatusText;
        }

        /// <summary>
        /// Return DisActive if status code is Active, DisStopped if status code is Stopped 
        ///or DisTransferred if the status code is Transferred
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private static string GetRxStatusLabel(RxStatus status)
        {
            if (status == RxStatus.None)
                return DifferenceItemResources.DisActiveLabel;
            if (status == RxStatus.Stopped)
                return DifferenceItemResources.DisStoppedLabel;
            if (status == RxStatus.Transferred)
                return DifferenceItemResources.DisTransferredLabel;

            // Any status other than Active, Stopped or Transferred gets no label.
            return string.Empty;
        }

        /// <summary>
        /// Gets the resourse text for each item
        /// </summary>
        /// <param name="standardList"></param>
        /// <returns></returns>
        private static string GetStandardListLabel(StandardList? standardList)
        {
            // Only the aborted, suspended and revoked dispositions have labels; null or any other
            // category yields an empty string.
            if (standardList.HasValue)
            {
                if (standardList == StandardList.AbortReason)
                    return DifferenceItemResources.DisAbortedLabel;
                if (standardList == StandardList.SuspendReason)
                    return DifferenceItemResources.DisSuspendedLabel;
                if (standardList == StandardList.RevokeReason)
                    return DifferenceItemResources.DisRevokedLabel;
            }

            return string.Empty;
        }

        /// <summary>
        /// Build the Rx Dis number or Tx Dis number to display to user
        /// </summary>
        /// <returns></returns>
        private static String GetDisNumber(PrescriptionServiceSummaryDataContract prescription)
        {
            // The Rx DIS number takes precedence; the Tx number is shown only when the Rx number
            // is null or empty.
            if (!String.IsNullOrEmpty(prescription.RxDisNumber))
            {
                return DifferenceItemResources.DisPrescriptionNumberLabel + prescription.RxDisNumber;
            }
            else if (!String.IsNullOrEmpty(prescription.TxDisNumber))
            {
                return DifferenceItemResources.DisTxNumberLabel + prescription.TxDisNumber;
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion
    }
}
