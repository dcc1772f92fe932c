/*
 * Builds one fixed-layout text record per prescription administration for a SynMed dispensing
 * request, and records a matching SynMedLineContent for each one. InternalCreateRxEntry writes the
 * prescription fields in a fixed order and calls CreateEntryPatient and CreateEntryGroup in the
 * middle of the record, so the order of calls sets the column order. For electronic MAR requests
 * it also asks GetLineUuidFromOutputNumber for a per-line robot index. That method advances a
 * per-output-number counter, so each call uses up a sequence number. Encode turns the resulting
 * numeric code into base 36.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Dispensing.SynMed.Constants;
using Pharmacy.Dispensing.SynMed.Repositories;

namespace Pharmacy.Dispensing.SynMed.Builders
{
    public class SynMedLegacyRequestBuilder : SynMedRequestBuilderBase, ISynMedLegacyRequestBuilder
    {
        /// <summary>
        /// Digit alphabet for Encode: position in this string equals digit value, so 0–9 map to
        /// themselves and 10–35 map to a–z.
        /// </summary>
        private const string CharList = "0123456789abcdefghijklmnopqrstuvwxyz";

        /// <summary>
        /// Appends the patient block (id, names, language, address) to sb, each value cut with Take
        /// to its SynMedLegacyLength limit.
        /// </summary>
        private void CreateEntryPatient(PatientDataContract patient, StringBuilder sb)
        {
            // Address is built first so it can be written as one field after the name fields; e.g.
            // unit "4B", number 12, street "Elm", city "Town", postal "A1B" gives "4B-12 Elm Town
            // A1B " with a trailing space.
            var patientAddress = new StringBuilder();
            if (patient.AddressHome != null)
            {
                patientAddress.AppendFormat("{0}",
                    string.IsNullOrEmpty(patient.AddressHome.UnitSuiteApt) ? string.Empty : patient.AddressHome.UnitSuiteApt + "-");
                patientAddress.AppendFormat("{0} ", patient.AddressHome.StreetNumber.HasValue ? patient.AddressHome.StreetNumber.Value.ToString() : string.Empty);
                patientAddress.AppendFormat("{0} ", patient.AddressHome.StreetName);
                patientAddress.AppendFormat("{0} ", patient.AddressHome.City);
                patientAddress.AppendFormat("{0} ", patient.AddressHome.PostalCode);
            }

            // The patient file number is preferred; the internal Id is the fallback when no file
            // number exists.
            if (patient.PatientFileNumber != null)
            {
                sb.AppendFormat(SynMedLegacyFormat.PATIENT_ID,
                    patient.PatientFileNumber.ToString().Take((int)SynMedLegacyLength.PATIENT_ID));
            }
            else
            {
                sb.AppendFormat(SynMedLegacyFormat.PATIENT_ID,
                    patient.Id.ToString().Take((int)SynMedLegacyLength.PATIENT_ID));
            }
            sb.AppendFormat(SynMedLegacyFormat.PATIENT_FULL_NAME,
                string.Format("{0} {1}", patient.LastName, patient.FirstName).Take((int)SynMedLegacyLength.PATIENT_FULL_NAME));
            // Only French maps to "FRC"; every other language value is written as "EN".
            sb.AppendFormat(SynMedLegacyFormat.PATIENT_LANGUAGE, patient.Language == EnumLanguage.French ? "FRC" : "EN");
            sb.AppendFormat(SynMedLegacyFormat.PATIENT_FIRST_NAME,
                patient.FirstName.Take((int)SynMedLegacyLength.PATIENT_FIRST_NAME));
            sb.AppendFormat(SynMedLegacyFormat.PATIENT_LAST_NAME,
                patient.LastName.Take((int)SynMedLegacyLength.PATIENT_LAST_NAME));
            // Written empty so the fields after it keep their positions.
            sb.AppendFormat(SynMedLegacyFormat.PATIENT_MOTHER_LAST_NAME, string.Empty);
            sb.AppendFormat(SynMedLegacyFormat.PATIENT_ADDRESS,
                patientAddress.ToString().Take((int)SynMedLegacyLength.PATIENT_ADDRESS));
        }

        /// <summary>
        /// Appends the institution block; a null patientGroup still writes all five fields as empty
        /// strings so later columns stay aligned.
        /// </summary>
        private void CreateEntryGroup(PatientGroupDataContract patientGroup, StringBuilder sb)
        {
            var institutionName = string.Empty;
            var unit = string.Empty;
            var floor = string.Empty;
            var room = string.Empty;
            var bed = string.Empty;

            if (patientGroup != null)
            {
                institutionName = patientGroup.Group == null ? string.Empty : patientGroup.Group.Name;
                unit = patientGroup.Wing;
                floor = patientGroup.Floor;
                room = patientGroup.Room;
                bed = patientGroup.Bed;
            }

            sb.AppendFormat(SynMedLegacyFormat.INSTITUTION_NAME, institutionName.Take((int)SynMedLegacyLength.INSTITUTION_NAME));
            sb.AppendFormat(SynMedLegacyFormat.INSTITUTION_UNIT_NAME, unit.Take((int)SynMedLegacyLength.INSTITUTION_UNIT_NAME));
            sb.AppendFormat(SynMedLegacyFormat.INSTITUTION_FLOOR_LEVEL, floor.Take((int)SynMedLegacyLength.INSTITUTION_FLOOR_LEVEL));
            sb.AppendFormat(SynMedLegacyFormat.INSTITUTION_ROOM_NUMBER, room.Take((int)SynMedLegacyLength.INSTITUTION_ROOM_NUMBER));
            sb.AppendFormat(SynMedLegacyFormat.INSTITUTION_BED_NUMBER, bed.Take((int)SynMedLegacyLength.INSTITUTION_BED_NUMBER));
        }

        /// <summary>
        /// Writes one record line (record type "1") for a single administration time, then adds a
        /// SynMedLineContent describing it to synMedLineContents. The patient and institution
        /// blocks are inserted right after the prescription number, so moving those calls shifts
        /// every later column.
        /// </summary>
        protected override void InternalCreateRxEntry(SynMedInputDataContract request, OutputNumber outputNumber, PatientDataContract patient, PrescriptionServiceDataContract prescriptionService, PatientGroupDataContract patientGroup,
            DateTime administrationDate, double? qty, StringBuilder sb, ref List<SynMedLineContent> synMedLineContents, Guid outputUniqueId)
        {
            sb.AppendFormat(SynMedLegacyFormat.RECORD_TYPE, "1");
            sb.AppendFormat(SynMedLegacyFormat.ADMINISTRATION_DATE,
                administrationDate.ToString(SynMedLegacyFormat.DATE).Take(
                    (int)SynMedLegacyLength.ADMINISTRATION_DATE));
            sb.AppendFormat(SynMedLegacyFormat.ADMINISTRATION_TIME,
                administrationDate.ToString(SynMedLegacyFormat.TIME).Take(
                    (int)SynMedLegacyLength.ADMINISTRATION_TIME));
            sb.AppendFormat(SynMedLegacyFormat.LOCAL_DRUG_ID,
                prescriptionService.Common.ProductIdentifier.Take((int)SynMedLegacyLength.LOCAL_DRUG_ID));
            sb.AppendFormat(SynMedLegacyFormat.DRUG_QUANTITY,
                ConvertQtyToString(qty).Take((int)SynMedLegacyLength.DRUG_QUANTITY));
            sb.AppendFormat(SynMedLegacyFormat.PRESCRIPTION_NUMBER, prescriptionService.PrescriptionSpecific.RxNumber);
            CreateEntryPatient(patient, sb);
            CreateEntryGroup(patientGroup, sb);
            var physician = prescriptionService.Common.HealthProfessional;
            // The pharmacist is the entry in request.Pharmacists whose UniqueId matches the
            // service's PharmacistUniqueId; a null or empty list, or no match, leaves the
            // pharmacist name field empty.
            var pharmacist =
                request.Pharmacists != null && request.Pharmacists.Any()
                    ? request.Pharmacists.FirstOrDefault(
                        hp => hp.UniqueId == prescriptionService.PrescriptionServiceSpecific.PharmacistUniqueId)
                    : null;
            sb.AppendFormat(SynMedLegacyFormat.PHYSICIAN_NAME,
                (physician != null ? physician.FullName(FullNameFormat.LastNameFirstName).Take((int)SynMedLegacyLength.PHYSICIAN_NAME) : string.Empty));

            sb.AppendFormat(SynMedLegacyFormat.PHYSICIAN_LICENCE,
                (physician != null ? physician.ProfessionalLicense.Take((int)SynMedLegacyLength.PHYSICIAN_LICENCE) : string.Empty));
            sb.AppendFormat(SynMedLegacyFormat.PHARMACIST_NAME,
                (pharmacist != null ? pharmacist.FullName(FullNameFormat.LastNameFirstName).Take((int)SynMedLegacyLength.PHARMACIST_NAME) : string.Empty));

            sb.AppendFormat(SynMedLegacyFormat.REFILL_QUANTITY,
                ConvertRefillsRemaining(prescriptionService).Take((int)SynMedLegacyLength.REFILL_QUANTITY));

            // Empty placeholder fields such as this one are still appended so that every later
            // field keeps its place in the layout.
            sb.AppendFormat(SynMedLegacyFormat.FIRST_REFILL_DATE, string.Empty);

            sb.AppendFormat(SynMedLegacyFormat.LAST_REFILL_DATE,
                prescriptionService.PrescriptionServiceSpecific.ServiceDate.HasValue
                    ? prescriptionService.PrescriptionServiceSpecific.ServiceDate.Value.ToString(SynMedLegacyFormat.DATE).Take((int)SynMedLegacyLength.LAST_REFILL_DATE)
                    : string.Empty);

            // Carriage returns are removed from the decoded sig so the instruction cannot break
            // the single-line record that ends with "\n".
            sb.AppendFormat(SynMedLegacyFormat.PRESCRIPTION_INSTRUCTION,
                RemoveAllCarriageReturns(prescriptionService.Common.SigDecoded).Take((int)SynMedLegacyLength.PRESCRIPTION_INSTRUCTION));
            sb.AppendFormat(SynMedLegacyFormat.PRESCRIPTION_COMMENT,
                prescriptionService.Common.IndicationDecoded.Take((int)SynMedLegacyLength.PRESCRIPTION_COMMENT));
            sb.AppendFormat(SynMedLegacyFormat.GROUP_TITLE, string.Empty);
            sb.AppendFormat(SynMedLegacyFormat.PRESCRIPTION_EXPIRATION_DATE,
                prescriptionService.PrescriptionSpecific.RxExpiryDate != null
                    ? prescriptionService.PrescriptionSpecific.RxExpiryDate.Value.ToString(SynMedLegacyFormat.DATE)
                        .Take((int)SynMedLegacyLength.PRESCRIPTION_EXPIRATION_DATE)
                    : string.Empty);
            sb.AppendFormat(SynMedLegacyFormat.CARD_NOTE_01, string.Empty);

            sb.AppendFormat(SynMedLegacyFormat.CARD_NOTE_0, string.Empty);
            sb.AppendFormat(SynMedLegacyFormat.CELL_NOTE, string.Empty);
            sb.AppendFormat(SynMedLegacyFormat.PHARMACY_ACCREDITATION_NUMBER,
                request.PharmacyAccreditation != null
                    ? request.PharmacyAccreditation.Take((int)SynMedLegacyLength.PHARMACY_ACCREDITATION_NUMBER)
                    : string.Empty);

            // The robot index is only generated for electronic MAR requests; otherwise the field
            // and the line content's UUID stay empty and no line counter is consumed.
            var robotIndex = string.Empty;
            if (request.IsElectronicMar)
            {
                robotIndex = GetLineUuidFromOutputNumber(outputNumber);
            }
            sb.AppendFormat(SynMedLegacyFormat.Count_XPILL, robotIndex.Take((int)SynMedLegacyLength.COUNT_XPILL));
            // A non-zero pack quantity is truncated and written with invariant culture, e.g. 28.7
            // becomes "28"; zero writes an empty field.
            var format = prescriptionService.PrescriptionServiceSpecific.PackQuantity != 0
                ? Math.Truncate(prescriptionService.PrescriptionServiceSpecific.PackQuantity).ToString(CultureInfo.InvariantCulture)
                : string.Empty;
            sb.AppendFormat(SynMedLegacyFormat.FORMAT, format);
            sb.AppendFormat(SynMedLegacyFormat.UPC, string.Empty);
            sb.AppendFormat(SynMedLegacyFormat.FREESPACE, string.Empty);
            sb.AppendFormat(SynMedLegacyFormat.PRODUCT_DINFMT, "042");
            // Acquisition cost is left-padded with zeros to the field width, e.g. "125" becomes
            // "000…125"; PVG is written as all zeros of its width.
            sb.AppendFormat(SynMedLegacyFormat.PRODUCT_AAC,
                ConvertDecimalToString(prescriptionService.PrescriptionServiceSpecific.AcquisitionCost).PadLeft((int)SynMedLegacyLength.PRODUCT_AAC, '0'));
            sb.AppendFormat(SynMedLegacyFormat.PRODUCT_PVG, string.Empty.PadLeft((int)SynMedLegacyLength.PRODUCT_PVG, '0'));
            sb.AppendFormat(SynMedLegacyFormat.PRODUCT_MARKUP_TYPE, "3");
            sb.AppendFormat(SynMedLegacyFormat.PHARMACY_NAME,
                !string.IsNullOrEmpty(request.EstablishmentName)
                    ? request.EstablishmentName.Take((int)SynMedLegacyLength.PHARMACY_NAME)
                    : string.Empty);
            sb.AppendFormat(SynMedLegacyFormat.PHARMACY_ADDRESS,
                !string.IsNullOrEmpty(request.EstablishmentAddress)
                    ? request.EstablishmentAddress.Take((int)SynMedLegacyLength.PHARMACY_ADDRESS)
                    : string.Empty);
            sb.AppendFormat(SynMedLegacyFormat.PHARMACY_ADDRESS_2, string.Empty);

            // Terminates the record; each call produces exactly one line in sb.
            sb.AppendFormat("{0}", "\n");

            // Quantity comes from QtyIssued (or 0) for PRN prescriptions or the
            // PrintCompliancePackEmar format, and otherwise from the qty argument (or 0).
            synMedLineContents.Add(new SynMedLineContent
            {
                RxNumber = prescriptionService.PrescriptionSpecific.RxNumber.Value,
                AdministrationDate = administrationDate,
                UUID = robotIndex,
                PatientId = patient.UniqueId,
                Quantity = prescriptionService.Common.IsPrn || (long)request.FormatType == (long)PharmacyModule.PrintCompliancePackEmar ? prescriptionService.PrescriptionServiceSpecific.QtyIssued.HasValue ? prescriptionService.PrescriptionServiceSpecific.QtyIssued.Value : 0 : qty.HasValue ? (decimal)qty.Value : 0,
                OutputUniqueId = outputUniqueId,
                RobotIndex = robotIndex.Take((int)SynMedLegacyLength.COUNT_XPILL),
                CompliancePackFileType = CompliancePackFileType.Table
            });

        }

        /// <summary>
        /// Builds a line identifier from digits of the output number plus a per-output-number
        /// sequence. The first call for an output number registers it with a count of 0, and each
        /// call then increments that count. So repeated calls for the same output number return
        /// different values.
        /// </summary>
        protected override string GetLineUuidFromOutputNumber(OutputNumber outputNumber)
        {
            if (!_lineCountByOutputNumber.Keys.Contains(outputNumber.Value))
            {
                _lineCountByOutputNumber.Add(outputNumber.Value, 0);
            }

            var outputNumberString = outputNumber.Value.ToString();
            // These slices need the output number's string form to be at least 17 characters long.
            // For "01234560000078901" the depot code is "123456", the robot code is "78901", and
            // with count 0 the combined text is "123456789010000".
            var depotCode = outputNumberString.Substring(1, 6);
            var robotCode = outputNumberString.Substring(12, 5);
            // D4 pads the count to four digits (0 → "0000"); from 10000 upward it grows longer,
            // which makes the parsed number longer too.
            var stringProduction = depotCode + robotCode + _lineCountByOutputNumber[outputNumber.Value].ToString("D4");
            _lineCountByOutputNumber[outputNumber.Value]++;
            // The combined digits are parsed as a long, base-36 encoded and left-padded with '0'
            // to the COUNT_XPILL width.
            return Encode(long.Parse(stringProduction)).PadLeft((int)SynMedLegacyLength.COUNT_XPILL, '0');
        }

        /// <summary>
        /// Converts a non-negative number to base 36 by repeated division, pushing each remainder's
        /// character onto a stack so that popping yields the most significant digit first. For
        /// example, 71 gives remainders 35 ('z') then 1 ('1'), producing "1z".
        /// </summary>
        public static string Encode(long input)
        {
            // Negative inputs are returned unchanged as their decimal string.
            if (input < 0) return input.ToString();
            var charArray = CharList.ToCharArray();
            var result = new Stack<char>();
            // An input of 0 skips the loop and returns an empty string; the padding in
            // GetLineUuidFromOutputNumber turns that into zeros.
            while (input != 0)
            {
                result.Push(charArray[input % 36]);
                input /= 36;
            }
            return new string(result.ToArray());
        }
    }
}
