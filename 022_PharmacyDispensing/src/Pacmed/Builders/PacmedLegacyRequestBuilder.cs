/*
 * Turns a PacmedInputDataContract into fixed-width text records, one newline-terminated line per
 * dose, and a parallel list of PacmedContent entries that mirrors every line written. Build starts
 * the list and calls CreateBatch, which walks each patient payload and hands its prescription
 * services to CreateBatchPatientRxs. That method sends PRN services to CreatePrnEntry (one line at
 * the packaging start date) and scheduled services to CreateBatchPatientRxItemsDoseAministration,
 * which expands the HOA calendar over the packaging window. Both paths end in CreateRxEntry, which
 * writes the fields in a fixed order into one shared StringBuilder and adds the matching content
 * entry.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Dispensing.Base;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Pharmacy.Dispensing.Pacmed.Constants;
using Infrastructure.Common;
using Infrastructure.Common.Extension;
using Pharmacy.Dispensing.Extension;
using Unity;

namespace Pharmacy.Dispensing.Pacmed.Builders
{
    /// <summary>
    /// Writes legacy PacMed batch lines; the StringBuilder and content list are passed between the
    /// private methods, so lines appear in patient order, then prescription-service order, then
    /// date order.
    /// </summary>
    public class PacmedLegacyRequestBuilder : RequestBuilderBase<PacmedInputDataContract, List<PacmedContent>>, IPacmedLegacyRequestBuilder
    {
        /// <summary>
        /// Always starts with a fresh content list, so entries from earlier calls never carry over
        /// into this batch.
        /// </summary>
        public override string Build(Guid messageId, PacmedInputDataContract request, out List<PacmedContent> pacmedContents)
        {
            pacmedContents = new List<PacmedContent>();
            return CreateBatch(request, ref pacmedContents);
        }

        /// <summary>
        /// Picks the code for the CPRN field: "P" for PRN services, otherwise a letter taken from
        /// the packaging type of the PacMed compliance pack that applies; empty when no such pack
        /// is found.
        /// </summary>
        private string GetPrnOrCompliancePackPackagingTypeCode(PatientDataContract patient, PrescriptionServiceDataContract ps)
        {
            if (ps == null)
            {
                return string.Empty;
            }
            if (ps.Common.IsPrn)
            {
                return "P";
            }
            // Single throws unless exactly one hardcoded compliance pack has the PacMed printing
            // type; its UniqueId is the key matched against item codes below.
            CompliancePackDataContract pacmedCompliancePack = HardcodedCollections.GetCompliancePacks()
                    .Single(cp => cp.CompliancePackPrintingType == CompliancePackPrintingType.PacMed);
            PharmacyCompliancePackDataContract compliancePack = null;
            // With dispensing options taken from the prescription, only the prescription's own
            // packs are searched, and only when the service is included in a compliance pack.
            if (ps.PrescriptionSpecific.IncludeInCompliancePack && ps.PrescriptionSpecific.IsDispensingOptionsFromPrescription &&
                ps.PrescriptionSpecific.PharmacyCompliancePacks != null)
            {
                compliancePack = ps.PrescriptionSpecific.PharmacyCompliancePacks.FirstOrDefault(cp => cp.ItemCode != null && cp.ItemCode.UniqueId == pacmedCompliancePack.UniqueId);
            }
            else if (!ps.PrescriptionSpecific.IsDispensingOptionsFromPrescription && patient.PharmacyCompliancePackCollection != null)
            {
                compliancePack = patient.PharmacyCompliancePackCollection.FirstOrDefault(cp => cp.ItemCode != null && cp.ItemCode.UniqueId == pacmedCompliancePack.UniqueId && cp.IsDefaultOption);
            }
            if (compliancePack != null)
            {

                // Ultrasonic maps to "U", HeatSealing to "M" and an unset type of 0 to "?"; any
                // other packaging type falls through to the empty result.
                if (compliancePack.PackagingType == (long)CompliancePackSealingType.Ultrasonic)
                {
                    return "U";
                }
                else if (compliancePack.PackagingType == (long)CompliancePackSealingType.HeatSealing)
                {
                    return "M";
                }
                else if (compliancePack.PackagingType == 0)
                {
                    return "?";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the lines for every patient in payload order and returns the whole batch as one
        /// string.
        /// </summary>
        private string CreateBatch(PacmedInputDataContract request, ref List<PacmedContent> pacmedContents)
        {
            IPharmacyCdmServiceSimpleClient proxy = GlobalContainer.Unity.Resolve<IPharmacyCdmServiceSimpleClient>();
            var sb = new StringBuilder();
            for (int patientIndex = 0; patientIndex < request.Payload.Count; patientIndex++)
            {
                PrescriptionServicesDataContract pss = request.Payload[patientIndex].PrescriptionServices;
                CreateBatchPatientRxs(request, patientIndex, pss, sb, ref pacmedContents);
            }
            // Runs only after all lines are built, so every content entry, whichever path created
            // it, ends up marked with the PR file type.
            pacmedContents?.ForEach(((p) =>
            {
                p.CompliancePackFileType = CompliancePackFileType.PR;
            }));
            return sb.ToString();
        }

        /// <summary>
        /// A PRN service gets a single line dated at the packaging start date; qty is passed as
        /// null because CreateRxEntry takes a PRN quantity from QtyIssued instead.
        /// </summary>
        private void CreatePrnEntry(PacmedInputDataContract request, PrescriptionServiceDataContract prescriptionService, int patientIndex, StringBuilder sb, ref List<PacmedContent> pacmedContents)
        {
            PatientDataContract patient = request.Payload[patientIndex].Patient;
            PatientGroupDataContract pg = null;
            // Only the first patient group is used for the institution fields; with no groups,
            // null is passed and CreateEntryGroup writes its defaults.
            if (patient.PatientGroups != null && patient.PatientGroups.Any())
            {
                pg = patient.PatientGroups.FirstOrDefault();
            }
            DateTime currentDate = request.PackagingStartDate;
            CreateRxEntry(request, patient, prescriptionService, pg, currentDate, null, sb, ref pacmedContents);
        }

        /// <summary>
        /// Expands a service's HOA calendar into one line per scheduled dose for each day of the
        /// packaging window, NumberOfDays days starting at PackagingStartDate.
        /// </summary>
        private void CreateBatchPatientRxItemsDoseAministration(PacmedInputDataContract request, PrescriptionServiceDataContract prescriptionService, int patientIndex, StringBuilder sb, ref List<PacmedContent> pacmedContents)
        {
            HoaCalendarDataContract calendar = prescriptionService.PrescriptionSpecific.HoaCalendar;
            if (calendar == null)
            {
                return;
            }
            var calendarStartDate = calendar.StartDate.Date;
            Dictionary<int, DateTime> calendarRowDateLookup = null;
            PatientDataContract patient = request.Payload[patientIndex].Patient;
            PatientGroupDataContract pg = null;
            if (patient.PatientGroups != null && patient.PatientGroups.Any())
            {
                pg = patient.PatientGroups.FirstOrDefault();
            }
            // Only cells holding a value take part, sorted by row then hour; the query is deferred
            // and is enumerated again for each day, so each day's lines follow this order.
            var hoaValues = calendar.Values.Where(value => value.Value.HasValue).OrderBy(value => value.Row.RowIndex).ThenBy(value => value.Column.Hour);
            // Create a lookup table for the dates that correspond to the beginning of each cycle
            if (calendar.Type == HoaCalendarType.Advanced)
            {
                // For Advanced calendars each row starts after all earlier rows' cycles: with
                // cycle lengths 7, 14 and 7, rows 0, 1 and 2 start at day 0, 7 and 21 after the
                // calendar start.
                calendarRowDateLookup = calendar.Rows.OrderBy(row => row.RowIndex).ToDictionary(calendarRow => calendarRow.RowIndex,
                    calendarRow => calendarStartDate.AddDays(
                        calendar.Rows.Where(row => row.RowIndex < calendarRow.RowIndex).Sum(row => row.CycleLength)));
            }
            for (int i = 0; i < request.NumberOfDays; i++)
            {
                DateTime currentDate = request.PackagingStartDate.Date.AddDays(i);
                // Days before the calendar's start or after its end date produce no lines, even
                // inside the packaging window.
                if (currentDate < calendarStartDate)
                {
                    continue;
                }
                if (calendar.EndDate != null && currentDate > calendar.EndDate.Value.Date)
                {
                    continue;
                }
                foreach (var value in hoaValues)
                {
                    switch (calendar.Type)
                    {
                        // Daily calendars write every valued cell on every day, whatever its row.
                        case HoaCalendarType.Daily:
                            DateTime hourDateTime = currentDate.Add(value.Column.Hour);
                            CreateRxEntry(request, patient, prescriptionService, pg, hourDateTime, value.Value, sb, ref pacmedContents);
                            break;

                        case HoaCalendarType.Weekly:
                            // Row indexes are matched against DayOfWeek as an integer, where
                            // Sunday is 0 and Saturday is 6.
                            if ((int)currentDate.DayOfWeek == value.Row.RowIndex)
                            {
                                DateTime weeklyHourDateTime = currentDate.Add(value.Column.Hour);
                                CreateRxEntry(request, patient, prescriptionService, pg, weeklyHourDateTime, value.Value, sb, ref pacmedContents);
                            }
                            break;

                        case HoaCalendarType.Monthly:
                            // Monthly doses fall on days whose day of month equals the calendar
                            // start day; a start on the 31st matches only months that have a 31st.
                            if (currentDate.Day == calendarStartDate.Day)
                            {
                                DateTime monthlyHourDateTime = currentDate.Add(value.Column.Hour);
                                CreateRxEntry(request, patient, prescriptionService, pg, monthlyHourDateTime, value.Value, sb, ref pacmedContents);
                            }
                            break;

                        case HoaCalendarType.Advanced:
                            // A row is active from its start date in the lookup up to, but not
                            // including, that date plus its cycle length.
                            if (currentDate >= calendarRowDateLookup[value.Row.RowIndex] && currentDate < calendarRowDateLookup[value.Row.RowIndex].AddDays(value.Row.CycleLength))
                            {
                                DateTime cyclicHourDateTime = currentDate.Add(value.Column.Hour);
                                CreateRxEntry(request, patient, prescriptionService, pg, cyclicHourDateTime, value.Value, sb, ref pacmedContents);
                            }
                            break;
                        case HoaCalendarType.Cyclic:
                            // Rows rotate day by day: with 3 rows, a day 4 days after the start
                            // gives 4 % 3 = 1, so only row 1 cells are written.
                            if (value.Row.RowIndex == (currentDate - calendarStartDate).Days % calendar.Rows.Count)
                            {
                                DateTime rotationHourDateTime = currentDate.Add(value.Column.Hour);
                                CreateRxEntry(request, patient, prescriptionService, pg, rotationHourDateTime, value.Value, sb, ref pacmedContents);
                            }
                            break;
                        case HoaCalendarType.EvenOddDay:
                            // Needs EvenOddDay to be set; day-of-month parity then decides, so the
                            // 31st and the 1st, both odd, are consecutive matching days.
                            if (calendar.EvenOddDay.HasValue
                                && ((calendar.EvenOddDay.Value == HoaCalendarEvenOddDay.EvenDay && currentDate.Day % 2 == 0)
                                || (calendar.EvenOddDay.Value == HoaCalendarEvenOddDay.OddDay && currentDate.Day % 2 != 0)))
                            {
                                DateTime evenOddDaysHourDateTime = currentDate.Add(value.Column.Hour);
                                CreateRxEntry(request, patient, prescriptionService, pg, evenOddDaysHourDateTime, value.Value, sb, ref pacmedContents);
                            }
                            break;
                        default:
                            // Any calendar type not handled above stops the whole batch with an
                            // exception.
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }
        }

        /// <summary>
        /// A service may take both branches only if it is PRN, which the first test excludes; a
        /// non-PRN service without a calendar writes no line.
        /// </summary>
        private void CreateBatchPatientRxs(PacmedInputDataContract request, int patientIndex, IEnumerable<PrescriptionServiceDataContract> prescriptionServices, StringBuilder sb, ref List<PacmedContent> pacmedContents)
        {
            foreach (var prescriptionService in prescriptionServices)
            {
                if (!prescriptionService.Common.IsPrn && prescriptionService.PrescriptionSpecific.HoaCalendar != null)
                {
                    CreateBatchPatientRxItemsDoseAministration(request, prescriptionService, patientIndex, sb, ref pacmedContents);
                }
                if (prescriptionService.Common.IsPrn)
                {
                    CreatePrnEntry(request, prescriptionService, patientIndex, sb, ref pacmedContents);
                }
            }
        }

        /// <summary>
        /// Writes the patient identifier, address and city fields; address pieces are joined as
        /// unit followed by "-", then street number, street name and postal code, each followed by
        /// a space.
        /// </summary>
        private void CreateEntryPatient(PatientDataContract patient, StringBuilder sb)
        {
            var patientAddress = new StringBuilder();
            if (patient.AddressHome != null)
            {
                patientAddress.AppendFormat("{0}",
                    string.IsNullOrEmpty(patient.AddressHome.UnitSuiteApt) ? string.Empty : patient.AddressHome.UnitSuiteApt + "-");
                patientAddress.AppendFormat("{0} ",
                    patient.AddressHome.StreetNumber.HasValue ? patient.AddressHome.StreetNumber.Value.ToString() : string.Empty);
                patientAddress.AppendFormat("{0} ", patient.AddressHome.StreetName);
                patientAddress.AppendFormat("{0} ", patient.AddressHome.PostalCode);
            }

            // Keeps the last PATIENT_ID characters of the 32-character "N" form of the Guid;
            // Substring throws if that length is more than 32.
            sb.AppendFormat(PacMedLegacyFormat.PATIENT_ID,
                patient.UniqueId.ToString("N")
                .Substring(patient.UniqueId.ToString("N").Length - (int)PacMedLegacyLength.PATIENT_ID, (int)PacMedLegacyLength.PATIENT_ID));
            sb.AppendFormat(PacMedLegacyFormat.PATIENT_ADDRESS, patientAddress.ToString().Take((int)PacMedLegacyLength.PATIENT_ADDRESS));
            sb.AppendFormat(PacMedLegacyFormat.PATIENT_CITY, patientAddress.ToString().Take((int)PacMedLegacyLength.PATIENT_CITY));
        }

        /// <summary>
        /// Writes the institution fields from the patient group, falling back to empty values when
        /// no group is given.
        /// </summary>
        private void CreateEntryGroup(PatientGroupDataContract patientGroup, StringBuilder sb)
        {
            string institutionName = string.Empty;
            string institutionWing = string.Empty;
            string institutionFloor = string.Empty;
            string institutionRoom = string.Empty;
            string institutionBed = string.Empty;

            if (patientGroup != null)
            {
                institutionName = patientGroup.Group != null ? patientGroup.Group.Number : string.Empty;
                institutionWing = patientGroup.Wing;
                institutionFloor = patientGroup.Floor;
                institutionRoom = patientGroup.Room;
                institutionBed = patientGroup.Bed;
            }

            // An empty group number is written as "DEFAULT" rather than left blank.
            sb.AppendFormat(PacMedLegacyFormat.INSTITUTION_NAME, string.IsNullOrEmpty(institutionName) ? "DEFAULT" : institutionName.Take((int)PacMedLegacyLength.INSTITUTION_NAME));
            sb.AppendFormat(PacMedLegacyFormat.INSTITUTION_FLOOR_LEVEL, institutionFloor.Take((int)PacMedLegacyLength.INSTITUTION_FLOOR_LEVEL));
            sb.AppendFormat(PacMedLegacyFormat.INSTITUTION_ROOM_NUMBER, institutionRoom.Take((int)PacMedLegacyLength.INSTITUTION_ROOM_NUMBER));
            sb.AppendFormat(PacMedLegacyFormat.INSTITUTION_BED_NUMBER, institutionBed.Take((int)PacMedLegacyLength.INSTITUTION_BED_NUMBER));
        }

        /// <summary>
        /// Writes one complete record, with the field order fixed by this method, and then records
        /// a PacmedContent for it; every field format and width comes from PacMedLegacyFormat and
        /// PacMedLegacyLength.
        /// </summary>
        private void CreateRxEntry(PacmedInputDataContract request, PatientDataContract patient, PrescriptionServiceDataContract prescriptionService, PatientGroupDataContract patientGroup,
             DateTime administrationDate, double? qty, StringBuilder sb, ref List<PacmedContent> pacmedContents)
        {
            // A missing product identifier is written as eight zeros, both here and in the
            // repeated drug id near the end of the line.
            string localDrugId = string.IsNullOrEmpty(prescriptionService.Common.ProductIdentifier) ? "00000000" : prescriptionService.Common.ProductIdentifier;
            sb.AppendFormat(PacMedLegacyFormat.PATIENT_FULL_NAME, string.Format("{0} {1}", patient.LastName, patient.FirstName).Take((int)PacMedLegacyLength.PATIENT_FULL_NAME));
            sb.AppendFormat(PacMedLegacyFormat.LOCAL_DRUG_ID, localDrugId.Take((int)PacMedLegacyLength.LOCAL_DRUG_ID));
            sb.AppendFormat(PacMedLegacyFormat.ADMINISTRATION_DATE, administrationDate.ToString(PacMedLegacyFormat.DATE).Take((int)PacMedLegacyLength.ADMINISTRATION_DATE));
            sb.AppendFormat(PacMedLegacyFormat.ADMINISTRATION_TIME, administrationDate.ToString(PacMedLegacyFormat.TIME).Take((int)PacMedLegacyLength.ADMINISTRATION_TIME));
            // PRN lines use QtyIssued and ignore qty; scheduled lines need qty to be set. Both are
            // formatted with the invariant culture and left-padded with zeros to the field width.
            string qtyIssued = prescriptionService.Common.IsPrn
                ? prescriptionService.PrescriptionServiceSpecific.QtyIssued.Value.ToString(PacMedLegacyFormat.COST_FORMAT, CultureInfo.InvariantCulture).PadLeft((int)PacMedLegacyLength.DRUG_QUANTITY, '0')
                : qty.Value.ToString(PacMedLegacyFormat.COST_FORMAT, CultureInfo.InvariantCulture).PadLeft((int)PacMedLegacyLength.DRUG_QUANTITY, '0');
            sb.AppendFormat(PacMedLegacyFormat.DRUG_QUANTITY, qtyIssued);
            sb.AppendFormat(PacMedLegacyFormat.PRESCRIPTION_NUMBER, prescriptionService.PrescriptionSpecific.RxNumber);
            // The indication is appended to the sig only when one exists and the patient's
            // language is not non-Latin; otherwise only the sig is written.
            string sigIndication = (!string.IsNullOrEmpty(prescriptionService.Common.IndicationDecoded) && !patient.Language.IsNonLatin())
                ? string.Format("{0} - {1}", prescriptionService.Common.SigDecoded, prescriptionService.Common.IndicationDecoded)
                : prescriptionService.Common.SigDecoded;
            sb.AppendFormat(PacMedLegacyFormat.PRESCRIPTION_INSTRUCTION, sigIndication.Take((int)PacMedLegacyLength.PRESCRIPTION_INSTRUCTION));
            sb.AppendFormat(PacMedLegacyFormat.PATIENT_MOTHER_LAST_NAME, string.Empty);

            // Group fields are written before patient fields because the record layout is
            // positional.
            CreateEntryGroup(patientGroup, sb);
            CreateEntryPatient(patient, sb);

            sb.AppendFormat(PacMedLegacyFormat.PHYSICIAN_NAME, prescriptionService.Common.HealthProfessional != null
                ? prescriptionService.Common.HealthProfessional.FullName().Take((int)PacMedLegacyLength.PHYSICIAN_NAME)
                : string.Empty);
            sb.AppendFormat(PacMedLegacyFormat.CPRN, this.GetPrnOrCompliancePackPackagingTypeCode(patient, prescriptionService));
            sb.AppendFormat(PacMedLegacyFormat.PRODUCT_DINFMT, "042");
            sb.AppendFormat(PacMedLegacyFormat.PRODUCT_AAC, this.ConvertDecimalToString(prescriptionService.PrescriptionServiceSpecific.AcquisitionCost).PadLeft((int)PacMedLegacyLength.PRODUCT_AAC, '0'));
            sb.AppendFormat(PacMedLegacyFormat.PRODUCT_PVG, string.Empty.PadLeft((int)PacMedLegacyLength.PRODUCT_PVG, '0'));
            sb.AppendFormat(PacMedLegacyFormat.PRODUCT_MARKUP_TYPE, "3");

            sb.AppendFormat(PacMedLegacyFormat.PHARMACY_NAME, !string.IsNullOrEmpty(request.EstablishmentName) ?
                                                              request.EstablishmentName.Take((int)PacMedLegacyLength.PHARMACY_NAME) : string.Empty);
            sb.AppendFormat(PacMedLegacyFormat.PHARMACY_ADDRESS, !string.IsNullOrEmpty(request.EstablishmentAddress) ?
                                                                 request.EstablishmentAddress.Take((int)PacMedLegacyLength.PHARMACY_ADDRESS) : string.Empty);
            sb.AppendFormat(PacMedLegacyFormat.PHARMACY_ADDRESS_2, string.Empty);
            sb.AppendFormat(PacMedLegacyFormat.REFILL_QUANTITY, this.ConvertRefillsRemaining(prescriptionService).Take((int)PacMedLegacyLength.REFILL_QUANTITY));
            sb.AppendFormat(PacMedLegacyFormat.PRESCRIPTION_EXPIRATION_DATE, prescriptionService.PrescriptionSpecific.RxExpiryDate.HasValue
                                                                             ? prescriptionService.PrescriptionSpecific.RxExpiryDate.Value.ToString(PacMedLegacyFormat.DATE)
                                                                                                                                    .Take((int)PacMedLegacyLength.PRESCRIPTION_EXPIRATION_DATE)
                                                                             : string.Empty);
            sb.AppendFormat(PacMedLegacyFormat.PACMED_FIELD, string.Empty);
            // The EMAR flag is "Y" when the patient has external providers; the EMAR id is cut
            // from the patient Guid in the same way as the patient id.
            bool isEmar = patient.HasExternalProviders();
            sb.AppendFormat(PacMedLegacyFormat.IS_EMAR, isEmar ? "Y" : "N");
            sb.AppendFormat(PacMedLegacyFormat.EMAR_ID, patient.UniqueId.ToString("N").Substring(patient.UniqueId.ToString("N").Length - (int)PacMedLegacyLength.EMAR_ID, (int)PacMedLegacyLength.EMAR_ID));
            // Administration date, time and local drug id appear twice in each line, with eight
            // spaces written between the second time and the second drug id.
            sb.AppendFormat(PacMedLegacyFormat.ADMINISTRATION_DATE, administrationDate.ToString(PacMedLegacyFormat.DATE).Take((int)PacMedLegacyLength.ADMINISTRATION_DATE));
            sb.AppendFormat(PacMedLegacyFormat.ADMINISTRATION_TIME, administrationDate.ToString(PacMedLegacyFormat.TIME).Take((int)PacMedLegacyLength.ADMINISTRATION_TIME));
            sb.AppendFormat("{0,-8}", "");
            sb.AppendFormat(PacMedLegacyFormat.LOCAL_DRUG_ID, localDrugId.Take((int)PacMedLegacyLength.LOCAL_DRUG_ID));
            // Lines end with a bare "\n" and no carriage return.
            sb.AppendFormat("{0}", "\n");

            // Guards callers that pass a null list, since the list is shared by reference across
            // all lines.
            if (pacmedContents == null)
            {
                pacmedContents = new List<PacmedContent>();
            }

            decimal decPharmacyQt;
            // The quantity is read back from the padded text, so leading zeros do not change it;
            // if parsing fails, Quantity stays 0.
            decimal.TryParse(qtyIssued, NumberStyles.Any, CultureInfo.InvariantCulture, out decPharmacyQt);

            Guid outputUniqueId = Guid.Empty;
            // Uses the first output id listed for the patient, or Guid.Empty when none is listed.
            if (request.OutputUniqueIds != null &&
                request.OutputUniqueIds.ContainsKey(patient.UniqueId) &&
                request.OutputUniqueIds[patient.UniqueId] != null &&
                request.OutputUniqueIds[patient.UniqueId].Any())
            {
                outputUniqueId = request.OutputUniqueIds[patient.UniqueId].FirstOrDefault();
            }

            pacmedContents.Add(
                new PacmedContent
                {
                    AdministrationDate = administrationDate,
                    PatientId = patient.UniqueId,
                    Quantity = decPharmacyQt,
                    RxNumber = prescriptionService.PrescriptionSpecific.RxNumber != null ? prescriptionService.PrescriptionSpecific.RxNumber.Value : 0,
                    OutputUniqueId = outputUniqueId
                });
        }

        /// <summary>
        /// Returns "0" when no remaining-refill text exists, reformats text that parses as a date
        /// to yyyyMMdd, and returns any other text unchanged.
        /// </summary>
        internal string ConvertRefillsRemaining(PrescriptionServiceDataContract prescriptionService)
        {
            string refillsRemaining = prescriptionService.RemainingRefill();

            if (string.IsNullOrEmpty(refillsRemaining))
            {
                return "0";
            }

            DateTime nextFillDate;
            // DateTime.TryParse uses the current culture, so which texts count as dates depends on
            // it.
            if (DateTime.TryParse(refillsRemaining, out nextFillDate))
            {
                refillsRemaining = nextFillDate.ToString("yyyyMMdd");
            }

            return refillsRemaining;
        }

        /// <summary>
        ///     Converts a nullable double representing a quantity of pills into a string that Pacman can read
        /// </summary>
        /// <param name="qty">Quantity represented as a double</param>
        /// <returns>
        /// <see cref="string" />
        /// </returns>
        protected string ConvertQtyToString(double? qty)
            => ConvertQtyToString((decimal?)qty);

        /// <summary>
        ///     Converts a nullable decimal representing a quantity of pills into a string that Pacman can read. ***IMPORTANT
        ///     ***STRANGE INTERNAL STRING REPRESENTATION IN PACMAN, DON'T CHANGE WITHOUT TOUGH ANALYSIS AND TESTING
        /// </summary>
        /// <param name="qty">Quantity represented as a decimal</param>
        /// <returns>
        /// <see cref="string" />
        /// </returns>
        internal string ConvertQtyToString(decimal? qty)
        {
            // A missing quantity gives an empty string.
            if (!qty.HasValue)
            {
                return string.Empty;
            }

            var tmpStr = "";
            // Splits the quantity into whole and hundredths parts: 2.5 gives intQty 2 and decQty
            // 50, which yields "-2" followed by 2*2+1, so "-25".
            int intQty = (int)((qty.Value * 100) / 100);
            int decQty = (int)((qty.Value * 100) % 100);
            // Only hundredths of 0, 25, 33, 50, 66 and 75 are mapped; 1.25 gives "-4" then 5, so
            // "-45", while any other fraction such as 0.10 gives an empty string.
            switch (decQty)
            {
                case 0:
                    tmpStr = intQty.ToString();
                    break;
                case 25:
                    tmpStr = "-4" + (((intQty * 4) + 1).ToString());
                    break;
                case 33:
                    tmpStr = "-3" + (((intQty * 3) + 1).ToString());
                    break;
                case 50:
                    tmpStr = "-2" + (((intQty * 2) + 1).ToString());
                    break;
                case 66:
                    tmpStr = "-3" + (((intQty * 3) + 2).ToString());
                    break;
                case 75:
                    tmpStr = "-4" + (((intQty * 4) + 3).ToString());
                    break;
            }
            return tmpStr;
        }

        /// <summary>
        /// Removes every non-digit character from the ToDecimalString text, so a text of 12.50
        /// becomes 1250; a sign is removed as well.
        /// </summary>
        internal string ConvertDecimalToString(decimal amount)
        {
            var rgx = new Regex("[^0-9]");
            return rgx.Replace(amount.ToDecimalString(), "");
        }
    }
}
