/*
 * Supplies MAR and compliance pack values for the printable prescription service to print
 * templates. Each property tagged with PrintingMetaData exposes a string a template reads, and the
 * visibility properties turn boolean flags or non-blank text into Visible or Collapsed. HOA
 * headers combine the calendar header with the dose from PrescriptionHoaQty when
 * DisplayDosesInHourBox is set. GenerateMarChartContentData writes six tagged rows of daily
 * quantities and advances an internal day offset, so each later call starts at the day after those
 * already written.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing.Enum;
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Printing.Data
{
    //Rx Printings
    public partial class PrintablePrescriptionServiceDataContract : PrintableReceiptDataContract, ICloneable
    {
        #region PrintableMetaData

        #region MAR
        /// <summary>
        /// Returns the dose at a position among the HOA calendar values, or null when the calendar,
        /// its values, or that position are missing. For a calendar of type HoaCalendar the values
        /// are sorted by column hour before indexing, so index 0 is the earliest hour; any other
        /// calendar type yields the marker X instead of a number.
        /// </summary>
        public string PrescriptionHoaQty(int index)
        {
            string prescriptionHoaQty = default;

            if (PrescriptionServiceDataContract.PrescriptionSpecific.HoaCalendar != null &&
                PrescriptionServiceDataContract.PrescriptionSpecific.HoaCalendar.Values != null &&
                PrescriptionServiceDataContract.PrescriptionSpecific.HoaCalendar.Values.Count > index)
            {
                //se le calendrier est a des heures
                if (PrescriptionServiceDataContract.PrescriptionSpecific.HoaCalendar.Type == HoaCalendarType.HoaCalendar)
                {
                    //prleve les heures -> ajout l'heure avec la posologie
                    var valuesListToOrder = PrescriptionServiceDataContract.PrescriptionSpecific.HoaCalendar.Values;
                    // Sorting is by Hour only, so values sharing an hour keep their original
                    // relative order, since OrderBy is stable.
                    var valuesListOrdered = valuesListToOrder.OrderBy(i => i.Column.Hour).ToList();
                    // The format 0.## drops trailing zeros and keeps at most two decimals: 2
                    // prints as 2, 1.5 as 1.5 and 0.333 as 0.33.
                    prescriptionHoaQty = valuesListOrdered[index].Value.Value.ToString("0.##");
                }
                else
                {
                    prescriptionHoaQty = "X";
                }
            }

            return prescriptionHoaQty;
        }

        /// <summary>
        /// Template slot for the dose at the first sorted HOA position.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionHoaQty1)]
        public string PrescriptionHoaQty1
        {
            get
            {
                return PrescriptionHoaQty(0);
            }
        }

        /// <summary>
        /// Filled by GenerateMarChartContentData, which overwrites it on each call.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.MarChartContentData)]
        public string MarChartContentData { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionFirstServiceDate)]
        public string PrescriptionFirstServiceDate
        {
            get
            {
                // A missing first service date prints as null rather than as a formatted date.
                if (!PrescriptionServiceDataContract.PrescriptionSpecific.FirstServiceDate.HasValue)
                {
                    return null;
                }
                
                return ToShortDateString(PrescriptionServiceDataContract.PrescriptionSpecific.FirstServiceDate.Value, true);
            }
        }
        #endregion

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionMedicationLot)]
        public string PrescriptionMedicationLot
        {
            get
            {
                // An empty lot yields an empty string, so the label is not printed without a
                // value.
                if (string.IsNullOrEmpty(PrescriptionServiceDataContract.PrescriptionServiceSpecific.MedicationLot))
                {
                    return string.Empty;
                }

                // Concatenates the localized label, the localized colon, a space and then the lot
                // value.
                return GetLocalizedValue<PrintingTemplateTag>(PrintingTemplateTag.PrescriptionMedicationLotText) + GetLocalizedValue<PrintingTemplateTag>(PrintingTemplateTag.ColonText) + " " + PrescriptionServiceDataContract.PrescriptionServiceSpecific.MedicationLot;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionIncludeInCompliancePackVisibility)]
        public string PrescriptionIncludeInCompliancePackVisibility
        {
            get
            {
                // Visibility follows the localized inclusion text, so any non-blank text shows the
                // section.
                if (!String.IsNullOrWhiteSpace(PrescriptionIncludeInCompliancePack))
                {
                    return Visible;
                }
                return Collapsed;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionIncludeInCompliancePack)]
        public string PrescriptionIncludeInCompliancePack
        {
            get
            {
                // A prescription not included yields an empty string, which in turn collapses the
                // visibility property above.
                if (!PrescriptionServiceDataContract.PrescriptionSpecific.IncludeInCompliancePack) { return String.Empty; }
                return GetLocalizedValue<PrintingTemplateTag>(PrintingTemplateTag.PrescriptionIncludeInCompliancePackText);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionGroupingTitle)]
        public string PrescriptionGroupingTitle
        {
            get
            {
                return GroupingTitle;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionGroupingTitleVisibility)]
        public string PrescriptionGroupingTitleVisibility
        {
            get
            {
                // A blank or whitespace-only grouping title hides the title.
                if (!String.IsNullOrWhiteSpace(GroupingTitle))
                {
                    return Visible;
                }
                return Collapsed;
            }
        }

        #region Public Methods

        /// <summary>
        /// Writes six rows, each one tag with one Day attribute per displayed period; attribute
        /// indexes restart at 0 while the day passed to FormatQtyDayHoa is offset by the days
        /// already written. Example: with 7 days per call, the first call formats days 0 to 6 and
        /// the second days 7 to 13, both labelled Day0 to Day6.
        /// </summary>
        public void GenerateMarChartContentData(PrintableMedicationAdministrationRecordDataContract medicationAdministrationRecord)
        {
            var builder = new StringBuilder();

            // Six rows, the same count as the HoaHeader1 to HoaHeader6 slots; i is passed as the
            // row index to FormatQtyDayHoa.
            for (short i = 0; i < 6; i++)
            {
                builder.Append($"#BeginTag#data:{nameof(MarChartContentData)} ");
                for (short j = 0; j < medicationAdministrationRecord.NumberOfPeriodCountDisplayed; j++)
                {
                    builder.Append($"Day{j}=\"{PrintableHoaCalendarDataContract.FormatQtyDayHoa((short)(j + _previousDaysDisplayed), i)}\" ");
                }
                builder.Append(" /#EndTag#");
                builder.AppendLine();
            }

            // Replaces, rather than appends to, any earlier content.
            MarChartContentData = builder.ToString();

            // The offset advances only after writing, so this call used the old offset and the
            // next call starts at the following day.
            _previousDaysDisplayed += medicationAdministrationRecord.NumberOfPeriodCountDisplayed;
        }

        #endregion

        /// <summary>
        /// Header text for one of the six HOA slots: the calendar header, plus a new line and the
        /// dose from PrescriptionHoaQty when doses are shown in the hour box and both texts are
        /// non-blank. Returns an empty string when there is no printable calendar or header.
        /// </summary>
        private string GetHoaHeader(int index)
        {
            if (PrintableHoaCalendarDataContract != null && PrintableHoaCalendarDataContract.HoaHeader != null)
            {
                var hoaHeader = PrintableHoaCalendarDataContract.HoaHeader.HoaHeader(index);
                // The dose is appended only to a non-blank header and only when
                // DisplayDosesInHourBox is set; a blank header is returned unchanged.
                if (!string.IsNullOrWhiteSpace(hoaHeader) && DisplayDosesInHourBox)
                {
                    var qty = PrescriptionHoaQty(index);
                    if (!string.IsNullOrWhiteSpace(qty))
                    {
                        hoaHeader += NewLine + qty;
                    }
                }

                return hoaHeader;
            }
            return string.Empty;
        }

        /// <summary>
        /// HoaHeader1 to HoaHeader6 map template slots to header indexes 0 to 5.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.HoaHeader1)]
        public string HoaHeader1
        {
            get
            {
                return GetHoaHeader(0);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.HoaHeader2)]
        public string HoaHeader2
        {
            get
            {
                return GetHoaHeader(1);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.HoaHeader3)]
        public string HoaHeader3
        {
            get
            {
                return GetHoaHeader(2);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.HoaHeader4)]
        public string HoaHeader4
        {
            get
            {
                return GetHoaHeader(3);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.HoaHeader5)]
        public string HoaHeader5
        {
            get
            {
                return GetHoaHeader(4);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.HoaHeader6)]
        public string HoaHeader6
        {
            get
            {
                return GetHoaHeader(5);
            }
        }

        public string FaxNumberTagForFaxPreview { get; set; }

        public HealthProfessionalDataContract HealthProfessionalDataContractTagForFaxPreview { get; set;  }

        /// <summary>
        /// Read by GetHoaHeader to decide whether doses are added under each hour header.
        /// </summary>
        public bool DisplayDosesInHourBox { get; set; }

        public bool DisplayLastDispenseDate { get; set; }

        public bool DisplayIndicationAfterSIG { get; set; }

        public bool DisplayCompliancePackPreparationHeader { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPreparationHeaderVisibility)]
        public string CompliancePackPreparationHeaderVisibility
        {
            get
            {
                if (!DisplayCompliancePackPreparationHeader) { return Collapsed; }
                return Visible;
            }
        }

        public bool DisplayCompliancePackPreparationFooter { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPreparationFooterVisibility)]
        public string CompliancePackPreparationFooterVisibility
        {
            get
            {
                if (!DisplayCompliancePackPreparationFooter) { return Collapsed; }
                return Visible;
            }
        }

        public bool DisplayCompliancePackPreparationAdvancedHoaWarning { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPreparationAdvancedHoaWarningVisibility)]
        public string CompliancePackPreparationAdvancedHoaWarningVisibility
        {
            get
            {
                // The advanced HOA warning is shown only when both it and the footer are enabled,
                // so turning off the footer hides it too.
                if (!DisplayCompliancePackPreparationAdvancedHoaWarning || !DisplayCompliancePackPreparationFooter) { return Collapsed; }
                return Visible;
            }
        }

        /// <summary>
        /// The tablet and unit totals for the four periods are plain strings set by the caller and
        /// printed as given.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPreparationMorningPosologyTabletTotal)]
        public string CompliancePackPreparationMorningPosologyTabletTotal { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPreparationNoonPosologyTabletTotal)]
        public string CompliancePackPreparationNoonPosologyTabletTotal { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPreparationDinnerPosologyTabletTotal)]
        public string CompliancePackPreparationDinnerPosologyTabletTotal { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPreparationNightPosologyTabletTotal)]
        public string CompliancePackPreparationNightPosologyTabletTotal { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPreparationMorningPosologyUnitTotal)]
        public string CompliancePackPreparationMorningPosologyUnitTotal { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPreparationNoonPosologyUnitTotal)]
        public string CompliancePackPreparationNoonPosologyUnitTotal { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPreparationDinnerPosologyUnitTotal)]
        public string CompliancePackPreparationDinnerPosologyUnitTotal { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPreparationNightPosologyUnitTotal)]
        public string CompliancePackPreparationNightPosologyUnitTotal { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.CompliancePackPreparationSigMaxChar)]
        public string CompliancePackPreparationSigMaxChar { get; set; }

        public bool HasHighRiskProductCategory { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionProductHighRiskVisibility)]
        public string PrescriptionProductHighRiskVisibility
        {
            get
            {
                // Shown only when the caller flags a high-risk product category.
                if (!HasHighRiskProductCategory) { return Collapsed; }
                return Visible;
            }
        }
        #endregion
    }
}
