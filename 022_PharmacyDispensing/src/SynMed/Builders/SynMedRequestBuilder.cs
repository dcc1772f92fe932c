/*
 * Builds one text record per call for a SynMed dispensing request: each record describes a single
 * administration of one prescription and ends with a newline. InternalCreateRxEntry appends the
 * fields to a shared StringBuilder in a fixed order. That order is drug and dose fields, then
 * patient fields from CreateEntryPatient, PRN and period fields, institution fields from
 * CreateEntryGroup, prescriber, pharmacist, refill and cost fields, and finally MAR fields. Each
 * field goes through a SynMedFormat pattern, and most values pass through Take with the matching
 * SynMedLength. After the text is written, a SynMedLineContent is added to the caller's list so
 * the line can be matched to its Rx, patient and output later.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Dispensing.Base;
using Pharmacy.Dispensing.SynMed.Constants;
using Pharmacy.Dispensing.SynMed.Repositories;

namespace Pharmacy.Dispensing.SynMed.Builders
{
	public class SynMedRequestBuilder : SynMedRequestBuilderBase, ISynMedRequestBuilder
	{
		/// <summary>
		/// Appends the patient block of a record. Missing address, contact or group data become
		/// empty fields rather than skipping them, so the field count stays the same.
		/// </summary>
		private void CreateEntryPatient(PatientDataContract patient, StringBuilder sb)
		{
			// The address joins unit, street number, street name, city and postal code, each
			// followed by a space. For example, unit "4", number 12, street "S", city "C" and
			// postal "P" give "4-12 S C P " with a trailing space.
			var address = new StringBuilder();
			var city = string.Empty;
			var postalCode = string.Empty;
			var province = string.Empty;
			var country = string.Empty;
			var telephone = string.Empty;
			if (patient.AddressHome != null)
			{
				address.AppendFormat("{0}", string.IsNullOrEmpty(patient.AddressHome.UnitSuiteApt) ? string.Empty : patient.AddressHome.UnitSuiteApt + "-");
				address.AppendFormat("{0} ", patient.AddressHome.StreetNumber.HasValue ? patient.AddressHome.StreetNumber.Value.ToString() : string.Empty);
				address.AppendFormat("{0} ", patient.AddressHome.StreetName);
				address.AppendFormat("{0} ", patient.AddressHome.City);
				address.AppendFormat("{0} ", patient.AddressHome.PostalCode);
				city = patient.AddressHome.City;
				postalCode = patient.AddressHome.PostalCode;
				if (patient.AddressHome.Country != null)
				{
					// The country name is looked up by UniqueId in HardcodedCollections.Countries.
					// An unknown id leaves the country empty.
					var result = HardcodedCollections.Countries.FirstOrDefault(c => c.UniqueId == patient.AddressHome.Country.UniqueId);
					if (result != null)
					{
						country = result.Name.Current;
					}
				}
				province = patient.AddressHome.Province != null && patient.AddressHome.Province.Name != null ? patient.AddressHome.Province.Name.Current : string.Empty;
			}

			if (patient.ContactInfoCollection != null && patient.ContactInfoCollection.Any())
			{
				// Only phone entries flagged DefaultPhone == 1 qualify. Among them, the lowest
				// Priority wins because the sort is ascending and the first is taken. If none
				// qualify, the phone field is empty.
				var contactInfo = patient.ContactInfoCollection.Where(c => c.Entry.Category == CategoryContactInfo.Phone && c.Entry.DefaultPhone == 1).OrderBy(c => c.Priority).FirstOrDefault();
				telephone = contactInfo != null ? PhoneNumberFormatter.GetFormattedPhoneNumber(contactInfo.Entry.TypeValue, true) : string.Empty;
			}

			// Only the patient's first group is used here, and only for its Table value in the BIN
			// number field. The institution fields come from the separate patientGroup argument.
			var group = patient.PatientGroups != null && patient.PatientGroups.Any() ? patient.PatientGroups.FirstOrDefault() : null;

			// The patient file number is preferred as the patient id. The internal Id is the
			// fallback when no file number is set.
			if (patient.PatientFileNumber.HasValue)
			{
				sb.AppendFormat(SynMedFormat.PATIENT_ID, patient.PatientFileNumber.ToString().Take((int)SynMedLength.PATIENT_ID));
			}
			else
			{
				sb.AppendFormat(SynMedFormat.PATIENT_ID, patient.Id.ToString().Take((int)SynMedLength.PATIENT_ID));
			}
			// The full name is written as "Last, First", for example "Doe, Jane", before the
			// separate first and last name fields.
			sb.AppendFormat(SynMedFormat.PATIENT_FULL_NAME, string.Format("{0}, {1}", patient.LastName, patient.FirstName).Take((int)SynMedLength.PATIENT_FULL_NAME));
			// Only French maps to "FRC"; every other language value is sent as "EN".
			sb.AppendFormat(SynMedFormat.PATIENT_LANGUAGE, patient.Language == EnumLanguage.French ? "FRC" : "EN");
			sb.AppendFormat(SynMedFormat.PATIENT_FIRST_NAME, patient.FirstName.Take((int)SynMedLength.PATIENT_FIRST_NAME));
			sb.AppendFormat(SynMedFormat.PATIENT_LAST_NAME, patient.LastName.Take((int)SynMedLength.PATIENT_LAST_NAME));
			// The mother's last name field is always written empty, which keeps its position in
			// the record.
			sb.AppendFormat(SynMedFormat.PATIENT_MOTHER_LAST_NAME, string.Empty);
			sb.AppendFormat(SynMedFormat.PATIENT_ADDRESS, address.ToString().Take((int)SynMedLength.PATIENT_ADDRESS));
			sb.AppendFormat(SynMedFormat.PATIENT_CITY, city.Take((int)SynMedLength.PATIENT_CITY));
			sb.AppendFormat(SynMedFormat.PATIENT_STATE, province.Take((int)SynMedLength.PATIENT_STATE));
			sb.AppendFormat(SynMedFormat.PATIENT_ZIP_CODE, postalCode.Take((int)SynMedLength.PATIENT_ZIP_CODE));
			sb.AppendFormat(SynMedFormat.PATIENT_COUNTRY, country.Take((int)SynMedLength.PATIENT_COUNTRY));
			sb.AppendFormat(SynMedFormat.PATIENT_BIN_NUMBER, group != null ? group.Table.Take((int)SynMedLength.PATIENT_BIN_NUMBER) : string.Empty);
			sb.AppendFormat(SynMedFormat.PATIENT_PHONE_NUMBER, telephone.Take((int)SynMedLength.PATIENT_PHONE_NUMBER));
			sb.AppendFormat(SynMedFormat.PATIENT_BIRTH_DATE, patient.BirthDate.HasValue ? patient.BirthDate.Value.ToString(SynMedFormat.DATE).Take((int)SynMedLength.PATIENT_BIRTH_DATE) : string.Empty);
		}

		/// <summary>
		/// Appends the five institution fields. A null patientGroup gives five empty fields, and a
		/// null Group gives an empty institution name while wing, floor, room and bed are still
		/// written.
		/// </summary>
		private void CreateEntryGroup(PatientGroupDataContract patientGroup, StringBuilder sb)
		{
			var group = string.Empty;
			var wing = string.Empty;
			var floor = string.Empty;
			var room = string.Empty;
			var bed = string.Empty;

			if (patientGroup != null)
			{
				group = patientGroup.Group != null ? patientGroup.Group.Name : string.Empty;
				wing = patientGroup.Wing;
				floor = patientGroup.Floor;
				room = patientGroup.Room;
				bed = patientGroup.Bed;
			}

			sb.AppendFormat(SynMedFormat.INSTITUTION_NAME, group.Take((int)SynMedLength.INSTITUTION_NAME));
			sb.AppendFormat(SynMedFormat.INSTITUTION_UNIT_NAME, wing.Take((int)SynMedLength.INSTITUTION_UNIT_NAME));
			sb.AppendFormat(SynMedFormat.INSTITUTION_FLOOR_LEVEL, floor.Take((int)SynMedLength.INSTITUTION_FLOOR_LEVEL));
			sb.AppendFormat(SynMedFormat.INSTITUTION_ROOM_NUMBER, room.Take((int)SynMedLength.INSTITUTION_ROOM_NUMBER));
			sb.AppendFormat(SynMedFormat.INSTITUTION_BED_NUMBER, bed.Take((int)SynMedLength.INSTITUTION_BED_NUMBER));
		}

		/// <summary>
		/// Writes one complete record line and appends its SynMedLineContent. The AppendFormat
		/// calls set the field layout, so reordering, adding or removing one shifts every later
		/// field in the line.
		/// </summary>
		protected override void InternalCreateRxEntry(SynMedInputDataContract request, OutputNumber outputNumber, PatientDataContract patient, PrescriptionServiceDataContract prescriptionService, PatientGroupDataContract patientGroup, DateTime administrationDate
			, double? qty, StringBuilder sb, ref List<SynMedLineContent> synMedLineContents, Guid outputUniqueId)
		{
			// The record type comes from the request's format type and the patient.
			sb.AppendFormat(SynMedFormat.RECORD_TYPE, ConvertTypeToString(request.FormatType, patient));
			// Date and time are both taken from administrationDate, using the SynMedFormat.DATE
			// and SynMedFormat.TIME patterns.
			sb.AppendFormat(SynMedFormat.ADMINISTRATION_DATE, administrationDate.ToString(SynMedFormat.DATE).Take((int)SynMedLength.ADMINISTRATION_DATE));
			sb.AppendFormat(SynMedFormat.ADMINISTRATION_TIME, administrationDate.ToString(SynMedFormat.TIME).Take((int)SynMedLength.ADMINISTRATION_TIME));
			sb.AppendFormat(SynMedFormat.LOCAL_DRUG_ID, prescriptionService.Common.ProductIdentifier.Take((int)SynMedLength.LOCAL_DRUG_ID));
			sb.AppendFormat(SynMedFormat.DRUG_QUANTITY, ConvertQtyToString(qty).Take((int)SynMedLength.DRUG_QUANTITY));
			sb.AppendFormat(SynMedFormat.DRUG_DESCRIPTION, prescriptionService.Common.MedicationAppearance.Take((int)SynMedLength.DRUG_DESCRIPTION));
			sb.AppendFormat(SynMedFormat.DISPLAY_NAME, prescriptionService.Common.ProductName.Take((int)SynMedLength.DISPLAY_NAME));
			// Fields the builder never fills are still written with empty values so later fields
			// stay in their positions.
			sb.AppendFormat(SynMedFormat.EXTERNAL_DRUG_FLAG, string.Empty);
			sb.AppendFormat(SynMedFormat.NOT_IN_BLISTER, string.Empty);
			sb.AppendFormat(SynMedFormat.PRESCRIPTION_NUMBER, prescriptionService.PrescriptionSpecific.RxNumber);

			// The patient block sits between the prescription number and the PRN flag, so this
			// call must stay at this point in the sequence.
			CreateEntryPatient(patient, sb);

			// For a PRN prescription, the flag is "Y" and quantity per administration,
			// administrations per day and day lapse are each "1". Otherwise the flag is "N" and
			// those three fields are empty.
			sb.AppendFormat(SynMedFormat.PATIENT_WITH_PRN, prescriptionService.Common.IsPrn ? "Y" : "N");
			sb.AppendFormat(SynMedFormat.QTY_PER_ADMINISTRATION, prescriptionService.Common.IsPrn ? "1" : string.Empty);
			sb.AppendFormat(SynMedFormat.ADMINISTRATION_PER_DAY, prescriptionService.Common.IsPrn ? "1" : string.Empty);
			sb.AppendFormat(SynMedFormat.DAY_LAPSE, prescriptionService.Common.IsPrn ? "1" : string.Empty);
			sb.AppendFormat(SynMedFormat.PERIOD_NAME, string.Empty);
			sb.AppendFormat(SynMedFormat.PERIOD_BEGINNING_TIME, string.Empty);
			sb.AppendFormat(SynMedFormat.PERIOD_ENDING_TIME, string.Empty);
			sb.AppendFormat(SynMedFormat.PERIOD_ORDER, string.Empty);
			sb.AppendFormat(SynMedFormat.IS_HOUR_DRIVEN, string.Empty);

			CreateEntryGroup(patientGroup, sb);

			var prescriber = prescriptionService.Common.HealthProfessional;
			// The pharmacist is found by matching PharmacistUniqueId in request.Pharmacists. An
			// empty list or no match leaves the pharmacist name empty.
			var pharmacist = request.Pharmacists != null && request.Pharmacists.Any() ? request.Pharmacists.FirstOrDefault(hp => hp.UniqueId == prescriptionService.PrescriptionServiceSpecific.PharmacistUniqueId) : null;

			sb.AppendFormat(SynMedFormat.PHYSICIAN_NAME, prescriber != null ? prescriber.FullName().Take((int)SynMedLength.PHYSICIAN_NAME) : string.Empty);
			sb.AppendFormat(SynMedFormat.PHYSICIAN_LICENCE, prescriber != null ? prescriber.ProfessionalLicense.Take((int)SynMedLength.PHYSICIAN_LICENCE) : string.Empty);
			sb.AppendFormat(SynMedFormat.PHARMACIST_NAME, pharmacist != null ? pharmacist.FullName().Take((int)SynMedLength.PHARMACIST_NAME) : string.Empty);
			sb.AppendFormat(SynMedFormat.REFILL_QUANTITY, ConvertRefillsRemaining(prescriptionService).Take((int)SynMedLength.REFILL_QUANTITY));
			sb.AppendFormat(SynMedFormat.FIRST_REFILL_DATE, "");
			sb.AppendFormat(SynMedFormat.LAST_REFILL_DATE, prescriptionService.PrescriptionServiceSpecific.ServiceDate.HasValue ? prescriptionService.PrescriptionServiceSpecific.ServiceDate.Value.ToString(SynMedFormat.DATE).Take((int)SynMedLength.LAST_REFILL_DATE) : string.Empty);
			// The cost is formatted with the invariant culture, so the decimal separator does not
			// depend on the machine's regional settings.
			sb.AppendFormat(SynMedFormat.COST, prescriptionService.PrescriptionServiceSpecific.AcquisitionCost.ToString(SynMedFormat.COST_FORMAT, CultureInfo.InvariantCulture).Take((int)SynMedLength.COST));
			sb.AppendFormat(SynMedFormat.PRESCRIPTION_INSTRUCTION, prescriptionService.Common.SigDecoded.Take((int)SynMedLength.PRESCRIPTION_INSTRUCTION));
			sb.AppendFormat(SynMedFormat.PRESCRIPTION_COMMENT, prescriptionService.Common.IndicationDecoded.Take((int)SynMedLength.PRESCRIPTION_COMMENT));
			sb.AppendFormat(SynMedFormat.REORDER_NUMBER, prescriptionService.PrescriptionServiceSpecific.TxNumber);
			// The INSTRUCTION_REASON field carries the prescription's stop date in the DATE
			// pattern, or is empty when there is no stop date.
			sb.AppendFormat(SynMedFormat.INSTRUCTION_REASON, prescriptionService.PrescriptionSpecific.StopDate.HasValue ? prescriptionService.PrescriptionSpecific.StopDate.Value.ToString(SynMedFormat.DATE).Take((int)SynMedLength.INSTRUCTION_REASON) : string.Empty);
			// The output number's text becomes the group title of the record.
			sb.AppendFormat(SynMedFormat.GROUP_TITLE, outputNumber.ToString().Take((int)SynMedLength.GROUP_TITLE));
			sb.AppendFormat(SynMedFormat.CARD_NOTE_01, string.Empty);
			sb.AppendFormat(SynMedFormat.CARD_NOTE_0, string.Empty);
			sb.AppendFormat(SynMedFormat.CELL_NOTE, string.Empty);
			sb.AppendFormat(SynMedFormat.PHARMACY_ACCREDITATION_NUMBER, request.PharmacyAccreditation != null ? request.PharmacyAccreditation.Take((int)SynMedLength.PHARMACY_ACCREDITATION_NUMBER) : string.Empty);
			sb.AppendFormat(SynMedFormat.ORDER_ID, string.Empty);
			sb.AppendFormat(SynMedFormat.CYCLE_BASE_DATE, string.Empty);
			sb.AppendFormat(SynMedFormat.CYCLE_LENGTH, string.Empty);
			sb.AppendFormat(SynMedFormat.CYCLE_FIRST_DAY_FIXED, string.Empty);
			sb.AppendFormat(SynMedFormat.PERIOD_NAME_01, string.Empty);
			sb.AppendFormat(SynMedFormat.PERIOD_NAME_02, string.Empty);
			sb.AppendFormat(SynMedFormat.PERIOD_NAME_03, string.Empty);
			sb.AppendFormat(SynMedFormat.PERIOD_NAME_04, string.Empty);
			// The electronic MAR dose id is produced only when the request is for an electronic
			// MAR; otherwise the field is empty. The same value is stored below as both UUID and
			// RobotIndex.
			var oneMarDoseId = string.Empty;
			if (request.IsElectronicMar)
			{
				oneMarDoseId = GetLineUuidFromOutputNumber(outputNumber);
			}
			sb.AppendFormat(SynMedFormat.OME_MAR_DOSE_ID, oneMarDoseId);
			// A null MAR URL is written as an empty field.
			sb.AppendFormat(SynMedFormat.ONE_MAR_WEB_SITE, request.UrlMar ?? string.Empty);
			// The newline ends this record, so each call adds exactly one line to the builder.
			sb.AppendFormat("{0}", "\n");

			// The list is passed by ref and only appended to, so entries from earlier calls are
			// kept. Quantity uses QtyIssued when the prescription is PRN or the format is
			// PrintCompliancePackEmar, and the per-administration qty otherwise; a missing value
			// becomes 0 in either case. For example, a non-PRN line with qty 0.5 stores 0.5, while
			// a PRN line with QtyIssued 30 stores 30.
			synMedLineContents.Add(new SynMedLineContent
			{
				RxNumber = prescriptionService.PrescriptionSpecific.RxNumber.Value,
				AdministrationDate = administrationDate,
				UUID = oneMarDoseId,
				PatientId = patient.UniqueId,
				Quantity = prescriptionService.Common.IsPrn || (long)request.FormatType == (long)PharmacyModule.PrintCompliancePackEmar ? (prescriptionService.PrescriptionServiceSpecific.QtyIssued.HasValue ? prescriptionService.PrescriptionServiceSpecific.QtyIssued.Value : 0) : (qty.HasValue ? (decimal)qty.Value : 0),
				OutputUniqueId = outputUniqueId,
				RobotIndex = oneMarDoseId,
				CompliancePackFileType = CompliancePackFileType.SynMed
			});
		}
	}
}
