/*
 * Builds a SynMed dispensing batch by walking every patient in the request payload, each patient's
 * prescriptions in ascending Rx number, and, for scheduled prescriptions, each packaging day and
 * each filled calendar cell. Build resets the per-output line counters and the output list, then
 * CreateBatch drives CreateBatchPatientRxs, which sends a prescription down the calendar path, the
 * PRN or no-packaging path, or both. Both paths end in CreateRxEntry, which splits a quantity into
 * whole and fractional parts and passes each to the overridable InternalCreateRxEntry. The base
 * InternalCreateRxEntry has an empty body, so any batch text or line records come from an
 * override. Conversion helpers turn quantities, refills and packaging types into record strings.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Unity;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Dispensing.Base;
using Pharmacy.Dispensing.Extension;
using Pharmacy.Dispensing.SynMed.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Pharmacy.Dispensing.SynMed.Builders
{
    /// <summary>
    /// Fills the StringBuilder and the SynMedLineContent list that are threaded by ref through
    /// every method, so all patients and prescriptions of one request land in a single batch string
    /// and a single list.
    /// </summary>
    public class SynMedRequestBuilderBase : RequestBuilderBase<SynMedInputDataContract, List<SynMedLineContent>>, ISynMedRequestBuilderBase
    {
        /// <summary>
        /// Maps an output number value to the next sequence number used in line IDs. It stays null
        /// until Build runs, so GetLineUuidFromOutputNumber must only be called during or after a
        /// Build.
        /// </summary>
        protected Dictionary<long, long> _lineCountByOutputNumber = null;

        #region Public Methods

        /// <summary>
        /// Each call starts from an empty list and empty counters, so results and line-ID sequences
        /// never carry over from an earlier request handled by the same instance.
        /// </summary>
        public override string Build(Guid messageId, SynMedInputDataContract request, out List<SynMedLineContent> synMedLineContents)
        {
            synMedLineContents = new List<SynMedLineContent>();
            _lineCountByOutputNumber = new Dictionary<long, long>();
            return CreateBatch(request, ref synMedLineContents);
        }

        #endregion Public Methods

        #region Protected Methods

        protected virtual string CreateBatch(SynMedInputDataContract request,
                                     ref List<SynMedLineContent> synMedLineContents)
        {
            var pharmacyCdmServiceClient = GlobalContainer.Unity.Resolve<IPharmacyCdmServiceSimpleClient>();
            var sb = new StringBuilder();
            // Iterates by index rather than by element because the index is passed down and used
            // as Payload[patientIndex] to reach the patient for output-number and group lookups.
            for (var i = 0; i < request.Payload.Count; i++)
            {
                var patientIndexReference = i;
                var prescriptionServices = request.Payload[patientIndexReference].PrescriptionServices;
                CreateBatchPatientRxs(request, patientIndexReference, prescriptionServices, sb, ref synMedLineContents);
            }

            return sb.ToString();
        }

        protected virtual void CreateBatchPatientRxs(SynMedInputDataContract request,
                                int patientIndex,
                                IEnumerable<PrescriptionServiceDataContract> prescriptionServices,
                                StringBuilder sb,
                                ref List<SynMedLineContent> synMedLineContents)
        {
            // Deferral is checked only inside the PRN branch, so a deferred prescription that has
            // a calendar and a packaging format still gets its calendar doses.
            foreach (var ps in prescriptionServices.OrderBy(p => p.PrescriptionSpecific.RxNumber.Value))
            {
                // A scheduled prescription gets per-dose entries only when a real packaging format
                // is requested; with format None it falls through to the single-entry branch
                // below.
                if (ps.PrescriptionSpecific.HoaCalendar != null && request.FormatType != SupportedSynMedPackagingType.None)
                {
                    CreateBatchPatientRxsRxRxItemsDoseAministration(request, ps, patientIndex, sb, ref synMedLineContents);
                }
                // Both branches can run for one prescription: a PRN prescription with a calendar
                // under a packaging format enters the calendar path first and then CreatePrnEntry.
                // CreateRxEntry then gets a null quantity from CreatePrnEntry and writes nothing,
                // so only the calendar doses remain.
                if (ps.Common.IsPrn || request.FormatType == SupportedSynMedPackagingType.None)
                {
                    if (ps.IsDeferred())
                    {
                        continue;
                    }

                    CreatePrnEntry(request, ps, patientIndex, sb, ref synMedLineContents);
                }
            }
        }

        /// <summary>
        /// Creates one entry per prescription, dated at the request's packaging start date, for the
        /// patient's first output number and first output unique ID.
        /// </summary>
        private void CreatePrnEntry(SynMedInputDataContract request, PrescriptionServiceDataContract prescriptionService, int patientIndex, StringBuilder sb, ref List<SynMedLineContent> synMedLineContents)
        {
            var patient = request.Payload[patientIndex].Patient;
            var outputNumber = request.OutputNumbers[patient.UniqueId].First();
            PatientGroupDataContract patientGroup = null;
            // Only the first patient group is used; with no groups the entry gets a null group.
            if (patient.PatientGroups != null && patient.PatientGroups.Any())
            {
                patientGroup = patient.PatientGroups.FirstOrDefault();
            }
            // Stays Guid.Empty unless the request lists at least one output unique ID for this
            // patient.
            Guid outputUniqueId = Guid.Empty;
            if (request.OutputUniqueIds != null && request.OutputUniqueIds.ContainsKey(patient.UniqueId) && request.OutputUniqueIds[patient.UniqueId] != null &&
               request.OutputUniqueIds[patient.UniqueId].Any())
                outputUniqueId = request.OutputUniqueIds[patient.UniqueId].First();
            // The quantity is set here only for format None with a calendar. For every other case
            // it stays null and CreateRxEntry decides: a prescription with no calendar gets
            // QtyIssued there, and a calendar PRN under a packaging format gets nothing.
            double? qtyToApply = null;
            if (request.FormatType == SupportedSynMedPackagingType.None && prescriptionService.PrescriptionSpecific.HoaCalendar != null)
            {
                qtyToApply = (double)prescriptionService.PrescriptionServiceSpecific.QtyIssued.Value;
            }
            
            CreateRxEntry(request, outputNumber,
                                   patient, prescriptionService, patientGroup,
                                   request.PackagingStartDate,
                                   qtyToApply,
                                   sb,
                                   ref synMedLineContents, outputUniqueId);
        }

        /// <summary>
        /// Expands a dosing calendar into one entry per filled cell that applies to each packaging
        /// day, with the cell's hour added to that day's date.
        /// </summary>
        private void CreateBatchPatientRxsRxRxItemsDoseAministration(SynMedInputDataContract request,
                                                                     PrescriptionServiceDataContract prescriptionService,
                                                                     int patientIndex,
                                                                     StringBuilder sb,
                                                                     ref List<SynMedLineContent> synMedLineContents)
        {
            var calendar = prescriptionService.PrescriptionSpecific.HoaCalendar;
            var calendarStartDate = calendar.StartDate.Date;
            Dictionary<int, DateTime> calendarRowEffectiveStartDates = null;
            var patient = request.Payload[patientIndex].Patient;

            // Writes the prescription's patient ID onto the shared patient object when it is
            // unset, so later entries for this patient also see the filled ID.
            if (patient.Id == 0)
            {
                patient.Id = prescriptionService.PrescriptionSpecific.PatientId;
            }
            PatientGroupDataContract patientGroup = null;
            if (patient.PatientGroups != null && patient.PatientGroups.Any())
            {
                patientGroup = patient.PatientGroups.FirstOrDefault();
            }
            // Drops empty cells and orders by row, then hour, so entries for one day come out in
            // time order within each row. The query is deferred and runs again on each day's
            // foreach.
            var calendarValues = calendar.Values
                .Where(value => value.Value.HasValue)
                .OrderBy(value => value.Row.RowIndex)
                .ThenBy(value => value.Column.Hour);
            if (calendar.Type == HoaCalendarType.Advanced)
            {
                // Each Advanced row begins after the summed cycle lengths of all lower-index rows.
                // Rows 0, 1 and 2 with cycle lengths 7, 14 and 7 from start day D begin at D, D+7
                // and D+21. ToDictionary throws if two rows share a RowIndex.
                calendarRowEffectiveStartDates = calendar.Rows.OrderBy(row => row.RowIndex).ToDictionary(row => row.RowIndex,
                                                                                                         calendarRow => calendarStartDate
                                                                                                                        .AddDays(calendar.Rows.Where(row => row.RowIndex < calendarRow.RowIndex).Sum(row => row.CycleLength)));
            }
            // Covers NumberOfDays consecutive days from the date part of PackagingStartDate. Days
            // before the calendar start, or after its end date (the end date itself included),
            // produce nothing.
            for (var p = 0; p < request.NumberOfDays; p++)
            {
                var packagingDate = request.PackagingStartDate.Date;
                var packagingDay = packagingDate.AddDays(p);
                if (packagingDay < calendarStartDate) continue;
                if (calendar.EndDate != null && packagingDay > calendar.EndDate.Value.Date) continue;
                // The lookup gives the same output number and unique ID every day. Like
                // CreatePrnEntry, it uses only the first entry of each list.
                var outputNumber = request.OutputNumbers[patient.UniqueId].First();
                Guid outputUniqueId = Guid.Empty;
                if (request.OutputUniqueIds != null && request.OutputUniqueIds.ContainsKey(patient.UniqueId) && request.OutputUniqueIds[patient.UniqueId] != null &&
                   request.OutputUniqueIds[patient.UniqueId].Any())
                    outputUniqueId = request.OutputUniqueIds[patient.UniqueId].First();
                foreach (var cv in calendarValues)
                {
                    // Inside these cases, continue skips to the next calendar cell and break ends
                    // only the switch; either way the loop moves on to the next cell.
                    switch (calendar.Type)
                    {
                        case HoaCalendarType.Daily:
                            {
                                var administrationDate = packagingDay.Add(cv.Column.Hour);
                                CreateRxEntry(request, outputNumber, patient, prescriptionService, patientGroup,
                                              administrationDate, cv.Value, sb, ref synMedLineContents, outputUniqueId);
                                break;
                            }
                        case HoaCalendarType.Weekly:
                            {
                                // Row index is compared with DayOfWeek, where Sunday is 0 and
                                // Saturday 6, so weekly rows stand for weekdays.
                                if ((int)packagingDay.DayOfWeek != cv.Row.RowIndex) continue;
                                var administrationDate = packagingDay.Add(cv.Column.Hour);
                                CreateRxEntry(request, outputNumber, patient, prescriptionService, patientGroup,
                                              administrationDate, cv.Value, sb, ref synMedLineContents, outputUniqueId);
                                break;
                            }
                        case HoaCalendarType.Monthly:
                            {
                                // Fires only on the day of the month that matches the calendar
                                // start. A start on the 31st gives no entry in months without a
                                // 31st.
                                if (packagingDay.Day != calendarStartDate.Day) continue;
                                var administrationDate = packagingDay.Add(cv.Column.Hour);
                                CreateRxEntry(request, outputNumber, patient, prescriptionService, patientGroup,
                                              administrationDate, cv.Value, sb, ref synMedLineContents, outputUniqueId);
                                break;
                            }
                        case HoaCalendarType.Advanced:
                            {
                                // A cell is used only inside its row's window, from the row's
                                // start up to but not including start plus its cycle length. With
                                // the example above, row 1 covers D+7 to D+20. Days past the last
                                // window produce nothing, because the rows do not repeat.
                                if (packagingDay < calendarRowEffectiveStartDates[cv.Row.RowIndex]
                                    || packagingDay >= calendarRowEffectiveStartDates[cv.Row.RowIndex].AddDays(cv.Row.CycleLength)) continue;
                                var administrationDate = packagingDay.Add(cv.Column.Hour);
                                CreateRxEntry(request, outputNumber, patient, prescriptionService, patientGroup,
                                              administrationDate, cv.Value, sb, ref synMedLineContents, outputUniqueId);
                                break;
                            }
                        case HoaCalendarType.Cyclic:
                            {
                                // The row is chosen by days since the calendar start modulo the
                                // row count. With 3 rows, day 0 uses row 0, day 4 row 1 and day 8
                                // row 2.
                                if (cv.Row.RowIndex != (int)(packagingDay - calendarStartDate).Days % calendar.Rows.Count) continue;
                                var administrationDate = packagingDay.Add(cv.Column.Hour);
                                CreateRxEntry(request, outputNumber, patient, prescriptionService, patientGroup,
                                              administrationDate, cv.Value, sb, ref synMedLineContents, outputUniqueId);
                                break;
                            }
                        case HoaCalendarType.EvenOddDay:
                            {
                                // Without an even/odd setting no entries are made for this
                                // calendar.
                                if (null == calendar.EvenOddDay) continue;
                                // Parity comes from the day of the month, so the 31st and the
                                // following 1st both count as odd days.
                                var isEvenDay = packagingDay.Day % 2 == 0;
                                if (!(calendar.EvenOddDay.Value == HoaCalendarEvenOddDay.EvenDay && isEvenDay)
                                    && !(calendar.EvenOddDay.Value == HoaCalendarEvenOddDay.OddDay && !isEvenDay)) continue;
                                var administrationDate = packagingDay.Add(cv.Column.Hour);
                                CreateRxEntry(request, outputNumber, patient, prescriptionService, patientGroup,
                                              administrationDate, cv.Value, sb, ref synMedLineContents, outputUniqueId);
                                break;
                            }
                        default:
                            // Any calendar type not handled above aborts the whole batch.
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the quantity, then writes up to two entries for one administration time: a
        /// whole-unit entry and a fractional one, both sharing the same date and output.
        /// </summary>
        protected void CreateRxEntry(SynMedInputDataContract request, OutputNumber outputNumber,
                                     PatientDataContract patient,
                                     PrescriptionServiceDataContract prescriptionService,
                                     PatientGroupDataContract patientGroup,
                                     DateTime administrationDate,
                                     double? qty,
                                     StringBuilder sb,
                                     ref List<SynMedLineContent> synMedLineContents, Guid outputUniqueId)
        {
            // PRN or no-packaging prescriptions without a calendar always use the issued quantity
            // and ignore the passed value. Calendar-based entries use the cell value or the value
            // passed by CreatePrnEntry.
            var qtyToApply = (prescriptionService.Common.IsPrn ||
                              request.FormatType == SupportedSynMedPackagingType.None) &&
                             prescriptionService.PrescriptionSpecific.HoaCalendar == null
                                 ? (double)prescriptionService.PrescriptionServiceSpecific.QtyIssued.Value
                                 : qty;

            // A null quantity means there is no dose to package, so no entry is written.
            if (qtyToApply == null)
            {
                return;
            }

            // Multiplying by 100 and dividing back leaves the value unchanged, so this truncates
            // toward zero. A quantity of 0.5 gives 0 here and only the fractional entry is
            // written.
            var intQty = (int)((qtyToApply.Value * 100) / 100);
            var remain = qtyToApply.Value - intQty;
            if (intQty > 0)
            {
                InternalCreateRxEntry(request, outputNumber,
                                      patient, prescriptionService, patientGroup,
                                      administrationDate,
                                      intQty,
                                      sb,
                                      ref synMedLineContents, outputUniqueId);
            }
            //2.5 -> two entries in LINE (2 and 0.5)
            if (remain != 0)
            {
                InternalCreateRxEntry(request, outputNumber,
                                      patient, prescriptionService, patientGroup,
                                      administrationDate,
                                      remain, sb,
                                      ref synMedLineContents, outputUniqueId);
            }
        }

        /// <summary>
        /// Emits one record for a whole or fractional quantity. The base body is empty, so an
        /// override must append to the StringBuilder and the list for output to appear. It may be
        /// called twice for one dose.
        /// </summary>
        protected virtual void InternalCreateRxEntry(SynMedInputDataContract request, OutputNumber outputNumber,
                                                     PatientDataContract patient,
                                                     PrescriptionServiceDataContract prescriptionService,
                                                     PatientGroupDataContract patientGroup,
                                                     DateTime administrationDate,
                                                     double? qty,
                                                     StringBuilder sb,
                                                     ref List<SynMedLineContent> synMedLineContents,
                                                     Guid outputUniqueId)
        {
        }

        /// <summary>
        /// Builds an ID from characters 1 to 16 of the output number's decimal text plus a
        /// four-digit per-output counter. A value 12345678901234567 gives 23456789012345670000,
        /// then ...0001 on the next call. A value with fewer than 17 digits makes Substring throw,
        /// and a counter above 9999 adds a fifth digit.
        /// </summary>
        protected virtual string GetLineUuidFromOutputNumber(OutputNumber outputNumber)
        {
            if (!_lineCountByOutputNumber.Keys.Contains(outputNumber.Value))
            {
                _lineCountByOutputNumber.Add(outputNumber.Value, 0);
            }

            // The counter is read before it is incremented, so the first ID for each output ends
            // in 0000.
            var lineUuid = $"{(outputNumber.Value.ToString()).Substring(1, 16)}{_lineCountByOutputNumber[outputNumber.Value].ToString("D4")}";

            _lineCountByOutputNumber[outputNumber.Value]++;

            return lineUuid;
        }

        /// <summary>
        /// Each CR and each LF becomes a space, so a CRLF pair leaves two spaces. Null and empty
        /// input is returned unchanged.
        /// </summary>
        internal string RemoveAllCarriageReturns(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            return s.Replace("\r", " ").Replace("\n", " ");
        }

        #endregion Protected Methods

        #region Conversion Methods

        /// <summary>
        /// An empty refill value becomes "0". A value that parses as a date under the current
        /// culture becomes yyyyMMdd. Anything else is returned as is.
        /// </summary>
        internal string ConvertRefillsRemaining(PrescriptionServiceDataContract prescriptionService)
        {
            var refill = prescriptionService.RemainingRefill();
            if (string.IsNullOrEmpty(refill))
            {
                return "0";
            }
            else
            {
                if (DateTime.TryParse(refill, out var result))
                {
                    refill = result.ToString("yyyyMMdd");
                }
            }
            return refill;
        }

        protected string ConvertQtyToString(double? qty)
        {
            // Converts to decimal so both overloads share one fraction table.
            return ConvertQtyToString((decimal?)qty);
        }

        /// <summary>
        /// Encodes a quantity as a whole number, or for a known fraction as a denominator prefix
        /// followed by the total count of those parts. 1.25 is 5 quarters, so "-45". 2.5 gives
        /// "-25", and 0.66 gives "-32". Other fractions, such as 0.1 or 0.67, return an empty
        /// string, and null returns empty.
        /// </summary>
        internal string ConvertQtyToString(decimal? qty)
        {
            if (null == qty) return string.Empty;
            var result = "";
            // The first two decimal digits, truncated, pick the fraction: 0.333 gives 33.3 and
            // then 33. 1.25 gives 125 % 100 = 25 with an integer part of 1.
            var deciPart = (int)((qty * 100.0M) % 100.0M);
            var intPart = (int)((qty * 100.0M) / 100.0M);
            if (deciPart != 0)
            {
                switch (deciPart)
                {
                    case 25: //4
                        result = "-4" + ((intPart * 4) + 1);
                        break;

                    case 33: //3
                        result = "-3" + ((intPart * 3) + 1);
                        break;

                    case 50: //2
                        result = "-2" + ((intPart * 2) + 1);
                        break;

                    case 66: //3
                        result = "-3" + ((intPart * 3) + 2);
                        break;

                    case 75: //4
                        result = "-4" + ((intPart * 4) + 3);
                        break;

                    default:
                        break;
                }
            }
            else
            {
                result = intPart.ToString();
            }
            return result;
        }

        /// <summary>
        /// A None type is first replaced by the packaging type of the patient's default pack, but
        /// only when that pack is the built-in SynMed printing pack and its packaging type is set
        /// and not None. The result is then mapped to its record-type constant.
        /// </summary>
        internal string ConvertTypeToString(SupportedSynMedPackagingType type, PatientDataContract patient)
        {
            if (type == SupportedSynMedPackagingType.None && patient != null)
            {
                var cp = patient.GetDefaultPharmacyCompliancePack();
                if (cp != null && cp.ItemCode != null)
                {
                    var synMedExternalCp = Infrastructure.DataContract.Common.HardcodedCollections.GetCompliancePacks().FirstOrDefault(
                        cp1 => cp1.CompliancePackPrintingType == CompliancePackPrintingType.SynMed);
                    if (synMedExternalCp != null && cp.ItemCode.UniqueId == synMedExternalCp.UniqueId)
                    {
                        if (cp.PackagingType.HasValue)
                        {
                            if (cp.PackagingType.Value != (long)SupportedSynMedPackagingType.None)
                                type = (SupportedSynMedPackagingType)cp.PackagingType.Value;
                        }
                    }
                }
            }
            switch (type)
            {
                case SupportedSynMedPackagingType.Dispill:
                // None shares the Dispill record type, so a request without packaging still yields
                // a valid type code.
                case SupportedSynMedPackagingType.None:
                {
                    return SynMedConstant.RECORD_TYPE_DISPILL;
                }
                case SupportedSynMedPackagingType.Dispill28Days:
                {
                    return SynMedConstant.RECORD_TYPE_DISPILL_28;
                }
                case SupportedSynMedPackagingType.DispillCaHybrid7Days:
                {
                    return SynMedConstant.RECORD_TYPE_DISPILL_HYBRID_7;
                }
                case SupportedSynMedPackagingType.DispillCaHybrid28Days:
                {
                    return SynMedConstant.RECORD_TYPE_DISPILL_HYBRID_28;
                }
                case SupportedSynMedPackagingType.Manrex:
                {
                    return SynMedConstant.RECORD_TYPE_MANREX;
                }
                case SupportedSynMedPackagingType.Jones:
                {
                    return SynMedConstant.RECORD_TYPE_JONES;
                }
                case SupportedSynMedPackagingType.Jones28Days:
                {
                    return SynMedConstant.RECORD_TYPE_JONES_28;
                }
                case SupportedSynMedPackagingType.JonesQ7Days:
                {
                    return SynMedConstant.RECORD_TYPE_QUBE_JONES_7;
                }
                case SupportedSynMedPackagingType.JonesQ28Days:
                {
                    return SynMedConstant.RECORD_TYPE_QUBE_JONES_28;
                }
                case SupportedSynMedPackagingType.EcoPill7Days:
                {
                    return SynMedConstant.RECORD_TYPE_ECOPILL_7;
                }
                case SupportedSynMedPackagingType.EcoPill28Days:
                {
                    return SynMedConstant.RECORD_TYPE_ECOPILL_28;
                }
                case SupportedSynMedPackagingType.DistriMedic7Days:
                {
                    return SynMedConstant.RECORD_TYPE_DISTRIMEDIC_7;
                }
                case SupportedSynMedPackagingType.DistriMedic28Days:
                {
                    return SynMedConstant.RECORD_TYPE_DISTRIMEDIC_28;
                }
                case SupportedSynMedPackagingType.DistriMedic11Alv7Days:
                {
                    return SynMedConstant.RECORD_TYPE_DISTRIMEDIC_ALV_7;
                }
                case SupportedSynMedPackagingType.DistriMedic11Alv28Days:
                {
                    return SynMedConstant.RECORD_TYPE_DISTRIMEDIC_ALV_28;
                }
                case SupportedSynMedPackagingType.DrugPackage7Days:
                {
                    return SynMedConstant.RECORD_TYPE_DRUG_PACKAGE_7;
                }
                case SupportedSynMedPackagingType.DrugPackage31Days:
                {
                    return SynMedConstant.RECORD_TYPE_DRUG_PACKAGE_31;
                }
                case SupportedSynMedPackagingType.FlexRx7Days:
                {
                    return SynMedConstant.RECORD_TYPE_FLEX_RX_7;
                }
                case SupportedSynMedPackagingType.FlexRx28Days:
                {
                    return SynMedConstant.RECORD_TYPE_FLEX_RX_28;
                }
                case SupportedSynMedPackagingType.Mot35Days:
                {
                    return SynMedConstant.RECORD_TYPE_MOT_35;
                }
                case SupportedSynMedPackagingType.Mts31:
                {
                    return SynMedConstant.RECORD_TYPE_MTS_31;
                }
                case SupportedSynMedPackagingType.Mts7Days:
                {
                    return SynMedConstant.RECORD_TYPE_MTS_7;
                }
                case SupportedSynMedPackagingType.MtsLs204207Days:
                {
                    return SynMedConstant.RECORD_TYPE_MTS_LS_7;
                }
                case SupportedSynMedPackagingType.MtsLs2042028Days:
                {
                    return SynMedConstant.RECORD_TYPE_MTS_LS_28;
                }
                case SupportedSynMedPackagingType.Mts20530Days:
                {
                    return SynMedConstant.RECORD_TYPE_MTS_30;
                }
                case SupportedSynMedPackagingType.RxMapPerforated7Days:
                {
                    return SynMedConstant.RECORD_TYPE_RX_MAP_7;
                }
                // Any packaging type not listed above maps to the NONE record type rather than
                // throwing.
                default:
                {
                    return SynMedConstant.RECORD_TYPE_NONE;
                }
            }
        }

        /// <summary>
        /// Removes every non-digit character from ToDecimalString's text, so the sign and decimal
        /// separator are dropped. Text such as "12.50" would become "1250".
        /// </summary>
        internal string ConvertDecimalToString(decimal amount)
        {
            var rgx = new Regex("[^0-9]");
            return rgx.Replace(amount.ToDecimalString(), "");
        }

        #endregion Conversion Methods
    }
}
