/*
 * Pairs a local vaccination record (Source) with a remote one (Destination) for a
 * compare-and-choose row. It formats each side as multi-line text and tracks which side the user
 * picks. LocalChecked and RemoteChecked are both derived from a single Selection value. Each real
 * change of Selection calls OnSelectionChanged on the sync view model, if one was given, and then
 * notifies Selection and both check properties. CheckedLocked and masked data can block a choice.
 */
using System;
using System.Text;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class VaccinationDifferenceItemViewModel : BaseViewModel, IDifferenceItemViewModel<VaccinationDataContract>
    {
        private readonly VaccinationDataContract _source;
        private readonly VaccinationDataContract _destination;
        private CompareSelectionChoice _selection;
        private readonly IPatientSyncDisVaccinationViewModel _patientSyncDisVaccinationViewModel;

        public VaccinationDifferenceItemViewModel(VaccinationDataContract source, VaccinationDataContract destination, DifferenceDisplayMode displayMode, IPatientSyncDisVaccinationViewModel patientSyncDisVaccinationViewModel, bool isMaskedDataIncluded = false)
        {
            // One side may be missing, but not both.
            if (source == null && destination == null)
            {
                throw new ArgumentException("Source and destination vaccination items cannot both be null.");
            }

            _source = source;
            _destination = destination;

            SourceItem = GetStringFormattedItem(source);
            DestinationItem = GetStringFormattedItem(destination);
            // Runs before the sync view model field is assigned, so construction never calls
            // OnSelectionChanged.
            Selection = CompareSelectionChoice.None;

            DisplayMode = displayMode;
            IsMaskedDataIncluded = isMaskedDataIncluded;
            _patientSyncDisVaccinationViewModel = patientSyncDisVaccinationViewModel;
        }

        public bool IsMaskedDataIncluded { get; set; }

        /// <summary>
        /// When true, the setters of LocalChecked and RemoteChecked ignore writes, which freezes
        /// the current Selection.
        /// </summary>
        public bool CheckedLocked { get; set; }

        public string SourceItem { get; set; }

        public string DestinationItem { get; set; }

        private DifferenceDisplayMode DisplayMode { get; set; }

        public CompareSelectionChoice Selection
        {
            get => _selection;
            set
            {
                // This guard means the parent callback and the notifications fire only on a real
                // change.
                if (_selection == value)
                {
                    return;
                }

                _selection = value;

                if (_patientSyncDisVaccinationViewModel != null)
                {
                    _patientSyncDisVaccinationViewModel.OnSelectionChanged();
                }

                RaisePropertyChanged(() => Selection);
                // Both check properties are computed from Selection, so both are raised on every
                // change.
                RaisePropertyChanged(() => LocalChecked);
                RaisePropertyChanged(() => RemoteChecked);
            }
        }

        public bool LocalChecked
        {
            get => Selection == CompareSelectionChoice.Local;
            set
            {
                if (CheckedLocked)
                {
                    return;
                }

                // Unchecking always sets None. For example, if Selection is Remote and false is
                // written here, Selection becomes None.
                Selection = value
                                ? CompareSelectionChoice.Local
                                : CompareSelectionChoice.None;
            }
        }

        public bool RemoteChecked
        {
            get => Selection == CompareSelectionChoice.Remote;
            set
            {
                // Masked data also blocks choosing the remote side, and RemoteCheckVisibility
                // hides that check as well.
                if (CheckedLocked || IsMaskedDataIncluded)
                {
                    return;
                }

                Selection = value
                                ? CompareSelectionChoice.Remote
                                : CompareSelectionChoice.None;
            }
        }

        public bool LocalCheckVisibility
        {
            get
            {
                return Source != null && DisplayMode != DifferenceDisplayMode.NotVisible;
            }
        }

        public bool RemoteCheckVisibility
        {
            get
            {
                return Destination != null &&
                       DisplayMode != DifferenceDisplayMode.NotVisible && !IsMaskedDataIncluded;
            }
        }

        public VaccinationDataContract Source
        {
            get { return _source; }
        }

        public VaccinationDataContract Destination
        {
            get { return _destination; }
        }

        /// <summary>
        /// A missing side formats as an empty string, so its column shows blank.
        /// </summary>
        private static string GetStringFormattedItem(VaccinationDataContract vaccinationItem)
        {
            if (vaccinationItem == null)
            {
                return string.Empty;
            }

            var stringBuilder = new StringBuilder();

            stringBuilder.Append(vaccinationItem.ProductDescription);
            stringBuilder.AppendLine();

            stringBuilder.AppendFormat(Resources.VaccinationDifferenceItemViewModel.VaccineDate, vaccinationItem.AdministrationDate.ToShortDateString());
            stringBuilder.AppendLine();

            stringBuilder.Append(EnumHelper<VaccineStatus>.GetLocalizedText(vaccinationItem.Status));

            // The refusal reason is appended in parentheses only when the status is Refused and
            // the current reason text is non-null.
            if (vaccinationItem.Status == VaccineStatus.Refused && vaccinationItem.VaccinationRefusalReason?.Text?.Current != null)
            {
                stringBuilder.AppendFormat(" ({0})", vaccinationItem.VaccinationRefusalReason.Text.Current);
            }

            // With a lot number, the expiration date follows it on the same line after a tab.
            // Without a lot number, the expiration date gets its own line.
            if (!string.IsNullOrEmpty(vaccinationItem.LotNumber))
            {
                stringBuilder.AppendLine();

                stringBuilder.AppendFormat(Resources.VaccinationDifferenceItemViewModel.LotNumber, vaccinationItem.LotNumber);

                if (vaccinationItem.ProductExpirationDate.HasValue)
                {
                    stringBuilder.Append("\t");
                    stringBuilder.AppendFormat(Resources.VaccinationDifferenceItemViewModel.ExpirationDate, vaccinationItem.ProductExpirationDate.Value.ToShortDateString());
                }
            }
            else if (vaccinationItem.ProductExpirationDate.HasValue)
            {
                stringBuilder.AppendLine();
                stringBuilder.AppendFormat(Resources.VaccinationDifferenceItemViewModel.ExpirationDate, vaccinationItem.ProductExpirationDate.Value.ToShortDateString());
            }

            if (vaccinationItem.AdministeredQty.HasValue)
            {
                stringBuilder.AppendLine();
                // The 0.## format keeps at most two decimals and drops trailing zeros, so 1.50
                // shows as 1.5 and 2 shows as 2.
                stringBuilder.AppendFormat(Resources.VaccinationDifferenceItemViewModel.AdministeredQty,
                                           vaccinationItem.AdministeredQty.Value.ToString("0.##"));
            }

            return stringBuilder.ToString();
        }
    }
}
