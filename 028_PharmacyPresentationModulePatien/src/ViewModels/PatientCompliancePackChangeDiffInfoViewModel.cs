/*
 * Turns one side of a compliance-pack change, taken either from a stored pack version or from a
 * prescription service, into display strings and an hours-of-administration grid for a
 * before/after comparison. Both public constructors chain to the protected one, which creates the
 * empty HoaRows collection, then fill the text properties and call SetHoaCalendarInfo last.
 * SetHoaCalendarInfo asks GetRowDescriptions for per-row labels, builds a header row of times from
 * GetFormattedTimeSpan, then one row per calendar row with a cell per time column, and finally
 * joins the calendar type, dates and instructions into HoaCalendarDetails. Missing strings become
 * empty, and the deferred and PRN flags become localized Yes/No text.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.DataHandler;
using PatientCompliancePackChangeDiffInfoViewModelResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientCompliancePackChangeDiffInfoViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infrastructure.Common.Helpers;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Each instance is filled once by a constructor; nothing here reloads it, though every text
    /// property raises change notification when set.
    /// </summary>
    public class PatientCompliancePackChangeDiffInfoViewModel
        : ContainerViewModel
    {
        /// <summary>
        /// Kept for the prescription constructor, which looks up discontinuation reason text
        /// through it.
        /// </summary>
        private readonly ICdmDataHandler _cdmDataHandler;

        #region ctor

        protected PatientCompliancePackChangeDiffInfoViewModel(
            ICdmDataHandler cdmDataHandler) : base(typeof(PatientCompliancePackChangeDiffInfoViewModel).Name)
        {
            _cdmDataHandler = cdmDataHandler;
            // Created before any derived constructor body runs, so SetHoaCalendarInfo can add rows
            // to it without a null check.
            HoaRows = new ObservableCollection<PatientCompliancePackChangeDiffInfoHoaRowViewModel>();
        }

        public PatientCompliancePackChangeDiffInfoViewModel(
            ICdmDataHandler cdmDataHandler,
            PatientCompliancePackVersionDetailDataContract versionDetail)
            : this(cdmDataHandler)
        {
            // A stored version always shows as active; only the prescription constructor derives a
            // status from data.
            RxStatus = PatientCompliancePackChangeDiffInfoViewModelResources.Active;
            Deferred = versionDetail.Deferred ? PatientCompliancePackChangeDiffInfoViewModelResources.Yes : PatientCompliancePackChangeDiffInfoViewModelResources.No;
            ProductName = versionDetail.ProductName ?? string.Empty;
            MedicationStrength = versionDetail.MedicationStrength ?? string.Empty;
            MedicationForm = versionDetail.MedicationForm ?? string.Empty;
            ProductIdentifier = versionDetail.ProductIdentifier ?? string.Empty;
            SigDecoded = versionDetail.SigDecoded ?? string.Empty;
            IndicationDecoded = versionDetail.IndicationDecoded ?? string.Empty;
            Prn = versionDetail.PRN ? PatientCompliancePackChangeDiffInfoViewModelResources.Yes : PatientCompliancePackChangeDiffInfoViewModelResources.No;
            // Must run after the chained constructor has created HoaRows; a null calendar leaves
            // the grid empty, HoaCalendarDataContract null and HoaCalendarDetails unset.
            SetHoaCalendarInfo(versionDetail.HoaCalendar);
        }

        public PatientCompliancePackChangeDiffInfoViewModel(
            ICdmDataHandler cdmDataHandler,
            PrescriptionServiceDataContract prescriptionService)
            : this(cdmDataHandler)
        {
            // RxStatus.None is shown with the Active text, and the full-transfer-out text is
            // appended in parentheses when the prescription is completely transferred out.
            if(prescriptionService.PrescriptionSpecific.RxStatus == Pharmacy.DataContract.Prescription.Enum.RxStatus.None)
            {
                RxStatus = PatientCompliancePackChangeDiffInfoViewModelResources.Active;

                if (prescriptionService.IsCompleteTransferOut())
                {
                    RxStatus += $" ({PatientCompliancePackChangeDiffInfoViewModelResources.FullTransferOut})";
                }
            }
            else
            {
                // Any other status shows its localized enum text; when a status detail id is
                // present and the discontinuation reason lookup returns a reason, its text is
                // appended in parentheses, otherwise the status stands alone.
                RxStatus = EnumHelper.GetLocalizedText(prescriptionService.PrescriptionSpecific.RxStatus);

                if(prescriptionService.PrescriptionSpecific.RxStatusDetail.HasValue)
                {
                    var r = _cdmDataHandler.ReadDiscontinuationReason(prescriptionService.PrescriptionSpecific.RxStatusDetail.Value);
                    if(r != null)
                    {
                        RxStatus += string.Format(" ({0})", r.Text);
                    }
                }
            }

            // Same mapping as the version constructor, but read from the Common part, with the
            // deferred state taken from IsDeferred.
            Deferred = prescriptionService.IsDeferred() ? PatientCompliancePackChangeDiffInfoViewModelResources.Yes : PatientCompliancePackChangeDiffInfoViewModelResources.No;
            ProductName = prescriptionService.Common.ProductName ?? string.Empty;
            MedicationStrength = prescriptionService.Common.MedicationStrength ?? string.Empty;
            MedicationForm = prescriptionService.Common.MedicationForm ?? string.Empty;
            ProductIdentifier = prescriptionService.Common.ProductIdentifier ?? string.Empty;
            SigDecoded = prescriptionService.Common.SigDecoded ?? string.Empty;
            IndicationDecoded = prescriptionService.Common.IndicationDecoded ?? string.Empty;
            Prn = prescriptionService.Common.IsPrn ? PatientCompliancePackChangeDiffInfoViewModelResources.Yes : PatientCompliancePackChangeDiffInfoViewModelResources.No;
            SetHoaCalendarInfo(prescriptionService.PrescriptionSpecific.HoaCalendar);
        }

        #endregion

        #region Property : HoaCalendarDataContract

        /// <summary>
        /// Kept so the parent view model can compare calendars; stays null when the source had no
        /// calendar.
        /// </summary>
        public HoaCalendarDataContract HoaCalendarDataContract { get; private set; }

        #endregion

        #region Property : RxStatus (String)

        private string _rxStatus;

        public string RxStatus
        {
            get
            {
                return _rxStatus;
            }
            set
            {
                _rxStatus = value;
                RaisePropertyChanged(() => RxStatus);
            }
        }

        #endregion

        #region Property : Deferred (String)

        private string _deferred;

        public string Deferred
        {
            get
            {
                return _deferred;
            }
            set
            {
                _deferred = value;
                RaisePropertyChanged(() => Deferred);
            }
        }

        #endregion

        #region Property : ProductName (String)

        private string _productName;

        public string ProductName
        {
            get
            {
                return _productName;
            }
            set
            {
                _productName = value;
                RaisePropertyChanged(() => ProductName);
            }
        }

        #endregion

        #region Property : MedicationStrength (String)

        private string _medicationStrength;

        public string MedicationStrength
        {
            get
            {
                return _medicationStrength;
            }
            set
            {
                _medicationStrength = value;
                RaisePropertyChanged(() => MedicationStrength);
            }
        }

        #endregion

        #region Property : MedicationForm (String)

        private string _medicationForm;

        public string MedicationForm
        {
            get
            {
                return _medicationForm;
            }
            set
            {
                _medicationForm = value;
                RaisePropertyChanged(() => MedicationForm);
            }
        }

        #endregion

        #region Property : ProductIdentifier (String)

        private string _productIdentifier;

        public string ProductIdentifier
        {
            get
            {
                return _productIdentifier;
            }
            set
            {
                _productIdentifier = value;
                RaisePropertyChanged(() => ProductIdentifier);
            }
        }

        #endregion

        #region Property : SigDecoded (String)

        private string _sigDecoded;

        public string SigDecoded
        {
            get
            {
                return _sigDecoded;
            }
            set
            {
                _sigDecoded = value;
                RaisePropertyChanged(() => SigDecoded);
            }
        }

        #endregion

        #region Property : IndicationDecoded (String)

        private string _indicationDecoded;

        public string IndicationDecoded
        {
            get
            {
                return _indicationDecoded;
            }
            set
            {
                _indicationDecoded = value;
                RaisePropertyChanged(() => IndicationDecoded);
            }
        }

        #endregion

        #region Property : PRN (String)

        private string _prn;

        public string Prn
        {
            get
            {
                return _prn;
            }
            set
            {
                _prn = value;
                RaisePropertyChanged(() => Prn);
            }
        }

        #endregion

        #region Property : HoaRows (ObservableCollection<PatientCompliancePackChangeDiffInfoHoaRowViewModel>)

        private ObservableCollection<PatientCompliancePackChangeDiffInfoHoaRowViewModel> _hoaRows;

        public ObservableCollection<PatientCompliancePackChangeDiffInfoHoaRowViewModel> HoaRows
        {
            get
            {
                return _hoaRows;
            }
            set
            {
                _hoaRows = value;
                RaisePropertyChanged(() => HoaRows);
            }
        }

        #endregion

        #region Property : HoaCalendarDetails (String)

        /// <summary>
        /// Lines joined with the environment newline by SetHoaCalendarInfo; null until a calendar
        /// is set.
        /// </summary>
        private string _hoaCalendarDetails;

        public string HoaCalendarDetails
        {
            get
            {
                return _hoaCalendarDetails;
            }
            set
            {
                _hoaCalendarDetails = value;
                RaisePropertyChanged(() => HoaCalendarDetails);
            }
        }

        #endregion

        #region Set HOA

        /// <summary>
        /// Fills HoaRows as a grid: the first row holds the administration times, then one row per
        /// calendar row in RowIndex order, each with one cell per column.
        /// </summary>
        private void SetHoaCalendarInfo(
            HoaCalendarDataContract hoaCalendar)
        {
            if (hoaCalendar == null) return;

            HoaCalendarDataContract = hoaCalendar;

            // Labels are positioned by RowIndex, so each row later looks up its label by index
            // rather than by list order.
            var rowDescriptions = GetRowDescriptions(hoaCalendar);
            // The header gets an empty row header when the data rows will carry labels and null
            // when they will not, keeping the header aligned with the data rows.
            var headerRow = new PatientCompliancePackChangeDiffInfoHoaRowViewModel(rowDescriptions.Any() ? string.Empty : null);

            // Columns are sorted by Hour here and again for every data row, so header times and
            // cell values line up column by column.
            foreach (var column in hoaCalendar.Columns.OrderBy(c => c.Hour))
            {
                var hour = GetFormattedTimeSpan(column.Hour);
                headerRow.Cells.Add(hour);
            }

            HoaRows.Add(headerRow);

            foreach (var row in hoaCalendar.Rows.OrderBy(r => r.RowIndex))
            {
                string rowHeader = null;
                if (rowDescriptions.Any())
                {
                    // When labels exist, a RowIndex beyond the list gets an empty label; for an
                    // even/odd calendar only index 0 has one.
                    rowHeader = rowDescriptions.ElementAtOrDefault(row.RowIndex) ?? string.Empty;
                }

                var r = new PatientCompliancePackChangeDiffInfoHoaRowViewModel(rowHeader);

                foreach (var column in hoaCalendar.Columns.OrderBy(c => c.Hour))
                {
                    // A value matches a cell by the row's RowIndex and CycleLength and the
                    // column's Hour; values missing their row or column never match, and if
                    // several match, the first wins.
                    var value = hoaCalendar.Values.FirstOrDefault(v =>
                        v.Row != null
                        &&
                        v.Column != null
                        &&
                        v.Row.RowIndex == row.RowIndex
                        &&
                        v.Row.CycleLength == row.CycleLength
                        &&
                        v.Column.Hour == column.Hour);

                    // An absent value, or one with no number, shows as an empty cell; otherwise
                    // the number's default ToString text is shown.
                    r.Cells.Add(value == null || !value.Value.HasValue
                        ? string.Empty
                        : value.Value.ToString());
                }

                HoaRows.Add(r);
            }

            var details = new List<string>();
            // First line is the calendar type; the second is the start date, with the end date on
            // the same line after three spaces when one exists; a third line holds the
            // instructions only when they are not blank.
            details.Add($"{PatientCompliancePackChangeDiffInfoViewModelResources.HoaCalendarType} {EnumHelper.GetLocalizedText(hoaCalendar.Type)}");

            if (hoaCalendar.EndDate.HasValue)
            {
                details.Add($"{PatientCompliancePackChangeDiffInfoViewModelResources.StartDate} {DateTimeFormatter.GetLocalizedDate(hoaCalendar.StartDate)}   {PatientCompliancePackChangeDiffInfoViewModelResources.EndDate} {DateTimeFormatter.GetLocalizedDate(hoaCalendar.EndDate.Value)}");
            }
            else
            {
                details.Add($"{PatientCompliancePackChangeDiffInfoViewModelResources.StartDate} {DateTimeFormatter.GetLocalizedDate(hoaCalendar.StartDate)}");
            }

            if (!string.IsNullOrWhiteSpace(hoaCalendar.CompliancePackInstructions))
            {
                details.Add($"{PatientCompliancePackChangeDiffInfoViewModelResources.Instructions} {hoaCalendar.CompliancePackInstructions}");
            }

            HoaCalendarDetails = string.Join(Environment.NewLine, details);
        }
        /// <summary>
        /// Formats a header time: outside French cultures the span is added to DateTime's zero
        /// value and shown as 12-hour time with the culture's AM/PM designator, e.g. 13:05 becomes
        /// 1:05 PM in English; French cultures get 24-hour zero-padded text, e.g. 8:00 becomes
        /// 08:00 and 13:05 stays 13:05.
        /// </summary>
        private string GetFormattedTimeSpan(
            TimeSpan ts)
        {
            var currentCulture = System.Globalization.CultureInfo.CurrentUICulture.Name;
            if (!Infrastructure.Common.Helpers.LanguageHelper.IsFrenchCulture(currentCulture))
            {
                var datetime = new DateTime();
                datetime = datetime.Add(ts);
                return datetime.ToString("h:mm tt");
            }
            
            // Only Hours and Minutes are used, so any days or seconds in the span are dropped.
            return string.Format("{0:D2}:{1:D2}", ts.Hours, ts.Minutes);
        }

        /// <summary>
        /// Builds row labels indexed by RowIndex; an unhandled calendar type, or an even/odd
        /// calendar without a day setting, yields an empty list, which makes SetHoaCalendarInfo
        /// pass null row headers.
        /// </summary>
        private List<string> GetRowDescriptions(
            HoaCalendarDataContract hoaCalendar)
        {
            var rowDescriptions = new List<string>();

            switch (hoaCalendar.Type)
            {
                // Weekly rows are labelled by position, index 0 Sunday through index 6 Saturday.
                case HoaCalendarType.Weekly:
                    rowDescriptions.Add(PatientCompliancePackChangeDiffInfoViewModelResources.Sunday);
                    rowDescriptions.Add(PatientCompliancePackChangeDiffInfoViewModelResources.Monday);
                    rowDescriptions.Add(PatientCompliancePackChangeDiffInfoViewModelResources.Tuesday);
                    rowDescriptions.Add(PatientCompliancePackChangeDiffInfoViewModelResources.Wednesday);
                    rowDescriptions.Add(PatientCompliancePackChangeDiffInfoViewModelResources.Thursday);
                    rowDescriptions.Add(PatientCompliancePackChangeDiffInfoViewModelResources.Friday);
                    rowDescriptions.Add(PatientCompliancePackChangeDiffInfoViewModelResources.Saturday);
                    break;
                case HoaCalendarType.Cyclic:
                    // Each cyclic row starts where the previous one ended: with start date S and
                    // cycle lengths 7 then 14, the labels are S (7) and S plus 7 days (14).
                    var rowDate = hoaCalendar.StartDate;
                    foreach (var row in hoaCalendar.Rows.OrderBy(r => r.RowIndex))
                    {
                        rowDescriptions.Add($"{DateTimeFormatter.GetLocalizedDate(rowDate, System.Globalization.CultureInfo.CurrentUICulture)} ({row.CycleLength})");
                        rowDate = rowDate.AddDays(row.CycleLength);
                    }
                    break;
                case HoaCalendarType.Daily:
                    foreach (var row in hoaCalendar.Rows.OrderBy(r => r.RowIndex))
                    {
                        // RowIndex is zero-based, so row 0 is labelled Day 1.
                        rowDescriptions.Add($"{PatientCompliancePackChangeDiffInfoViewModelResources.Day} {row.RowIndex + 1}");
                    }
                    break;
                case HoaCalendarType.EvenOddDay:
                    // Even/odd calendars get a single label at index 0, the even-day or odd-day
                    // text according to the setting.
                    if(hoaCalendar.EvenOddDay.HasValue)
                    {
                        var eoDescription = hoaCalendar.EvenOddDay.Value == HoaCalendarEvenOddDay.EvenDay
                            ? PatientCompliancePackChangeDiffInfoViewModelResources.EvenDay
                            : PatientCompliancePackChangeDiffInfoViewModelResources.OddDay;

                        rowDescriptions.Add(eoDescription);
                    }
                    break;
            }

            return rowDescriptions;
        }

        #endregion
    }
}
