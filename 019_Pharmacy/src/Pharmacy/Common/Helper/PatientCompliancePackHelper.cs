/*
 * Builds the grid for a printed compliance pack: column headers that are either four fixed times
 * of day or specific administration hours, and one row per prescription holding one posology cell
 * per column. GetCompliancePackLayout picks the columns and maps each hour to its column index. It
 * then fills rows from prescription services or, when there are none, from pack version details.
 * Both routes pass through ProcessHoaCalendar, which either sums calendar values into the four
 * time-of-day slots through GetHoursPosology or puts each hour's value at its column index.
 * ProcessPosology turns a dose into display text. AreSameCompliancePack compares two packs by
 * dispensing code, printing format and printing preference.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.Common.Business.Prescription;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Printing.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PatientCompliancePackHelperResources = Pharmacy.Common.Resources.PatientCompliancePackHelper;

namespace Pharmacy.Common.Helper
{
    public static class PatientCompliancePackHelper
    {
        #region Public Methods
        /// <summary>
        /// Gets the compliance pack layout.
        /// </summary>
        /// <param name="services">The services (if specified)</param>
        /// <param name="patientCompliancePack">The PatientCompliancePack data contract</param>
        /// <param name="printingPreference">The related printing preference.</param>
        /// <param name="details">The compliance pack version details (used when no services are specified)</param>
        /// <param name="hoaCalendarDefinition">The active hour of administration calendar definition (if any)</param>
        /// <param name="patientGroup">The patient group data containing hour of administration parameters (if any)</param>
        /// <param name="timeZoneInfo">The time zone info of the selected pharmacy</param>
        /// <param name="percentBuffer">The percent buffer of the selected pharmacy</param>
        /// <param name="useNextRamqDispenseDate">The use next RAMQ dispense date value of the selected pharmacy</param>
        /// <returns>Returns the CompliancePackLayout</returns>
        public static CompliancePackLayoutDataContract GetCompliancePackLayout(List<PrescriptionServiceDataContract> services,
                                                                               PatientCompliancePackDataContract patientCompliancePack,
                                                                               PrintCompliancePackParamDataContract printingPreference, List<PatientCompliancePackVersionDetailDataContract> details,
                                                                               HoaCalendarDefinitionDataContract hoaCalendarDefinition, PatientGroupDataContract patientGroup,
                                                                               TimeZoneInfo timeZoneInfo, int percentBuffer, bool useNextRamqDispenseDate)
        {
            // The printing preference takes precedence over the pack's own setting; when both are
            // null the layout uses the four time-of-day slots.
            bool isHourOfAdministration = printingPreference != null
                                              ? printingPreference.AdministrationType == AdministrationType.HourOfAdministration
                                              : patientCompliancePack != null && patientCompliancePack.AdministrationType == AdministrationType.HourOfAdministration;

            // Uses the same precedence as the administration type: the preference first, then the
            // pack, then the enum's zero value.
            var cellsDispositionType = printingPreference?.CellsDispositionType ?? patientCompliancePack?.CellsDispositionType ?? 0; // Default is MorningNoonDinnerNight if not specified.
            var layout = new CompliancePackLayoutDataContract
            {
                Headers = new List<string>(),
                RxList = new List<CompliancePackLayoutRxDataContract>()
            };

            // In hour mode the columns are the distinct calendar hours of the services, or of the
            // details' full prescription services when no services are given. Passing true keeps
            // hours whose value is null or zero, so every scheduled hour gets a column. In slot
            // mode the columns are always 07:00, 12:00, 17:00 and 22:00.
            var timeSpans = isHourOfAdministration ? GetUniqueTimespans(services != null && services.Any() ? services : details?.Select(detail => detail.FullPrescriptionService), true)
                                                          : GetDefaultTimespans();
            if (cellsDispositionType == CompliancePackCellsDispositionType.OnlyHourOfAdministration && hoaCalendarDefinition != null)
            {
                var hoaDefinitionTimeSpans = hoaCalendarDefinition.ToListOfTimeSpan();
                // Adds every hour of the calendar definition as a column even when no prescription
                // uses it, without duplicates, in ascending order; for example {08:00, 20:00} with
                // a definition of {08:00, 12:00} gives {08:00, 12:00, 20:00}. This step runs in
                // slot mode too, so a definition hour can sit beside the four fixed slots.
                timeSpans = timeSpans.Except(hoaDefinitionTimeSpans).Union(hoaDefinitionTimeSpans).OrderBy(ts => ts).ToList();
            }

            var i = 0;
            // Maps each column hour to its position so a calendar value can be placed in the
            // matching cell. Dictionary.Add throws on a repeated key; both ways of building the
            // list remove duplicate hours.
            var timeSpanIndexes = new Dictionary<TimeSpan, int>();

            foreach (var timeSpan in timeSpans)
            {
                // Header order and index order come from the same loop, so header n names posology
                // cell n of every row.
                layout.Headers.Add(GetFormattedHour(timeSpan, isHourOfAdministration));
                timeSpanIndexes.Add(timeSpan, i);
                i++;
            }

            // Services win: details are read only when services are null or empty.
            if (services != null && services.Any())
            {
                foreach (PrescriptionServiceDataContract service in services)
                {
                    var rx = new CompliancePackLayoutRxDataContract
                    {
                        PrescriptionIdentifier = service.PrescriptionSpecific.PrescriptionIdentifier,
                        RxNumber = service.RxNumber().To8DigitsString(),
                        Product = string.Join(" ", service.Common.ProductName, service.Common.MedicationStrength,
                            service.Common.MedicationForm).Trim(), // Trim in case of missing Strength and / or Form
                        Sig = service.Common.SigDecoded,
                        Indication = service.Common.IndicationDecoded,
                        Posologies = new List<CompliancePackLayoutPosologyDataContract>(),
                        Deferred = service.IsDeferred(),
                        RxExpiryDate = service.PrescriptionSpecific.RxExpiryDate,
                        HoaCalendarEndDate = service.PrescriptionSpecific.HoaCalendar?.EndDate,
                        RenewableState = PrescriptionRules.GetRenewableState(
                                                            service,
                                                            timeZoneInfo,
                                                            percentBuffer,
                                                            useNextRamqDispenseDate,
                                                            out _),
                        StopDate = service.PrescriptionSpecific.StopDate
                    };

                    // Fills rx.Posologies in place, one entry per column, in the same order as the
                    // headers.
                    ProcessHoaCalendar(service.PrescriptionSpecific.HoaCalendar, isHourOfAdministration, rx.Posologies, hoaCalendarDefinition, patientGroup, timeSpans, timeSpanIndexes);


                    layout.RxList.Add(rx);
                }
            }
            else if (details != null && details.Any())
            {
                foreach (PatientCompliancePackVersionDetailDataContract detail in details)
                {
                    var rx = new CompliancePackLayoutRxDataContract();
                    // Without a full prescription service, the identifier, Rx number, dates,
                    // renewable state and stop date keep their default values. The product, sig
                    // and indication below still come from the detail's own fields.
                    if (detail.FullPrescriptionService != null)
                    {
                        rx.PrescriptionIdentifier = detail.FullPrescriptionService.PrescriptionSpecific.PrescriptionIdentifier;
                        rx.RxNumber = detail.FullPrescriptionService.RxNumber().To8DigitsString();
                        rx.RxExpiryDate = detail.FullPrescriptionService.PrescriptionSpecific.RxExpiryDate;
                        rx.HoaCalendarEndDate = detail.FullPrescriptionService.PrescriptionSpecific.HoaCalendar?.EndDate;
                        rx.RenewableState = PrescriptionRules.GetRenewableState(
                                                                detail.FullPrescriptionService,
                                                                timeZoneInfo,
                                                                percentBuffer,
                                                                useNextRamqDispenseDate,
                                                                out _);
                        rx.StopDate = detail.FullPrescriptionService.PrescriptionSpecific.StopDate;
                    }
                    
                    rx.Product = string.Join(" ", detail.ProductName, detail.MedicationStrength, detail.MedicationForm).Trim(); // Trim in case of missing Strength and / or Form
                    rx.Sig = detail.SigDecoded;
                    rx.Indication = detail.IndicationDecoded;
                    rx.Posologies = new List<CompliancePackLayoutPosologyDataContract>();
                    rx.Deferred = detail.Deferred;

                    // Uses the detail's own calendar, not the calendar of its full prescription
                    // service.
                    ProcessHoaCalendar(detail.HoaCalendar, isHourOfAdministration, rx.Posologies, hoaCalendarDefinition, patientGroup, timeSpans, timeSpanIndexes);

                    layout.RxList.Add(rx);
                }
            }

            return layout;
        }

        /// <summary>
        /// Fills one row's cells. Slot mode always adds exactly four entries: morning, noon, dinner
        /// and night. Hour mode adds one entry per column. A calendar that is missing or has no
        /// values yields null entries rather than empty posologies.
        /// </summary>
        private static void ProcessHoaCalendar(HoaCalendarDataContract hoaCalendar, bool isHourOfAdministration, List<CompliancePackLayoutPosologyDataContract> rxPosologies, HoaCalendarDefinitionDataContract hoaCalendarDefinition, PatientGroupDataContract patientGroup, List<TimeSpan> timeSpans, Dictionary<TimeSpan, int> timeSpanIndexes)
        {
            if (!isHourOfAdministration)
            {
                if (hoaCalendar != null && hoaCalendar.Values != null)
                {
                    // Each slot cell sums every calendar value whose hour the HoaTimeHelper
                    // predicate assigns to that slot, given the calendar definition and the
                    // patient's group.
                    rxPosologies.Add(GetHoursPosology(hoaCalendar, hoaCalendarDefinition, patientGroup?.Group, HoaTimeHelper.IsHourDuringMorning));
                    rxPosologies.Add(GetHoursPosology(hoaCalendar, hoaCalendarDefinition, patientGroup?.Group, HoaTimeHelper.IsHourDuringNoon));
                    rxPosologies.Add(GetHoursPosology(hoaCalendar, hoaCalendarDefinition, patientGroup?.Group, HoaTimeHelper.IsHourDuringDinner));
                    rxPosologies.Add(GetHoursPosology(hoaCalendar, hoaCalendarDefinition, patientGroup?.Group, HoaTimeHelper.IsHourDuringNight));
                }
                else
                {
                    // No scheduled hour of administration
                    for (var i = 0; i < 4; i++)
                        rxPosologies.Add(null);
                }
            }
            else
            {
                if (hoaCalendar != null && hoaCalendar.Values != null)
                {
                    // Pre-creates an empty cell per column, so columns with no matching calendar
                    // value stay blank instead of being skipped.
                    foreach (var _ in timeSpans)
                    {
                        // Add a posology for each timespan
                        rxPosologies.Add(new CompliancePackLayoutPosologyDataContract());
                    }
                }

                foreach (var timeSpan in timeSpans)
                {
                    if (hoaCalendar != null && hoaCalendar.Values != null)
                    {
                        // Only the first value found for a given hour is shown; later values for
                        // the same hour are ignored.
                        var hoaPosoValue = hoaCalendar.Values.FirstOrDefault(hoa =>
                                                                                 hoa.Column != null &&
                                                                                 hoa.Column.Hour == timeSpan);
                        if (timeSpanIndexes.ContainsKey(timeSpan) && hoaPosoValue != null)
                        {
                            // A matching entry whose Value is null leaves the pre-created cell
                            // empty, with no value and no text.
                            if (hoaPosoValue.Value != null)
                            {
                                var posologyIndex = timeSpanIndexes[timeSpan];
                                if (rxPosologies.Count > posologyIndex)
                                {
                                    // Formats the dose into the cell at the column's index,
                                    // modifying the posology already in the list.
                                    ProcessPosology(rxPosologies[posologyIndex], hoaPosoValue.Value.Value, hoaCalendar);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no calendar values this branch runs once per column, so the row
                        // still gets one null cell per header.
                        rxPosologies.Add(null);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the unique timespans for etiquettes.
        /// </summary>
        /// <param name="prescriptionServices">The prescription services.</param>
        /// <param name="dontCheckForHoaValue">if set to <c>true</c>, does not check for not-null hoa value.</param>
        /// <returns>List&lt;TimeSpan&gt;.</returns>
        private static List<TimeSpan> GetUniqueTimespans(IEnumerable<PrescriptionServiceDataContract> prescriptionServices, bool dontCheckForHoaValue = false)
        {
            // Null or empty input gives no columns.
            if (prescriptionServices != null && prescriptionServices.Any())
            {
                // Skips null services and services whose calendar or values are missing. Unless
                // dontCheckForHoaValue is true, only positive values count. Hours are grouped so
                // each appears once and are returned in ascending order.
                return prescriptionServices
                        .Where(pr => pr != null && pr.PrescriptionSpecific.HoaCalendar != null && pr.PrescriptionSpecific.HoaCalendar.Values != null)
                        .SelectMany(p => p.PrescriptionSpecific.HoaCalendar.Values)
                        .Where(hoav => dontCheckForHoaValue || (hoav.Value.HasValue && hoav.Value > 0))
                        .Select(hoa => hoa.Column)
                        .Where(c => c != null)
                        .GroupBy(c => c.Hour)
                        .Select(grp => grp.First())
                        .OrderBy(g => g.Hour)
                        .Select(g => g.Hour)
                        .ToList();
            }

            return new List<TimeSpan>();
        }

        /// <summary>
        /// Gets the default timespans without hour of administration.
        /// </summary>
        /// <returns>List&lt;TimeSpan&gt;.</returns>
        private static List<TimeSpan> GetDefaultTimespans()
        {
            // GetFormattedHour recognises these four hours by their Hours component and maps them
            // to the time-of-day labels.
            return new List<TimeSpan>
            {
                new TimeSpan(7, 0, 0),
                new TimeSpan(12, 0, 0),
                new TimeSpan(17, 0, 0),
                new TimeSpan(22, 0, 0)
            };
        }

        /// <summary>
        /// Gets the formatted hour.
        /// </summary>
        /// <param name="timeSpan">The time span.</param>
        /// <param name="isHourOfAdministration">if set to <c>true</c> is hour of administration.</param>
        /// <returns>System.String.</returns>
        private static string GetFormattedHour(TimeSpan timeSpan, bool isHourOfAdministration)
        {
            if (!isHourOfAdministration)
            {
                // Any other hour, such as a definition hour added to the slot columns, gets an
                // empty header.
                return timeSpan.Hours == 7
                           ? PatientCompliancePackHelperResources.Morning :
                       timeSpan.Hours == 12
                           ? PatientCompliancePackHelperResources.Noon :
                       timeSpan.Hours == 17
                           ? PatientCompliancePackHelperResources.Dinner :
                       timeSpan.Hours == 22
                           ? PatientCompliancePackHelperResources.Night
                           : string.Empty;
            }

            DateTime dt = DateTime.Today;
            dt = dt.Add(timeSpan);
            // Adds the time span to today's midnight and formats it with the current culture's
            // short time pattern; for example 14:30 prints as "2:30 PM" in en-US.
            return dt.ToString("t", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Gets the posology for the hours matched by the filter function.
        /// </summary>
        /// <param name="hoaCalendar">The hoa.</param>
        /// <param name="hoaCalendarDefinition">The hoa definition</param>
        /// <param name="group">The group</param>
        /// <param name="hoursPosologyFunc">The filter function</param>
        /// <returns>Pharmacy.DataContract.CompliancePack.CompliancePackLayoutPosologyDataContract.</returns>
        private static CompliancePackLayoutPosologyDataContract GetHoursPosology(HoaCalendarDataContract hoaCalendar, HoaCalendarDefinitionDataContract hoaCalendarDefinition, GroupDataContract group, Func<HoaCalendarDefinitionDataContract, GroupDataContract, TimeSpan, bool> hoursPosologyFunc)
        {
            // A calendar that is missing or has no values yields an empty posology with no value
            // and no text.
            var posology = new CompliancePackLayoutPosologyDataContract();
            if (hoaCalendar == null || hoaCalendar.Values == null) return posology;
            // Despite the name, this holds the total for whichever slot hoursPosologyFunc selects.
            // Entries without a column or value are left out, and if nothing matches, Sum returns
            // 0, which ProcessPosology leaves as an empty cell.
            var morningPosologyValue = hoaCalendar.Values.Where(v =>
            {
                if (v.Column != null)
                {
                    return v.Value.HasValue && hoursPosologyFunc(hoaCalendarDefinition, group, v.Column.Hour);
                }
                return false;
            }).Sum(v => v.Value.Value);
            ProcessPosology(posology, morningPosologyValue, hoaCalendar);
            return posology;
        }

        private static void ProcessPosology(CompliancePackLayoutPosologyDataContract posology, double posologyValue, HoaCalendarDataContract hoaCalendar)
        {
            // Value is set only for positive doses, so zero or negative doses leave it unchanged.
            if (posologyValue > 0)
            {
                posology.Value = posologyValue;
            }
            var result = string.Empty;

            if (hoaCalendar.Type == HoaCalendarType.Variable)
            {
                // Text for variable calendars uses the absolute value, while Value above was set
                // only when the dose was positive.
                posologyValue = Math.Abs(posologyValue);

                if (posologyValue > 0)
                {
                    var integer = Math.Truncate(posologyValue);
                    var before = integer > 0 ? (integer + " ") : string.Empty;
                    var decimalValue = posologyValue - integer;

                    // Equals compares exact doubles, so only exact quarter fractions match;
                    // quarters are exact in binary, so 1.75 splits into integer 1 and decimal 0.75
                    // and gives "1 ¾", while 0.5 gives "½".
                    if (Equals(decimalValue, 0.25))
                    {
                        result = $"{before}¼";
                    }
                    else if (Equals(decimalValue, 0.5))
                    {
                        result = $"{before}½";
                    }
                    else if (Equals(decimalValue, 0.75))
                    {
                        result = $"{before}¾";
                    }
                    else
                    {
                        // Whole and other fractional doses print as plain numbers in the current
                        // culture; for example 2 gives "2" and 1.3 gives "1.3".
                        result = posologyValue.ToString();
                    }
                }
            }
            else
            {
                // Non-variable calendars only mark that a dose is due: a positive dose shows "X"
                // and is flagged as a warning, and zero or negative shows nothing and clears the
                // flag.
                result = posologyValue > 0 ? "X" : string.Empty;
                posology.IsWarning = posologyValue > 0;
            }

            posology.DisplayText = result;
        }

        /// <summary>
        /// Returns true if the two compliance packs are the same.
        /// </summary>
        /// <param name="dc1">The first compliance pack.</param>
        /// <param name="dc2">The second compliance pack.</param>
        /// <returns><c>true</c> if the two compliance packs are the same; otherwise <c>false</c>.</returns>
        public static bool AreSameCompliancePack(IPatientCompliancePackComparable dc1, IPatientCompliancePackComparable dc2)
        {
            // Both arguments are dereferenced at once, so neither may be null. Only in this first
            // check do a null dispensing code and Guid.Empty count as the same; if both packs have
            // no code, no format and no preference, they match.
            if ((dc1.DispensingCode == null || dc1.DispensingCode == Guid.Empty)
                && (dc2.DispensingCode == null || dc2.DispensingCode == Guid.Empty)
                && dc1.PrintingFormat == null && dc2.PrintingFormat == null && dc1.PrintingPreference == null && dc2.PrintingPreference == null)
            {
                return true;
            }

            // Here the nullable codes are compared directly, so null and Guid.Empty differ; for
            // example a null code against Guid.Empty with a format present returns false.
            if (dc1.DispensingCode == dc2.DispensingCode)
            {
                // With equal codes, the packs match when neither has a format or preference, or
                // when both formats are present and equal by ==.
                if ((dc1.PrintingFormat == null && dc2.PrintingFormat == null && dc1.PrintingPreference == null && dc2.PrintingPreference == null)
                    || (dc1.PrintingFormat != null && dc2.PrintingFormat != null && dc1.PrintingFormat == dc2.PrintingFormat))
                {
                    return true;
                }

                // Formats that differ or are one-sided can still match when both preferences share
                // a UniqueId, but a shared empty UniqueId never counts as a match.
                if (dc1.PrintingPreference != null && dc2.PrintingPreference != null &&
                    dc1.PrintingPreference.UniqueId == dc2.PrintingPreference.UniqueId)
                {
                    return dc1.PrintingPreference.UniqueId != Guid.Empty;
                }
                return false;
            }
            return false;
        }

        #endregion
    }
}
