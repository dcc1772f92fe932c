/*
 * Turns a list of appointments and a date range into the values an agenda printout template reads.
 * The constructor sorts the appointments into entry objects and records the date range, the
 * "appointments of" text, the selected appointment type and the annotation flag. Each property
 * tagged with PrintingMetaData then turns these into a display string or into the base class's
 * Collapsed or Visible value. The code treats RangeTo as an exclusive end: both the printed end
 * date and the single-day test use RangeTo.Date minus one day.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Printing.Data;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableAgendaDataContract : PrintableDataContract
    {
        public List<PrintableAgendaEntryDataContract> AgendaEntries { get; set; }
        /// <summary>
        /// Compared with RangeTo.Date minus one day using exact DateTime equality in
        /// IsForSingleDayVisibility, so a time of day on this value makes that test fail.
        /// </summary>
        public DateTime RangeFrom;
        /// <summary>
        /// Exclusive end of the range: the last day shown is the day before RangeTo.Date.
        /// </summary>
        public DateTime RangeTo;
        public string AppointmentsOf;
        public AppointmentTypeDataContract SelectedAppointmentType;
        public bool IsPrintingAnnotationSection;

        public PrintableAgendaDataContract(
            DateTime rangeFrom,
            DateTime rangeTo,
            string appointmentsOf,
            AppointmentTypeDataContract selectedAppointmentType,
            AppointmentsCollectionDataContract appointmentsCollection,
            bool isPrintingAnnotationSection,
            CultureInfo cultureInfo,
            TimeZoneInfo timeZoneInfo)
            : base(cultureInfo, timeZoneInfo)
        {
            RangeFrom = rangeFrom;
            RangeTo = rangeTo;
            AppointmentsOf = appointmentsOf;
            AgendaEntries = new List<PrintableAgendaEntryDataContract>();
            SelectedAppointmentType = selectedAppointmentType;
            IsPrintingAnnotationSection = isPrintingAnnotationSection;

            // Within each date, full-day appointments are listed first, then the rest by start
            // time. Each entry is told whether it is the first on its date, which is checked
            // against the entries already added, so the order of this loop sets where the date
            // headings fall.
            foreach (var appointment in appointmentsCollection.OrderBy(i => i.StartDate.Date)
                                                              .ThenByDescending(i => i.IsFullDay)
                                                              .ThenBy(i => i.StartDate))
            {
                // The first-on-date flag is true only when no entry added so far matches this
                // start date, so each appointment scans every entry added before it.
                AgendaEntries.Add(new PrintableAgendaEntryDataContract(
                                      appointment,
                                      selectedAppointmentType,
                                      !AgendaEntries.Any(i => i.IsSameDate(appointment.StartDate)),
                                      cultureInfo,
                                      timeZoneInfo));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaRangeDate)]
        public string AgendaRangeDate
        {
            get
            {
                var start = RangeFrom.ToString(this.CultureInfo.DateTimeFormat.ShortDatePattern, this.CultureInfo);
                // With RangeFrom at midnight of one day and RangeTo at midnight of the next, end
                // formats to the same day as start, and the method returns a single date.
                var end = RangeTo.Date.AddDays(-1).ToString(this.CultureInfo.DateTimeFormat.ShortDatePattern, this.CultureInfo);
                // Compares the formatted short dates, so a time of day on RangeFrom does not
                // matter here, unlike in IsForSingleDayVisibility.
                if (start == end)
                {
                    return start;
                }

                // Places the localized "from" label, the start date, the localized "to" label and
                // the end date in that order, separated by single spaces.
                return $"{GetLocalizedValue(PrintingTemplateTag.AgendaFromText, string.Empty)} {start} {GetLocalizedValue(PrintingTemplateTag.AgendaToText, string.Empty)} {end}";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AppointmentsOfValue)]
        public string AppointmentsOfValue
        {
            get
            {
                return AppointmentsOf;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AppointmentsOfVisibility)]
        public string AppointmentsOfVisibility
        {
            get
            {
                // This and AssignedVisibility are exact opposites, so the template shows exactly
                // one of the two sections.
                return string.IsNullOrWhiteSpace(AppointmentsOf) ? Collapsed : Visible;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AssignedVisibility)]
        public string AssignedVisibility
        {
            get
            {
                return string.IsNullOrWhiteSpace(AppointmentsOf) ? Visible : Collapsed;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaAppointmentTypeText)]
        public string AgendaAppointmentTypeText
        {
            get
            {
                // This text is the result when no type is selected or when the selected type
                // matches none of the tests below.
                var typeText = GetLocalizedValue(PrintingTemplateTag.AgendaAppointmentsText, string.Empty);
                if (SelectedAppointmentType != null)
                {
                    // The first test that matches wins. The influenza and COVID-19 checks come
                    // before IsVaccination, so a type that passes both a specific check and
                    // IsVaccination gets the specific text.
                    if (SelectedAppointmentType.IsGeneralConsultation())
                    {
                        typeText = GetLocalizedValue(PrintingTemplateTag.AgendaAppointmentsGeneralConsultationText, string.Empty);
                    }
                    else if (SelectedAppointmentType.IsSpecificAppointmentType(AppointmentType.InfluenzaVaccination))
                    {
                        typeText = GetLocalizedValue(PrintingTemplateTag.AgendaAppointmentsVaccinationInfluenzaText, string.Empty);
                    }
                    else if (SelectedAppointmentType.IsSpecificAppointmentType(AppointmentType.Covid19Vaccination))
                    {
                        typeText = GetLocalizedValue(PrintingTemplateTag.AgendaAppointmentsVaccinationCovid19Text, string.Empty);
                    }
                    else if (SelectedAppointmentType.IsVaccination())
                    {
                        typeText = GetLocalizedValue(PrintingTemplateTag.AgendaAppointmentsVaccinationText, string.Empty);
                    }
                    else if(SelectedAppointmentType.IsIdentityVerification())
                    {
                        typeText = GetLocalizedValue(PrintingTemplateTag.AgendaAppointmentsIdentityVerificationText, string.Empty);
                    }
                }

                return typeText;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.IsForSingleDayVisibility)]
        public string IsForSingleDayVisibility
        {
            get
            {
                // Collapsed when the range covers exactly one day, that is, when RangeFrom equals
                // the day before RangeTo.Date, time of day included.
                return RangeFrom == RangeTo.Date.AddDays(-1) ? Collapsed : Visible;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.IsFilteredByTypeVisibility)]
        public string IsFilteredByTypeVisibility
        {
            get
            {
                // Visible only when no appointment type was selected, and Collapsed whenever one
                // filters the agenda.
                return SelectedAppointmentType == null ? Visible : Collapsed;
            }
        }
    }
}
