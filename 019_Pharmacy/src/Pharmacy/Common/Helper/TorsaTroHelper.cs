/*
 * Turns pharmacy data contracts for patients, facilities, contacts, prescription services,
 * products and health professionals into the TorsaTro proxy objects used for patient and
 * prescription replication. ConvertPatient assembles a Patient from contact, address, clinical,
 * facility and DIS data. ConvertPrescriptionService turns quantities and money into scaled
 * integers and labels each step so that an overflow names its field. Its eight-argument overload
 * then attaches the pharmacy, pharmacist and prescriber, and FillProduct enriches the product from
 * looked-up product information. All members are static and stateless; UTC dates are shifted into
 * the caller's time zone.
 */
namespace Pharmacy.Common.Helper
{

	using Infrastructure.Common.Extension;
	using Infrastructure.Common.Helpers;
	using Infrastructure.DataContract.CDM;
	using Infrastructure.DataContract.Common;
	using Infrastructure.DataContract.EventsHistory;
	using Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient;
	using Pharmacy.DataContract.Common;
	using Pharmacy.DataContract.Group;
	using Pharmacy.DataContract.Patient;
	using Pharmacy.DataContract.TorsaTro;
	using Pharmacy.DataContract.Prescription;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using InfrastructureRecommendation = Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription;

	/// <summary>
	/// Stateless conversion helpers; the only shared data are the format constants below, and every
	/// mapping returns a new proxy object rather than changing its inputs.
	/// </summary>
	public static class TorsaTroHelper
	{
		/// <summary>
		/// The standard Guid "N" format gives 32 hexadecimal digits with no hyphens; ConvertOid and
		/// GetPrescriptionOid both apply it before Take(32).
		/// </summary>
		internal const string OidFormat = "N";

		/// <summary>
		/// Zero-pads an Rx number to ten digits (1234 becomes "0000001234"); ConvertRxNumber uses
		/// it for every conversion source not matched explicitly.
		/// </summary>
		private const string RxNumberCyvivexFormat = "0000000000";

		/// <summary>
		/// Zero-pads to seven digits (1234 becomes "0001234"), chosen in ConvertRxNumber for the
		/// AssystRx source.
		/// </summary>
		private const string RxNumberAssystRxFormat = "0000000";

		/// <summary>
		/// Prints the number with no padding, keeping at least one digit (1234 stays "1234"); used
		/// for the Interwork and Rxcel sources.
		/// </summary>
		private const string RxNumberXd3Format = "0";

		/// <summary>
		/// A null id yields a null OID, so callers can pass optional unique ids straight through;
		/// otherwise the result is the hyphen-free "N" text passed through Take(32).
		/// </summary>
		public static string ConvertOid(Guid? uniqueId)
		{
			if (uniqueId.HasValue)
			{
				return uniqueId.Value.ToString(OidFormat).Take(32);
			}

			return null;
		}

		/// <summary>
		/// True for prescriptions whose attribute is MedicationFinalWithoutQuantity or Inactive, or
		/// whose medication form is the professional-service form; a null PrescriptionSpecific or
		/// Common would throw here.
		/// </summary>
		public static bool IsPrescriptionExcluded(PrescriptionServiceDataContract prescription)
		{
			return prescription.PrescriptionSpecific.Attribute == Infrastructure.DataContract.Enum.PrescriptionAttribute.MedicationFinalWithoutQuantity
				|| prescription.PrescriptionSpecific.Attribute == Infrastructure.DataContract.Enum.PrescriptionAttribute.Inactive
				|| prescription.Common.MedicationFormUniqueId == Infrastructure.DataContract.Common.ConstantUniqueIds.ProfessionnalServiceMedicationForm;
		}

		/// <summary>
		/// Collects every input that PrescriptionHelper.GetRefillsRemaining needs and delegates the
		/// calculation to it. The first argument is true when the service has no service date. The
		/// issued total comes from GetPrescriptionQtyTotalIssued, so transferred-out quantities are
		/// already included.
		/// </summary>
		public static int? GetPrescriptionRefillsRemaining(PrescriptionServiceDataContract prescription)
		{
			// The active transfer may be absent; its TransferDate is passed only when a transfer
			// exists, and null is passed otherwise.
			TransferDataContract transferActive = prescription.GetTransferActive();
			return Infrastructure.Common.Helpers.PrescriptionHelper.GetRefillsRemaining(
			  prescription.PrescriptionServiceSpecific.ServiceDate == null,
			  prescription.PrescriptionServiceSpecific.QtyIssued,
			  prescription.PrescriptionSpecific.QtyPrescribed,
			  prescription.PrescriptionSpecific.NumberOfRefills,
			  GetPrescriptionQtyTotalIssued(prescription),
			  prescription.PrescriptionSpecific.TransferredInQty,
			  prescription.IsTransferOutAndNoOtherService(),
			  prescription.PrescriptionSpecific.CompleteTransferOutDate,
			  prescription.PrescriptionServiceSpecific.ServiceDate,
			  transferActive == null ? (DateTime?)null : transferActive.TransferDate,
			  prescription.PrescriptionSpecific.ConversionSource);
		}

		/// <summary>
		/// Null-aware maximum of two dates: with both present, the later one wins; with only one
		/// present, that one is returned; with neither, the result is null.
		/// </summary>
		public static DateTime? Max(DateTime? value1, DateTime? value2)
		{
			if (value1.HasValue && value2.HasValue)
			{
				// On equal values CompareTo returns 0, so value2 is returned; the two are equal in
				// that case, so nothing is lost.
				return value1.Value.CompareTo(value2.Value) > 0 ? value1 : value2;
			}
			else if (value1.HasValue)
			{
				return value1.Value;
			}

			return value2;
		}

		/// <summary>
		/// Reads a date packed as the digits yyyyMMdd in an int, using the invariant culture; zero
		/// and any value that does not parse as a real calendar date both give null.
		/// </summary>
		public static DateTime? ConvertIntDate(int intDate)
		{
			// Zero is the "no date" marker and is turned away before parsing; without this check
			// it would fail to parse and still return null, only more slowly.
			if (intDate == 0)
			{
				return null;
			}

			DateTime result;
			// Parsing rejects impossible values such as a month of 13 or a day past the month's
			// end, and any digit count other than eight; each of these returns null rather than
			// throwing.
			if (!DateTime.TryParseExact(intDate.ToString(), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out result))
			{
				return null;
			}

			// The parsed value has an Unspecified kind, so ToUniversalTime treats it as local
			// machine time and shifts it to UTC; the resulting hour depends on the server's time
			// zone.
			return result.ToUniversalTime();
		}

		/// <summary>
		/// Builds a fresh TorsaTro Patient and fills it in sections. Each optional part (events
		/// history, PHN, home address, clinical data, DIS, facility, TorsaTro key) is copied only
		/// when present, so those properties keep their defaults otherwise. Event and clinical
		/// timestamps are treated as UTC and converted into timeZoneInfo. The patient, its
		/// ContactInfoCollection and its name fields are used without null checks.
		/// </summary>
		public static Patient ConvertPatient(PatientDataContract patient, EventsHistoryDateInfo eventsHistoryDateInfo, TimeZoneInfo timeZoneInfo)
		{
			#region Patient
			// Deceased is true only when a status exists and its state is Inactive. Alias joins
			// the alternate first and last names with a space and trims the result, so a missing
			// first name leaves just the last name. PatientFile is the numeric id formatted with
			// the invariant culture.
			Patient torsaTroPatient = new Patient
			{
				FirstName = patient.FirstName.Take(50),
				LastName = patient.LastName.Take(50),
				OID = ConvertOid(patient.UniqueId),
				BirthDateV2 = patient.BirthDate,
				Gender = ConvertGender(patient.Gender),
				Language = ConvertLanguage(patient.Language),
				PatientFile = patient.Id.ToString(System.Globalization.CultureInfo.InvariantCulture).Take(20),
				PhoneNumber = (patient.ContactInfoCollection.ConvertDefaultPhone()).Take(20),
				WorkPhoneNumber = (patient.ContactInfoCollection.ConvertPhone(TypePhoneContactInfo.Work, ContactTypeContactInfo.Personal)).Take(20),
				Contacts = patient.ContactInfoCollection.ConvertPatientContact(),
				Deceased = patient.Status != null && patient.Status.State == TypeState.Inactive,
				Alias = string.Format("{0} {1}", patient.AlterFirstName, patient.AlterLastName).Trim().Take(25)
			};

			#region EventsHistory
			// With no events history the creation and modification dates stay unset; each date is
			// also converted on its own, only when it has a value.
			if (eventsHistoryDateInfo != null)
			{
				if (eventsHistoryDateInfo.Creation.HasValue)
				{
					// Treats the stored instant as UTC and expresses it in the caller's time zone,
					// as the other date fields in this method do.
					torsaTroPatient.CreationDateV2 = TimeZoneInfo.ConvertTimeFromUtc(eventsHistoryDateInfo.Creation.Value, timeZoneInfo);
				}
				if (eventsHistoryDateInfo.LastModification.HasValue)
				{
					torsaTroPatient.ModificationDateV2 = TimeZoneInfo.ConvertTimeFromUtc(eventsHistoryDateInfo.LastModification.Value, timeZoneInfo);
				}
			}
			#endregion

			#region Patient Identification
			// Only the first PHN entry is replicated; any further entries are ignored, and an
			// empty array leaves PHN and PHNType unset.
			if (patient.PhnCollection != null && patient.PhnCollection.Length > 0)
			{
				// phnInfo and PhnCollection[0] are the same entry; the PHN number and its
				// province-based type both come from that first element.
				PhnDataContract phnInfo = patient.PhnCollection[0];
				torsaTroPatient.PHN = phnInfo.Phn.Take(50);
				torsaTroPatient.PHNType = patient.PhnCollection[0].Province.ConvertPhnType();
			}
			#endregion

			#region Patient Address
			// City, address and postal code come only from the home address. Address is the street
			// number and name joined by ConvertAddress.
			if (patient.AddressHome != null)
			{
				torsaTroPatient.City = patient.AddressHome.City.Take(50);
				torsaTroPatient.Address = patient.AddressHome.ConvertAddress().Take(250);
				torsaTroPatient.PostalCode = patient.AddressHome.PostalCode.Take(10);
				// The province wrapper may be null even when the address exists; in that case the
				// patient's Province is left at its default.
				if (patient.AddressHome.Province != null)
				{
					torsaTroPatient.Province = ConvertProvince(patient.AddressHome.Province.Province);
				}
			}
			#endregion

			#region Patient Clinical
			// Clinical values are scaled to the proxy's integer or decimal units. For example, a
			// weight of 72.345 becomes 72345 and a height of 170.5 becomes 1705.0.
			if (patient.ClinicalInformation != null)
			{
				// Math.Truncate drops any digit past the third decimal before the int cast, so
				// 72.3456 still becomes 72345; a weight large enough to exceed int range makes the
				// cast throw OverflowException.
				torsaTroPatient.Weight = (int)Math.Truncate(patient.ClinicalInformation.Weight * 1000m);
				// Height is scaled by ten but kept as a decimal, so unlike weight it is not
				// truncated.
				torsaTroPatient.Height = patient.ClinicalInformation.Height * 10m;
				// The height/weight modification date is the later of the two last-update stamps,
				// or whichever one exists; it stays unset when both are null.
				var heightWeightModificationDate = Max(patient.ClinicalInformation.HeightLastUpdate, patient.ClinicalInformation.WeightLastUpdate);
				if (heightWeightModificationDate.HasValue)
				{
					torsaTroPatient.HeightWeightModificationDateV2 = TimeZoneInfo.ConvertTimeFromUtc(heightWeightModificationDate.Value, timeZoneInfo);
				}
				// Creatinine clearance is optional inside the clinical block and, when present, is
				// scaled by 1000 without truncation.
				if (patient.ClinicalInformation.CreatinineClearance != null)
				{
					torsaTroPatient.CreatinineClearance = patient.ClinicalInformation.CreatinineClearance.CreatinineClearance * 1000m;
				}
			}
			#endregion

			#region Patient DIS
			// DISExcluded is true only when Excluded is explicitly true; both null and false give
			// false.
			if (patient.DisPatient != null)
			{
				torsaTroPatient.DISKey = patient.DisPatient.PatientKey.Take(15);
				// A null Excluded counts as not excluded, since HasValue must be true before Value
				// is read.
				torsaTroPatient.DISExcluded = patient.DisPatient.Excluded.HasValue && patient.DisPatient.Excluded.Value;
			}
			#endregion

			#region Facility
			// Picks the first non-deleted health-care-center or long-term-care group; a patient
			// with no such group gets no facility data at all.
			PatientGroupDataContract patientGroup = patient.PatientGroups.GetActiveFacitily();
			if (patientGroup != null)
			{
				// A stay counts as active when there is no departure, or when a return has been
				// recorded after a departure. For example, departure set with no return gives
				// false, and departure plus return gives true.
				torsaTroPatient.FacilityActive = !patientGroup.DepartureDate.HasValue || patientGroup.ReturnDate.HasValue;
				torsaTroPatient.FacilityBed = patientGroup.Bed.Take(5);
				torsaTroPatient.FacilityFloor = patientGroup.Floor.Take(5);
				torsaTroPatient.FacilityRoom = patientGroup.Room.Take(5);
				torsaTroPatient.FacilityTable = patientGroup.Table.Take(5);
				if (patientGroup.DepartureDate.HasValue)
				{
					torsaTroPatient.FacilityDepartureDateV2 = patientGroup.DepartureDate;
				}

				if (patientGroup.ReturnDate.HasValue)
				{
					torsaTroPatient.FacilityReturnDateV2 = patientGroup.ReturnDate;
				}

				// ConvertFacility returns null for a null Group, though GetActiveFacitily only
				// returns groups whose Group is non-null.
				torsaTroPatient.Facility = patientGroup.Group.ConvertFacility();
			}
			#endregion

			#region TorsaTro
			// The TorsaTro patient key becomes UserName; without a TorsaTroPatient link, UserName
			// stays unset.
			if (patient.TorsaTroPatient != null)
			{
				torsaTroPatient.UserName = patient.TorsaTroPatient.PatientKey.Take(80);
			}
			#endregion

			return torsaTroPatient;
			#endregion
		}

		/// <summary>
		/// Male and Female map across directly; every other gender value, including ones added
		/// later, falls through to Unknown.
		/// </summary>
		public static InfrastructureRecommendation.eGender ConvertGender(Infrastructure.DataContract.Enum.PersonGender gender)
		{
			switch (gender)
			{
				case Infrastructure.DataContract.Enum.PersonGender.Male:
					{
						return InfrastructureRecommendation.eGender.Male;
					}

				case Infrastructure.DataContract.Enum.PersonGender.Female:
					{
						return InfrastructureRecommendation.eGender.Female;
					}
			}

			return InfrastructureRecommendation.eGender.Unknown;
		}

		/// <summary>
		/// Only the six listed languages are carried over; any other language value becomes Unknown
		/// rather than throwing.
		/// </summary>
		public static InfrastructureRecommendation.eLanguage ConvertLanguage(Infrastructure.DataContract.Enum.EnumLanguage language)
		{
			switch (language)
			{
				case Infrastructure.DataContract.Enum.EnumLanguage.French:
					{
						return InfrastructureRecommendation.eLanguage.French;
					}

				case Infrastructure.DataContract.Enum.EnumLanguage.English:
					{
						return InfrastructureRecommendation.eLanguage.English;
					}

				case Infrastructure.DataContract.Enum.EnumLanguage.Spanish:
					{
						return InfrastructureRecommendation.eLanguage.Spanish;
					}
				case Infrastructure.DataContract.Enum.EnumLanguage.Portuguese:
					{
						return InfrastructureRecommendation.eLanguage.Portuguese;
					}
				case Infrastructure.DataContract.Enum.EnumLanguage.German:
					{
						return InfrastructureRecommendation.eLanguage.German;
					}
				case Infrastructure.DataContract.Enum.EnumLanguage.Arabic:
					{
						return InfrastructureRecommendation.eLanguage.Arabic;
					}
			}

			return InfrastructureRecommendation.eLanguage.Unknown;
		}

		/// <summary>
		/// Nullable wrapper: a missing province gives Unknown; otherwise it defers to the
		/// non-nullable overload below.
		/// </summary>
		public static InfrastructureRecommendation.eProvince ConvertProvince(Infrastructure.DataContract.Enum.EnumCanadaProvince? province)
		{
			if (!province.HasValue)
			{
				return InfrastructureRecommendation.eProvince.Unknown;
			}

			return ConvertProvince(province.Value);
		}

		/// <summary>
		/// One-to-one mapping of the thirteen Canadian provinces and territories to the proxy enum,
		/// with a few renamed members such as NewfoundlandAndLabrador becoming Newfoundland.
		/// Unmatched values give Unknown.
		/// </summary>
		public static InfrastructureRecommendation.eProvince ConvertProvince(Infrastructure.DataContract.Enum.EnumCanadaProvince province)
		{
			switch (province)
			{
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.Alberta: return InfrastructureRecommendation.eProvince.Alberta;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.BritishColumbia: return InfrastructureRecommendation.eProvince.BritishColumbia;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.NewfoundlandAndLabrador: return InfrastructureRecommendation.eProvince.Newfoundland;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.Manitoba: return InfrastructureRecommendation.eProvince.Manitoba;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.NewBrunswick: return InfrastructureRecommendation.eProvince.NewBrunswick;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.NovaScotia: return InfrastructureRecommendation.eProvince.NovaScotia;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.Ontario: return InfrastructureRecommendation.eProvince.Ontario;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.PrinceEdwardIsland: return InfrastructureRecommendation.eProvince.PrinceEdwardIsland;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.Quebec: return InfrastructureRecommendation.eProvince.Quebec;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.Saskatchewan: return InfrastructureRecommendation.eProvince.Saskatchewan;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.NorthwestTerritories: return InfrastructureRecommendation.eProvince.NorthWestTerritories;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.Yukon: return InfrastructureRecommendation.eProvince.Yukon;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.Nunavut: return InfrastructureRecommendation.eProvince.Nunavut;
			}

			return InfrastructureRecommendation.eProvince.Unknown;
		}

		/// <summary>
		/// Same province list as ConvertProvince, but it targets the PHN type enum used for the
		/// health number, with abbreviations such as PEI and NWT. Unmatched values give Unknown.
		/// </summary>
		public static Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.ePHNType ConvertPhnType(this Infrastructure.DataContract.Enum.EnumCanadaProvince province)
		{
			switch (province)
			{
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.Alberta: return ePHNType.Alberta;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.BritishColumbia: return ePHNType.BritishColumbia;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.NewfoundlandAndLabrador: return ePHNType.Newfoundland;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.Manitoba: return ePHNType.Manitoba;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.NewBrunswick: return ePHNType.NewBrunswick;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.NovaScotia: return ePHNType.NovaScotia;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.Ontario: return ePHNType.Ontario;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.PrinceEdwardIsland: return ePHNType.PEI;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.Quebec: return ePHNType.Quebec;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.Saskatchewan: return ePHNType.Saskatchewan;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.NorthwestTerritories: return ePHNType.NWT;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.Yukon: return ePHNType.Yukon;
				case Infrastructure.DataContract.Enum.EnumCanadaProvince.Nunavut: return ePHNType.Nunavut;
			}

			return ePHNType.Unknown;
		}

		/// <summary>
		/// Returns null for a null group, so callers can assign the result straight to an optional
		/// Facility. Contact and location details are copied only when the group has long-term-care
		/// data.
		/// </summary>
		public static Facility ConvertFacility(this GroupDataContract facility)
		{
			if (facility == null)
			{
				return null;
			}

			Facility torsaTroFacility = new Facility
			{
				Number = facility.Number.Take(20),
				Name = facility.Name.Take(60),
				OID = ConvertOid(facility.UniqueId)
			};

			// Groups without long-term-care data produce a facility with only number, name and
			// OID.
			if (facility.LongTermCare != null)
			{
				torsaTroFacility.Fax = facility.LongTermCare.FaxNumber.Take(20);
				torsaTroFacility.Phone = facility.LongTermCare.PhoneNumber.Take(20);
				torsaTroFacility.Address = facility.LongTermCare.Address.Take(250);
				torsaTroFacility.City = facility.LongTermCare.City.Take(50);
				torsaTroFacility.Province = ConvertProvince(facility.LongTermCare.Province);
				torsaTroFacility.PostalCode = facility.LongTermCare.PostalCode.Take(10);
			}

			return torsaTroFacility;
		}

		/// <summary>
		/// Extension over a patient's group memberships; a null sequence gives null rather than
		/// throwing.
		/// </summary>
		public static PatientGroupDataContract GetActiveFacitily(this IEnumerable<PatientGroupDataContract> patientGroups)
		{
			if (patientGroups == null)
			{
				return null;
			}

			// A membership qualifies only if Deleted has no value, its Group exists, and the
			// group's type is HealthCareCenter or LongTermCare. The first qualifying membership in
			// sequence order is returned.
			return patientGroups.FirstOrDefault(f => !f.Deleted.HasValue && f.Group != null && (f.Group.Type.HasValue && (f.Group.Type.Value == GroupType.HealthCareCenter || f.Group.Type.Value == GroupType.LongTermCare)));
		}

		/// <summary>
		/// Returns the value of the first phone contact matching the requested filters, or null.
		/// Both filters set: both must match. Only the phone type set: only it must match. Only the
		/// contact type set: only it must match. Neither set: nothing matches and the result is
		/// null.
		/// </summary>
		public static string ConvertPhone(this ICollection<ContactInfoDataContract> contacts, Pharmacy.DataContract.Common.TypePhoneContactInfo? phoneType, Pharmacy.DataContract.Common.ContactTypeContactInfo? contactType)
		{
			if (contacts != null && contacts.Count > 0)
			{
				// && binds tighter than ||, so the first alternative needs both phoneType and
				// contactType to have values and to match; the other two cover the single-filter
				// cases.
				var contactInfo =
				 contacts
				.FirstOrDefault(c =>
				c.Entry.Category == CategoryContactInfo.Phone && (phoneType.HasValue && c.Entry.TypePhone == phoneType.Value && contactType.HasValue && c.Entry.ContactType == contactType.Value ||
				(phoneType.HasValue && !contactType.HasValue && c.Entry.TypePhone == phoneType.Value) ||
				(!phoneType.HasValue && contactType.HasValue && c.Entry.ContactType == contactType.Value)));

				if (contactInfo != null)
				{
					return contactInfo.Entry.TypeValue;
				}
			}

			return null;
		}

		/// <summary>
		/// Looks for the first phone contact whose DefaultPhone flag equals 1 and returns its
		/// value; a null or empty collection, or no flagged phone, gives null.
		/// </summary>
		public static string ConvertDefaultPhone(this ICollection<ContactInfoDataContract> contacts)
		{
			if (contacts != null && contacts.Count > 0)
			{
				var contactInfo =
				 contacts
				.FirstOrDefault(c =>
				c.Entry.Category == CategoryContactInfo.Phone && c.Entry.DefaultPhone == 1);

				if (contactInfo != null)
				{
					return contactInfo.Entry.TypeValue;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the value of the first email contact of the requested email type, or null when
		/// the collection is null, empty or has no match.
		/// </summary>
		public static string ConvertEmail(this ICollection<ContactInfoDataContract> contacts, Pharmacy.DataContract.Common.TypeEmailContactInfo emailType)
		{
			if (contacts != null && contacts.Count > 0)
			{
				var emailContactInfo =
				 contacts
				.FirstOrDefault(contactInfo =>
				contactInfo.Entry.Category == CategoryContactInfo.Email &&
				contactInfo.Entry.TypeEmail == emailType);

				if (emailContactInfo != null)
				{
					return emailContactInfo.Entry.TypeValue;
				}
			}

			return null;
		}

		/// <summary>
		/// Builds the patient's contact list in a fixed order: personal cell, home and work phones,
		/// then tutor, policyholder, fax, prescriber and other phones, then the home email. Returns
		/// null rather than an empty list when nothing was found.
		/// </summary>
		public static PatientContacts ConvertPatientContact(this IList<ContactInfoDataContract> contacts)
		{
			if (contacts != null && contacts.Count > 0)
			{
				PatientContacts patientContacts = new PatientContacts();

				// The personal phones require both the phone type and the Personal contact type to
				// match, so a Cell number stored under another contact type is not picked up here.
				AddPatientContactPhone(contacts, patientContacts, Pharmacy.DataContract.Common.TypePhoneContactInfo.Cell, Pharmacy.DataContract.Common.ContactTypeContactInfo.Personal, eContactType.Cellular);
				AddPatientContactPhone(contacts, patientContacts, Pharmacy.DataContract.Common.TypePhoneContactInfo.Home, Pharmacy.DataContract.Common.ContactTypeContactInfo.Personal, eContactType.Home);
				AddPatientContactPhone(contacts, patientContacts, Pharmacy.DataContract.Common.TypePhoneContactInfo.Work, Pharmacy.DataContract.Common.ContactTypeContactInfo.Personal, eContactType.Work);

				// These lookups pass a null phone type, so any phone with the given contact type
				// matches, whatever kind of line it is.
				AddPatientContactPhone(contacts, patientContacts, null, Pharmacy.DataContract.Common.ContactTypeContactInfo.Tutor, eContactType.ParentOrGuardian);
				AddPatientContactPhone(contacts, patientContacts, null, Pharmacy.DataContract.Common.ContactTypeContactInfo.Policyholder, eContactType.PolicyholderPhone);
				AddPatientContactPhone(contacts, patientContacts, Pharmacy.DataContract.Common.TypePhoneContactInfo.Fax, null, eContactType.Fax);
				AddPatientContactPhone(contacts, patientContacts, null, Pharmacy.DataContract.Common.ContactTypeContactInfo.Prescriber, eContactType.PrescriberPhone);
				AddPatientContactPhone(contacts, patientContacts, Pharmacy.DataContract.Common.TypePhoneContactInfo.Others, null, eContactType.Other);

				// Only the Home email type is replicated; other email types in the collection are
				// ignored.
				var email = contacts.ConvertEmail(Pharmacy.DataContract.Common.TypeEmailContactInfo.Home);
				if (!string.IsNullOrEmpty(email))
				{
					patientContacts.Add(new PatientContact { ContactType = eContactType.Email, Value = email.Take(100) });
				}

				// An input with contacts that matched none of the lookups also yields null,
				// matching the empty-input case.
				if (patientContacts.Count > 0)
				{
					return patientContacts;
				}
			}

			return null;
		}

		/// <summary>
		/// Adds one contact of the given TorsaTro type when ConvertPhone finds a non-empty value.
		/// For each filter pair only the first match is used, so duplicate entries do not produce
		/// duplicate contacts.
		/// </summary>
		private static void AddPatientContactPhone(this IList<ContactInfoDataContract> contacts, PatientContacts patientContacts, Pharmacy.DataContract.Common.TypePhoneContactInfo? typePhoneContactInfo, Pharmacy.DataContract.Common.ContactTypeContactInfo? contactTypeContactInfo, eContactType contactType)
		{
			string value = contacts.ConvertPhone(typePhoneContactInfo, contactTypeContactInfo);
			if (!string.IsNullOrEmpty(value))
			{
				patientContacts.Add(new PatientContact { ContactType = contactType, Value = value.Take(20) });
			}
		}

		/// <summary>
		/// Joins street number and name with a space and trims, so a missing number leaves just the
		/// street name; a null address gives null.
		/// </summary>
		public static string ConvertAddress(this Infrastructure.DataContract.Address.AddressDataContract address)
		{
			if (address != null)
			{
				// string.Format renders a null argument as empty text, and Trim then removes the
				// leftover leading or trailing space.
				return string.Format("{0} {1}", address.StreetNumber, address.StreetName).Trim();
			}

			return null;
		}

		/// <summary>
		/// Converts each wrapper with its own pharmacist, prescriber and events history but the
		/// shared establishment, credential and product information. The first failure propagates,
		/// and no partial list is returned.
		/// </summary>
		public static InfrastructureRecommendation.Prescriptions ConvertTorsaTroPrescriptions(List<TorsaTroPrescriptionDataContract> torsaTroPrescriptions, Infrastructure.DataContract.CDM.EstablishmentDataContract establishment, Infrastructure.DataContract.CDM.TenantThirdPartyConfigurationDataContract credential, TorsaTroProductInformationsDataContract productInformations, TimeZoneInfo timeZoneInfo)
		{
			InfrastructureRecommendation.Prescriptions torsaTroPrescriptionList = new InfrastructureRecommendation.Prescriptions();
			// Output order follows the input list one-to-one; a null list would throw here.
			foreach (var torsaTroPrescription in torsaTroPrescriptions)
			{
				torsaTroPrescriptionList.Add(ConvertPrescriptionService(torsaTroPrescription.Prescription, torsaTroPrescription.EventsHistoryDateInfo, torsaTroPrescription.Pharmacist, torsaTroPrescription.Prescriber, establishment, credential, productInformations, timeZoneInfo));
			}

			return torsaTroPrescriptionList;
		}

		/// <summary>
		/// Converts every service even when some fail, then reports all failures together. Any
		/// error makes the whole call throw one Exception whose message lists each failure on its
		/// own line.
		/// </summary>
		public static InfrastructureRecommendation.Prescriptions ConvertPrescriptionServices(List<PrescriptionServiceDataContract> prescriptionServices, TimeZoneInfo timeZoneInfo)
		{
			InfrastructureRecommendation.Prescriptions torsaTroPrescriptionList = new InfrastructureRecommendation.Prescriptions();
			// Error messages build up here so that one bad service does not stop the others from
			// being tried.
			string errors = string.Empty;
			foreach (var prescriptionService in prescriptionServices)
			{
				try
				{
					torsaTroPrescriptionList.Add(ConvertPrescriptionService(prescriptionService, null, timeZoneInfo));
				}
				catch (Exception ex)
				{
					// Only the message text is kept; each failure adds one line to the combined
					// report.
					errors = $"{errors}{ex.Message}{Environment.NewLine}";
				}
			}

			if (!string.IsNullOrEmpty(errors))
			{
				// The successfully converted items are discarded when any error occurred; callers
				// get either the full list or an exception.
				throw new Exception(errors);
			}

			return torsaTroPrescriptionList;
		}

		/// <summary>
		/// Core prescription mapping. It first derives the attribute, remaining refills, current
		/// refill index, total prescribed quantity, errored claim and patient-paid cost. It then
		/// turns each numeric field into an int or short, recording a label and formula before each
		/// step. On an OverflowException those labels, together with the service, Tx and patient
		/// ids, become the message of a new OverflowException.
		/// </summary>
		public static InfrastructureRecommendation.Prescription ConvertPrescriptionService(PrescriptionServiceDataContract prescription, EventsHistoryDateInfo eventsHistoryDateInfo, TimeZoneInfo timeZoneInfo)
		{
			// Computed once and reused both for the enum AttributeType and for its short text
			// code.
			InfrastructureRecommendation.eAttributeType attribute = ConvertAttribute(prescription);

			int? refillsRemaining = GetPrescriptionRefillsRemaining(prescription);
			// ServiceIndex is one-based, so the first service gives 0 and the third gives 2.
			int currentRefil = prescription.PrescriptionServiceSpecific.ServiceIndex - 1;

			// The total prescribed quantity covers the first fill plus every refill: QtyPrescribed
			// 30 with 2 refills gives 30 * 3 = 90. It is null when the number of refills is
			// unknown.
			decimal? prescribedQty = prescription.PrescriptionSpecific.NumberOfRefills == null ? (decimal?)null : prescription.PrescriptionSpecific.QtyPrescribed * (decimal)(prescription.PrescriptionSpecific.NumberOfRefills.Value + 1);
			// At most one claim in error is expected; SingleOrDefault throws
			// InvalidOperationException when there are several, and that exception is not caught
			// by the overflow handler below.
			var claimTransaction = prescription.PrescriptionServiceSpecific.ClaimTransactions == null ? null : prescription.PrescriptionServiceSpecific.ClaimTransactions.SingleOrDefault(c => c.ClaimStatus == Infrastructure.DataContract.Enum.ClaimStatus.ClaimWithError);
			// Patient-paid cost is the total minus what the errored claim had already paid and
			// minus the discount, with missing values taken as 0. For example, 50 - 10 - 5 = 35,
			// which later becomes 3500.
			decimal totalCost = prescription.PrescriptionServiceSpecific.TotalCost - (claimTransaction == null ? 0m : claimTransaction.PreviouslyPaid ?? 0m) - (prescription.PrescriptionServiceSpecific.Discount ?? 0m);

			// Both flags are computed once because each is used in more than one place in the
			// object initializer.
			bool aborted = prescription.IsStopped();
			bool isNarcotic = GetPrescriptionIsNarcotic(prescription);

			#region Overflow Detection Code

			// overflowException is assigned nowhere below; reporting uses overflowVariable and
			// overflowValue.
			string overflowException = string.Empty;

			string overflowVariable = string.Empty;
			string overflowValue = string.Empty;

			// Fields default to -1 where the proxy needs an "unknown" marker (days supply,
			// prescribed quantities, repeat counts) and to 0 for the filled quantities and money
			// amounts.
			int totalDaysSupply = -1;
			int prescribedQuantity = -1;
			int prescribedQuantityTotal = -1;
			int filledQuantity = 0;
			int filledQuantityTotal = 0;
			int acquisitionCost = 0;
			int unitCost = 0;
			int markup = 0;
			int upCharge = 0;
			int total = 0;
			int fee = 0;
			int specialServicesFee = 0;
			int compoundingFee = 0;
			int amountPaidByPatient = 0;
			int thirdParty1BilledAmount = 0;
			int thirdParty2BilledAmount = 0;
			int thirdParty3BilledAmount = 0;
			int discount = 0;

			// The repeat counts are shorts, so Convert.ToInt16 in the steps below throws
			// OverflowException for values outside the short range.
			short repeats = -1;
			short currentRepeat = -1;
			short remainingRepeats = -1;

			#endregion

			// Each step below sets overflowVariable and overflowValue before computing, so if a
			// cast overflows the catch block knows which field and inputs were involved. Keep that
			// order when adding fields.
			try
			{
				#region Non Overflow Model Properties

				#region Quantities/Ammounts
				// The recorded formula uses ToString on the nullable inputs, so a missing value
				// shows up as empty text in the diagnostic.
				overflowVariable = "TotalDaysSupply";
				overflowValue = string.Format("{0} * {1} / {2}", prescription.Common.DaysSupply.ToString(), prescribedQty.ToString(), prescription.PrescriptionServiceSpecific.QtyIssued.ToString());
				if (prescription.Common.DaysSupply.HasValue && prescribedQty.HasValue && prescription.PrescriptionServiceSpecific.QtyIssued.HasValue && prescription.PrescriptionServiceSpecific.QtyIssued.Value > 0)
				{
					// Scales the days supply from one fill up to the whole prescription. For
					// example, DaysSupply 30, total prescribed 90 and QtyIssued 30 give 30 * 90 /
					// 30 = 90 days, truncated toward zero.
					totalDaysSupply = (int)Math.Truncate(((decimal)prescription.Common.DaysSupply.Value * prescribedQty.Value) / prescription.PrescriptionServiceSpecific.QtyIssued.Value);
				}
				else
				{
					// Without a usable supply ratio, a stop date gives the day span from the
					// written date to the stop date; with no stop date the value stays -1.
					totalDaysSupply = prescription.PrescriptionSpecific.StopDate.HasValue ? GetDaysSupplyByStopDate(prescription.PrescriptionSpecific.StopDate.Value, prescription.PrescriptionSpecific.WrittenDate) : -1;
				}

				overflowVariable = "Repeats";
				overflowValue = string.Format("Remaining: {0} + Current: {1}", refillsRemaining.ToString(), currentRefil.ToString());
				// Total repeats are the refills still remaining plus the refills already used. For
				// example, service index 2 with 1 remaining gives 1 + 1 = 2; an unknown remaining
				// count gives -1.
				repeats = refillsRemaining.HasValue ? Convert.ToInt16(refillsRemaining.Value + currentRefil) : (short)(-1);

				overflowVariable = "CurrentRepeat";
				overflowValue = string.Format("Current: {0}", currentRefil.ToString());
				// A ServiceIndex of 0 would give -1 here, the same value used as the unknown
				// marker.
				currentRepeat = Convert.ToInt16(currentRefil);

				overflowVariable = "RemainingRepeats";
				overflowValue = string.Format("Remaining: {0}", refillsRemaining.ToString());
				remainingRepeats = refillsRemaining.HasValue ? Convert.ToInt16(refillsRemaining.Value) : (short)(-1);

				overflowVariable = "QuantityPrescribed";
				overflowValue = string.Format("Rx.QtyPrescribed: {0} * 100m", prescription.PrescriptionSpecific.QtyPrescribed);
				// The prescribed quantity is clamped to int.MaxValue instead of overflowing. Only
				// the upper bound is checked, so a very negative quantity still reaches the
				// throwing cast.
				if (Math.Truncate(prescription.PrescriptionSpecific.QtyPrescribed * 100m) > int.MaxValue)
				{
					prescribedQuantity = int.MaxValue;
				}
				else
				{
					prescribedQuantity = (int)Math.Truncate(prescription.PrescriptionSpecific.QtyPrescribed * 100m);
				}

				overflowVariable = "TotalQuantityPrescribed";
				overflowValue = string.Format("totalQtyPrescribed: {0} * 100m", prescribedQty.ToString());
				// Quantities are sent in hundredths: a total of 90.5 becomes 9050. An unknown
				// total stays -1.
				prescribedQuantityTotal = prescribedQty.HasValue ? (int)Math.Truncate(prescribedQty.Value * 100m) : (int)(-1);

				overflowVariable = "QuantityFilled";
				overflowValue = string.Format("Tx.QtyIssued: {0} * 100m", prescription.PrescriptionServiceSpecific.QtyIssued.ToString());
				// A missing issued quantity is sent as 0, not -1, unlike the prescribed
				// quantities.
				filledQuantity = !prescription.PrescriptionServiceSpecific.QtyIssued.HasValue ? 0 : (int)Math.Truncate(prescription.PrescriptionServiceSpecific.QtyIssued.Value * 100m);

				overflowVariable = "TotalQuantityFilled";
				overflowValue = string.Format("Tx.QtyTotalIssued: {0} * 100m", prescription.PrescriptionServiceSpecific.QtyTotalIssued);
				// The filled total includes transferred-out quantity through
				// GetPrescriptionQtyTotalIssued, while the diagnostic shows only the service's own
				// QtyTotalIssued.
				filledQuantityTotal = (int)Math.Truncate(GetPrescriptionQtyTotalIssued(prescription) * 100m);

				overflowVariable = "AcquisitionCost";
				overflowValue = string.Format("Tx.AcquisitionCost: {0} * 10000m", prescription.PrescriptionServiceSpecific.AcquisitionCost);
				// Acquisition and unit costs use four decimal places: 1.23456 becomes 12345 after
				// truncation. The other money fields use two.
				acquisitionCost = (int)Math.Truncate(prescription.PrescriptionServiceSpecific.AcquisitionCost * 10000m);

				overflowVariable = "UnitCost";
				overflowValue = string.Format("Tx.UnitCost: {0} * 10000m", prescription.PrescriptionServiceSpecific.UnitCost);
				unitCost = (int)Math.Truncate(prescription.PrescriptionServiceSpecific.UnitCost * 10000m);

				overflowVariable = "Markup";
				overflowValue = string.Format("Tx.FeeMarkup: {0} * 100m", prescription.PrescriptionServiceSpecific.FeeMarkup);
				// Markup and up-charge are scaled by 100 and truncated, so 2.349 becomes 234.
				markup = (int)Math.Truncate(prescription.PrescriptionServiceSpecific.FeeMarkup * 100m);

				overflowVariable = "UpCharge";
				overflowValue = string.Format("Tx.FeeUpCharge: {0} * 100m", prescription.PrescriptionServiceSpecific.FeeUpCharge);
				upCharge = (int)Math.Truncate(prescription.PrescriptionServiceSpecific.FeeUpCharge * 100m);

				overflowVariable = "TotalCost";
				overflowValue = string.Format("Tx.TotalCost: {0} * 100m", prescription.PrescriptionServiceSpecific.TotalCost);
				total = (int)Math.Truncate(prescription.PrescriptionServiceSpecific.TotalCost * 100m);

				overflowVariable = "Fee";
				overflowValue = string.Format("ClaimTransactions.ProfessionalFee: {0} * 100m", claimTransaction == null || !claimTransaction.ProfessionalFee.HasValue ? "0" : claimTransaction.ProfessionalFee.ToString());
				// Professional fee, special services fee and compounding charge are read only from
				// the claim in error; without one, or when the field is null, they are 0.
				fee = (int)Math.Truncate(claimTransaction == null || !claimTransaction.ProfessionalFee.HasValue ? 0m : claimTransaction.ProfessionalFee.Value * 100m);

				overflowVariable = "SpecialServicesFee";
				overflowValue = string.Format("ClaimTransactions.SpecialServicesFee: {0} * 100m", claimTransaction == null || !claimTransaction.SpecialServicesFee.HasValue ? "0" : claimTransaction.SpecialServicesFee.ToString());
				specialServicesFee = (int)Math.Truncate(claimTransaction == null || !claimTransaction.SpecialServicesFee.HasValue ? 0m : claimTransaction.SpecialServicesFee.Value * 100m);

				overflowVariable = "CompoundingFee";
				overflowValue = string.Format("ClaimTransactions.CompoundCharge: {0} * 100m", claimTransaction == null || !claimTransaction.CompoundCharge.HasValue ? "0" : claimTransaction.CompoundCharge.ToString());
				compoundingFee = (int)Math.Truncate(claimTransaction == null || !claimTransaction.CompoundCharge.HasValue ? 0m : claimTransaction.CompoundCharge.Value * 100m);

				overflowVariable = "AmountPaidByPatient";
				overflowValue = string.Format("patientPaysAmount: {0} * 100m", totalCost);
				// Uses the net cost computed earlier, so previous payments and the discount are
				// already deducted; a net cost below zero gives a negative amount.
				amountPaidByPatient = (int)Math.Truncate(totalCost * 100m);
				#region Third Party Billed Amounts

				overflowVariable = "ThirdParty1BilledAmount";
				// Third-party amounts come from claim sequences 1, 2 and 3; each amount is the
				// PlanPays of the entered claim with that sequence, or 0.
				decimal billedAmount = GetBilledAmount(prescription.PrescriptionServiceSpecific.ClaimTransactions, 1);
				overflowValue = string.Format("Tx.ClaimTransactions.PlanPays: {0} * 100m", billedAmount);
				thirdParty1BilledAmount = (int)Math.Truncate(billedAmount * 100m);

				overflowVariable = "ThirdParty2BilledAmount";
				billedAmount = GetBilledAmount(prescription.PrescriptionServiceSpecific.ClaimTransactions, 2);
				overflowValue = string.Format("Tx.ClaimTransactions.PlanPays: {0} * 100m", billedAmount);
				thirdParty2BilledAmount = (int)Math.Truncate(billedAmount * 100m);

				overflowVariable = "ThirdParty3BilledAmount";
				billedAmount = GetBilledAmount(prescription.PrescriptionServiceSpecific.ClaimTransactions, 3);
				overflowValue = string.Format("Tx.ClaimTransactions.PlanPays: {0} * 100m", billedAmount);
				thirdParty3BilledAmount = (int)Math.Truncate(billedAmount * 100m);
				#endregion
				overflowVariable = "Discount";
				overflowValue = string.Format("Tx.Discount: {0} * 100m", prescription.PrescriptionServiceSpecific.Discount.ToString());
				// A null discount is sent as 0; the same discount was already taken off
				// amountPaidByPatient.
				discount = (int)Math.Truncate((prescription.PrescriptionServiceSpecific.Discount ?? 0m) * 100m);
				#endregion

				// Builds the proxy prescription from the values prepared above and from further
				// per-field helpers. Stored UTC dates are converted into timeZoneInfo. The aborted
				// date is set only for stopped prescriptions that have a status time. The original
				// narcotic Rx number is kept only for narcotics. A pickup date both sets the
				// delivery date and marks the prescription Released.
				InfrastructureRecommendation.Prescription torsaTroPrescription = new InfrastructureRecommendation.Prescription
				{
					OID = prescription.GetPrescriptionOid(),
					Product = prescription.Common.ConvertProduct(),
					RxNumber = prescription.GetPrescriptionRxNumber(),
					TrxNumber = prescription.GetPrescriptionTxNumber(),
					Attribute = ConvertAttributeText(attribute),
					AttributeType = attribute,
					CreationDateV2 = TimeZoneInfo.ConvertTimeFromUtc(prescription.Common.CreationDate, timeZoneInfo),
					WrittenDateV2 = TimeZoneInfo.ConvertTimeFromUtc(prescription.PrescriptionSpecific.WrittenDate, timeZoneInfo),
					RxDateV2 = prescription.GetPrescriptionRxDate(timeZoneInfo),
					ExpirationDateV2 = prescription.GetPrescriptionExpirationDate(timeZoneInfo),
					LastChangeDate = GetPrescriptionLastChangeDate(eventsHistoryDateInfo, timeZoneInfo),
					Deferred = prescription.IsDeferred(),
					Compound = prescription.Common.IsCompound,
					Sig = prescription.GetPrescriptionSig(),
					SigDecoded = prescription.GetPrescriptionSigDecoded(),
					Indication = prescription.GetPrescriptionIndication(),
					IndicationDecoded = prescription.GetPrescriptionIndicationDecoded(),
					Aborted = aborted,
					AbortedDateV2 = aborted && prescription.PrescriptionSpecific.RxStatusDateTime != null ? TimeZoneInfo.ConvertTimeFromUtc(prescription.PrescriptionSpecific.RxStatusDateTime.Value, timeZoneInfo) : (DateTime?)null,
					PRN = prescription.GetPrescriptionIsPrn(),
					Narcotic = isNarcotic,
					OriginalNarcoticRxNumber = isNarcotic && prescription.PrescriptionSpecific.OriginalRxNumber != null ?
													ConvertRxNumber(prescription.PrescriptionSpecific.OriginalRxNumber, prescription.PrescriptionSpecific.ConversionSource) : null,
					DeliveryDateV2 = prescription.PrescriptionServiceSpecific.PickupDate != null ? TimeZoneInfo.ConvertTimeFromUtc(prescription.PrescriptionServiceSpecific.PickupDate.Value, timeZoneInfo) : (DateTime?)null,
					DeliveryStatus = prescription.PrescriptionServiceSpecific.PickupDate != null ? Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.eDeliveryStatus.Released : Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.eDeliveryStatus.ReleasePending,
					RenewType = prescription.PrescriptionSpecific.NumberOfRefills != null ? Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.eRenewType.Repeatable : Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.eRenewType.NotIndicated,
					CalendarType = ConvertCalendar(prescription.PrescriptionSpecific.HoaCalendar),
					DaysSupply = prescription.GetPrescriptionDaysSupply(),
					TotalDaysSupply = totalDaysSupply,
					Repeats = repeats,
					CurrentRepeat = currentRepeat,
					RemainingRepeats = remainingRepeats,
					QuantityPrescribed = prescribedQuantity,
					TotalQuantityPrescribed = prescribedQuantityTotal,
					QuantityFilled = filledQuantity,
					TotalQuantityFilled = filledQuantityTotal,
					AcquisitionCost = acquisitionCost,
					UnitCost = unitCost,
					Markup = markup,
					UpCharge = upCharge,
					Total = total,
					Fee = fee,
					SpecialServicesFee = specialServicesFee,
					CompoundingFee = compoundingFee,
					AmountPaidByPatient = amountPaidByPatient,
					ThirdParty1BilledAmount = thirdParty1BilledAmount,
					ThirdParty2BilledAmount = thirdParty2BilledAmount,
					ThirdParty3BilledAmount = thirdParty3BilledAmount,
					Discount = discount
				};
				#endregion

				return torsaTroPrescription;
			}
			catch (OverflowException ex)
			{
				// The diagnostic names the service unique id, Tx number and patient unique id,
				// then the failing field with its recorded formula, then the original overflow
				// message.
				string overflowMessage = "Service Uid: " + prescription.PrescriptionServiceSpecific.UniqueId.ToString() + ", Tx: " + prescription.PrescriptionServiceSpecific.TxNumber.ToString() + ", Patient Uid: " + prescription.PrescriptionSpecific.PatientUniqueId.ToString() + Environment.NewLine;
				throw new OverflowException(overflowMessage + overflowVariable + " = " + overflowValue + Environment.NewLine + ex.Message);
			}
		}

		/// <summary>
		/// Counts the days between written date and stop date, rounding to the nearest whole day;
		/// spans that do not fit in an int give -1.
		/// </summary>
		private static int GetDaysSupplyByStopDate(DateTime stopDate, DateTime writtenDate)
		{
			// TotalDays is fractional and negative when the stop date is before the written date,
			// which gives a negative supply.
			double daysSupply = (stopDate - writtenDate).TotalDays;
			if (daysSupply >= int.MinValue && daysSupply <= int.MaxValue)
			{
				// Convert.ToInt32 rounds half to even, so 10.5 days becomes 10 and 11.5 becomes
				// 12.
				return Convert.ToInt32(daysSupply);
			}

			return -1;
		}

		/// <summary>
		/// Full conversion: runs the core mapping, attaches the pharmacy, pharmacist and prescriber
		/// when their inputs exist, then enriches the product. Exceptions from the core mapping,
		/// including the labelled OverflowException, pass straight through.
		/// </summary>
		public static InfrastructureRecommendation.Prescription ConvertPrescriptionService(PrescriptionServiceDataContract prescriptionService, EventsHistoryDateInfo eventsHistoryDateInfo, HealthProfessionalDataContract pharmacist, HealthProfessionalDataContract prescriber, EstablishmentDataContract establishment, TenantThirdPartyConfigurationDataContract credential, TorsaTroProductInformationsDataContract productInformations, TimeZoneInfo timeZoneInfo)
		{
			InfrastructureRecommendation.Prescription prescription = ConvertPrescriptionService(prescriptionService, eventsHistoryDateInfo, timeZoneInfo);

			// A missing establishment leaves Pharmacy null even when a credential is supplied,
			// since the license number is only read inside ConvertPharmacy.
			prescription.Pharmacy = establishment == null ? null : ConvertPharmacy(establishment, credential);
			prescription.Pharmacist = pharmacist == null ? null : ConvertPharmacist(pharmacist);
			prescription.Prescriber = prescriber == null ? null : ConvertPrescriber(prescriber);

			// Must run after the core mapping, because it fills the Product that ConvertProduct
			// built, including its compound entries by index.
			FillProduct(prescription.Product, prescriptionService.Common, productInformations);

			return prescription;
		}

		/// <summary>
		/// Derives the attribute from the stored attribute and the service. Valid and ValidWait
		/// split three ways: deferred gives Filled, a service index above 1 gives Refill, anything
		/// else gives New. The two without-quantity attributes map directly, and everything else,
		/// Inactive included, gives Unknown.
		/// </summary>
		public static InfrastructureRecommendation.eAttributeType ConvertAttribute(PrescriptionServiceDataContract prescription)
		{
			switch (prescription.PrescriptionSpecific.Attribute)
			{
				case Infrastructure.DataContract.Enum.PrescriptionAttribute.Valid:
					// Deferral is checked before the service index, so a deferred refill is
					// reported as Filled, not Refill.
					if (prescription.IsDeferred())
					{
						return InfrastructureRecommendation.eAttributeType.FilledPrescriptionStat;
					}
					else
					{
						// Index 1 is the first service; 2 and above are refills.
						if (prescription.PrescriptionServiceSpecific.ServiceIndex > 1)
						{
							return InfrastructureRecommendation.eAttributeType.RefillPrescriptionStat;
						}
						else
						{
							return InfrastructureRecommendation.eAttributeType.NewPrescriptionStat;
						}
					}
				case Infrastructure.DataContract.Enum.PrescriptionAttribute.ValidWait:
					if (prescription.IsDeferred())
					{
						return InfrastructureRecommendation.eAttributeType.FilledPrescriptionWait;
					}
					else
					{
						if (prescription.PrescriptionServiceSpecific.ServiceIndex > 1)
						{
							return InfrastructureRecommendation.eAttributeType.RefillPrescriptionWait;
						}
						else
						{
							return InfrastructureRecommendation.eAttributeType.NewPrescriptionWait;
						}
					}
				case Infrastructure.DataContract.Enum.PrescriptionAttribute.MedicationValidWithoutQuantity:
					return InfrastructureRecommendation.eAttributeType.MedicationValidWithoutQuantity;
				case Infrastructure.DataContract.Enum.PrescriptionAttribute.MedicationFinalWithoutQuantity:
					return InfrastructureRecommendation.eAttributeType.MedicationFinalWithoutQuantity;
			}

			// Unknown has no text code, so ConvertAttributeText turns it into an empty string.
			return InfrastructureRecommendation.eAttributeType.Unknown;
		}

		/// <summary>
		/// Maps each attribute to its short text code; Unknown and any unlisted value give the
		/// empty string.
		/// </summary>
		public static string ConvertAttributeText(InfrastructureRecommendation.eAttributeType attribute)
		{
			switch (attribute)
			{
				case InfrastructureRecommendation.eAttributeType.NewPrescriptionStat:
					return "NS";
				case InfrastructureRecommendation.eAttributeType.NewPrescriptionWait:
					return "NV";
				case InfrastructureRecommendation.eAttributeType.FilledPrescriptionStat:
					return "FS";
				case InfrastructureRecommendation.eAttributeType.FilledPrescriptionWait:
					return "FV";
				case InfrastructureRecommendation.eAttributeType.RefillPrescriptionStat:
					return "RS";
				case InfrastructureRecommendation.eAttributeType.RefillPrescriptionWait:
					return "RV";
				case InfrastructureRecommendation.eAttributeType.MedicationValidWithoutQuantity:
					return "MVL";
				case InfrastructureRecommendation.eAttributeType.MedicationFinalWithoutQuantity:
					return "MRF";
				case InfrastructureRecommendation.eAttributeType.Transfer:
					return "PT";
				case InfrastructureRecommendation.eAttributeType.TransferFinal:
					return "PTF";
				case InfrastructureRecommendation.eAttributeType.TransferPartiel:
					return "PTP";
				case InfrastructureRecommendation.eAttributeType.NonTransferable:
					return "PNT";
			}

			// Returns an empty string rather than null, so Attribute is always non-null.
			return string.Empty;
		}

		/// <summary>
		/// Maps the calendar type to the proxy's calendar type; a null calendar or an unlisted type
		/// gives NotInitialized.
		/// </summary>
		public static InfrastructureRecommendation.eCalendarType ConvertCalendar(HoaCalendarDataContract calendar)
		{
			if (calendar == null)
			{
				return InfrastructureRecommendation.eCalendarType.NotInitialized;
			}

			switch (calendar.Type)
			{
				// FixedDay, FromPickup and Stockpile all collapse to the proxy's FixedDay, so the
				// distinction between them is not replicated.
				case Infrastructure.DataContract.Enum.HoaCalendarType.FixedDay:
				case Infrastructure.DataContract.Enum.HoaCalendarType.FromPickup:
				case Infrastructure.DataContract.Enum.HoaCalendarType.Stockpile:
					return InfrastructureRecommendation.eCalendarType.FixedDay;
				case Infrastructure.DataContract.Enum.HoaCalendarType.FirstDayOfMonth:
					return InfrastructureRecommendation.eCalendarType.DayOfMonth;
				case Infrastructure.DataContract.Enum.HoaCalendarType.Month:
					return InfrastructureRecommendation.eCalendarType.Month;
				case Infrastructure.DataContract.Enum.HoaCalendarType.Week:
					return InfrastructureRecommendation.eCalendarType.Week;
			}

			return InfrastructureRecommendation.eCalendarType.NotInitialized;
		}

		/// <summary>
		/// Uses the service's unique id, not the prescription's, so each service of one
		/// prescription gets its own OID; the format is the same as in ConvertOid.
		/// </summary>
		public static string GetPrescriptionOid(this PrescriptionServiceDataContract prescription)
		{
			return prescription.PrescriptionServiceSpecific.UniqueId.ToString(OidFormat).Take(32);
		}

		/// <summary>
		/// Formats the Rx number with the padding rule of the prescription's conversion source.
		/// </summary>
		public static string GetPrescriptionRxNumber(this PrescriptionServiceDataContract prescription)
		{
			return ConvertRxNumber(prescription.PrescriptionSpecific.RxNumber, prescription.PrescriptionSpecific.ConversionSource);
		}

		/// <summary>
		/// Casts TxNumber to long for the proxy.
		/// </summary>
		public static long GetPrescriptionTxNumber(this PrescriptionServiceDataContract prescription)
		{
			return (long)prescription.PrescriptionServiceSpecific.TxNumber;
		}

		/// <summary>
		/// Chooses the zero-padding format by conversion source, formats RxNumber.Value with it,
		/// then applies Take(10). For Rx number 1234: AssystRx gives "0001234", Interwork or Rxcel
		/// give "1234", and any other source gives "0000001234".
		/// </summary>
		public static string ConvertRxNumber(RxNumber rxNumber, Infrastructure.DataContract.Enum.ConversionSources source)
		{
			string format;
			// Only the listed sources get their own format; every other source, including ones
			// added later, uses the ten-digit padding.
			switch (source)
			{
				case Infrastructure.DataContract.Enum.ConversionSources.AssystRx:
					format = RxNumberAssystRxFormat;
					break;

				case Infrastructure.DataContract.Enum.ConversionSources.Interwork:
				case Infrastructure.DataContract.Enum.ConversionSources.Rxcel:
					format = RxNumberXd3Format;
					break;

				default:
					format = RxNumberCyvivexFormat;
					break;
			}

			// Take(10) is applied after padding; the ten-digit format already yields exactly ten
			// characters for numbers of up to ten digits.
			return rxNumber.Value.ToString(format).Take(10);
		}

		/// <summary>
		/// The Rx date is the service date once the service has one; before that it falls back to
		/// the written date.
		/// </summary>
		public static DateTime GetPrescriptionRxDate(this PrescriptionServiceDataContract prescription)
		{
			return prescription.PrescriptionServiceSpecific.ServiceDate ?? prescription.PrescriptionSpecific.WrittenDate;
		}

		/// <summary>
		/// Same choice as the overload above, treated as UTC and converted into the given time
		/// zone.
		/// </summary>
		public static DateTime GetPrescriptionRxDate(this PrescriptionServiceDataContract prescription, TimeZoneInfo timeZoneInfo)
		{
			return TimeZoneInfo.ConvertTimeFromUtc(GetPrescriptionRxDate(prescription), timeZoneInfo);
		}

		/// <summary>
		/// The stop date takes precedence over the Rx expiry date; the result is null when neither
		/// is set.
		/// </summary>
		public static DateTime? GetPrescriptionExpirationDate(this PrescriptionServiceDataContract prescription)
		{
			return prescription.PrescriptionSpecific.StopDate ?? prescription.PrescriptionSpecific.RxExpiryDate;
		}
		/// <summary>
		/// Null stays null; a present expiration date is converted from UTC into the given time
		/// zone.
		/// </summary>
		public static DateTime? GetPrescriptionExpirationDate(this PrescriptionServiceDataContract prescription, TimeZoneInfo timeZoneInfo)
		{
			var rxExpirationDate = GetPrescriptionExpirationDate(prescription);
			if (!rxExpirationDate.HasValue)
			{
				return null;
			}

			return TimeZoneInfo.ConvertTimeFromUtc(rxExpirationDate.Value, timeZoneInfo);
		}

		/// <summary>
		/// The last modification is preferred, then creation; with neither, or with no events
		/// history at all, the result is null.
		/// </summary>
		private static DateTime? GetPrescriptionLastChangeDate(EventsHistoryDateInfo eventsHistoryDateInfo, TimeZoneInfo timeZoneInfo)
		{
			// Both branches check for null history, so a null eventsHistoryDateInfo passed by
			// ConvertPrescriptionServices safely yields null.
			if (eventsHistoryDateInfo != null && eventsHistoryDateInfo.LastModification != null)
			{
				return TimeZoneInfo.ConvertTimeFromUtc(eventsHistoryDateInfo.LastModification.Value, timeZoneInfo);
			}
			else
			{
				if (eventsHistoryDateInfo != null && eventsHistoryDateInfo.Creation != null)
				{
					return TimeZoneInfo.ConvertTimeFromUtc(eventsHistoryDateInfo.Creation.Value, timeZoneInfo);
				}
			}

			return null;
		}

		/// <summary>
		/// Total issued quantity, including quantity transferred out when the prescription was
		/// transferred out with no other service. In that case the transfer's own total wins if it
		/// is set; otherwise the service total plus the transferred quantity is used. For example,
		/// 60 + 30 = 90.
		/// </summary>
		public static decimal GetPrescriptionQtyTotalIssued(PrescriptionServiceDataContract prescription)
		{
			// The transfer must exist and the transfer-out condition must hold; otherwise only the
			// service's own total is counted.
			if (prescription.PrescriptionSpecific.Transfer != null && prescription.IsTransferOutAndNoOtherService())
			{
				decimal? qtyTotalIssued = prescription.PrescriptionSpecific.Transfer.QtyTotalIssued;
				// A missing transferred quantity counts as 0 through GetValueOrDefault.
				return qtyTotalIssued ?? (prescription.PrescriptionServiceSpecific.QtyTotalIssued + prescription.PrescriptionSpecific.Transfer.TransferredQty.GetValueOrDefault());
			}
			return prescription.PrescriptionServiceSpecific.QtyTotalIssued;
		}

		/// <summary>
		/// A null, empty or whitespace-only sig is returned as is. Otherwise every '&lt;' and
		/// '&gt;' character is removed before Take(200).
		/// </summary>
		public static string GetPrescriptionSig(this PrescriptionServiceDataContract prescription)
		{
			// Returning the blank value unchanged keeps null as null instead of passing it to
			// Replace.
			if (string.IsNullOrWhiteSpace(prescription.Common.Sig))
			{
				return prescription.Common.Sig;
			}

			// Only the angle-bracket characters are removed; the text between them is kept, so
			// "<2> tabs" becomes "2 tabs".
			return prescription.Common.Sig.Replace("<", string.Empty).Replace(">", string.Empty).Take(200);
		}

		/// <summary>
		/// Decoded form of the sig with angle brackets removed, passed through Take(900).
		/// </summary>
		public static string GetPrescriptionSigDecoded(this PrescriptionServiceDataContract prescription)
		{
			// The blank check looks at Sig, not SigDecoded; when Sig has text, SigDecoded is used
			// directly and must be non-null for Replace to work.
			if (string.IsNullOrWhiteSpace(prescription.Common.Sig))
			{
				return prescription.Common.Sig;
			}

			return prescription.Common.SigDecoded.Replace("<", string.Empty).Replace(">", string.Empty).Take(900);
		}

		/// <summary>
		/// Indication text passed through Take(200); the decoded variant below uses Take(900).
		/// </summary>
		public static string GetPrescriptionIndication(this PrescriptionServiceDataContract prescription)
		{
			return prescription.Common.Indication.Take(200);
		}

		public static string GetPrescriptionIndicationDecoded(this PrescriptionServiceDataContract prescription)
		{
			return prescription.Common.IndicationDecoded.Take(900);
		}

		public static bool GetPrescriptionIsPrn(this PrescriptionServiceDataContract prescription)
		{
			return prescription.Common.IsPrn;
		}

		public static bool GetPrescriptionIsNarcotic(this PrescriptionServiceDataContract prescription)
		{
			return prescription.PrescriptionSpecific.RxLegalStatus == Infrastructure.DataContract.Enum.RxLegalStatus.I
				|| prescription.PrescriptionSpecific.RxLegalStatus == Infrastructure.DataContract.Enum.RxLegalStatus.II;
		}

		/// <summary>
		/// A missing days supply is sent as -1, the same unknown marker used for TotalDaysSupply.
		/// </summary>
		public static short GetPrescriptionDaysSupply(this PrescriptionServiceDataContract prescription)
		{
			return prescription.Common.DaysSupply ?? -1;
		}

		/// <summary>
		/// The billed amount for one payer sequence: the first claim with ClaimSequence equal to i
		/// and status ClaimEntered, taking its PlanPays, or 0. A null collection, no match or a
		/// null PlanPays all give 0.
		/// </summary>
		public static decimal GetBilledAmount(IEnumerable<Pharmacy.DataContract.Claim.BaseClaimTransactionDataContract> claimTransactions, int i)
		{
			if (claimTransactions == null)
			{
				return 0m;
			}

			// Claims in other states, such as the errored claim used for fees, are never counted
			// as billed amounts.
			Pharmacy.DataContract.Claim.BaseClaimTransactionDataContract claimTransaction = claimTransactions.FirstOrDefault(c => c.ClaimSequence == i && c.ClaimStatus == Infrastructure.DataContract.Enum.ClaimStatus.ClaimEntered);
			if (claimTransaction != null)
			{
				return claimTransaction.PlanPays ?? 0m;
			}

			return 0m;
		}

		/// <summary>
		/// Builds the proxy product from the prescription's product fields and, for compounds, one
		/// ProductCompound per composition entry in list order. FillProduct later relies on that
		/// order to match entries by index.
		/// </summary>
		public static InfrastructureRecommendation.Product ConvertProduct(this PrescriptionServiceCommonDataContract common)
		{
			InfrastructureRecommendation.Product productMapped = new InfrastructureRecommendation.Product
			{
				DIN = common.GetPrescriptionProductDin(),
				Form = common.GetPrescriptionProductForm(),
				GenericName = common.GetPrescriptionProductGenericName(),
				Name = common.GetPrescriptionProductName(),
				Strength = common.GetPrescriptionProductStrength(),
				LegalStatus = ConvertLegalStatus(common.ProductLegalStatus)
			};

			// For a compound, Compound.Composition must exist; an empty composition list gives an
			// empty Compounds collection.
			if (common.IsCompound)
			{
				productMapped.Compounds = new InfrastructureRecommendation.ProductCompounds();
				for (int i = 0; i < common.Compound.Composition.Count; i++)
				{
					PrescriptionCompoundCompositionDataContract compoundComposition = common.Compound.Composition[i];

					// Each ingredient's quantity is scaled by 1000 and truncated (2.5 becomes
					// 2500). Order is one-based, so the first ingredient gets 1.
					InfrastructureRecommendation.ProductCompound productMappedItem = new InfrastructureRecommendation.ProductCompound
					{
						Product = new InfrastructureRecommendation.Product
						{
							DIN = compoundComposition.ProductIdentifier.Take(20),
							Form = compoundComposition.MedicationForm.Take(250),
							GenericName = compoundComposition.MedicationGenericName.Take(250),
							Name = compoundComposition.ProductName.Take(250),
							Strength = compoundComposition.MedicationStrength.Take(250),
							LegalStatus = ConvertLegalStatus(compoundComposition.MedicationLegalStatus)
						},
						Quantity = (int)Math.Truncate(compoundComposition.QtyPrepared * 1000m),
						ActiveIngredient = compoundComposition.ActiveIngredient,
						Order = (short)(i + 1)
					};

					productMapped.Compounds.Add(productMappedItem);
				}
			}

			return productMapped;
		}

		/// <summary>
		/// A null status gives Unknown, and so does any unlisted value. Controlled maps to the
		/// proxy's Narcotic, and ExclusiveUse to ExclusiveUtilization.
		/// </summary>
		public static InfrastructureRecommendation.eLegalStatus ConvertLegalStatus(Infrastructure.DataContract.Enum.StandardLegalStatus? legalStatus)
		{
			if (!legalStatus.HasValue)
			{
				return InfrastructureRecommendation.eLegalStatus.Unknown;
			}

			switch (legalStatus.Value)
			{
				case Infrastructure.DataContract.Enum.StandardLegalStatus.PrescriptionRequired:
					return InfrastructureRecommendation.eLegalStatus.PrescriptionRequired;
				case Infrastructure.DataContract.Enum.StandardLegalStatus.GeneralPublic:
					return InfrastructureRecommendation.eLegalStatus.GeneralPublic;
				case Infrastructure.DataContract.Enum.StandardLegalStatus.Controlled:
					return InfrastructureRecommendation.eLegalStatus.Narcotic;
				case Infrastructure.DataContract.Enum.StandardLegalStatus.ExclusiveUse:
					return InfrastructureRecommendation.eLegalStatus.ExclusiveUtilization;
				case Infrastructure.DataContract.Enum.StandardLegalStatus.Authorized:
					return InfrastructureRecommendation.eLegalStatus.Authorized;
				case Infrastructure.DataContract.Enum.StandardLegalStatus.Restricted:
					return InfrastructureRecommendation.eLegalStatus.Restrictet;
				case Infrastructure.DataContract.Enum.StandardLegalStatus.NonMarked:
					return InfrastructureRecommendation.eLegalStatus.NoMarked;
			}

			return InfrastructureRecommendation.eLegalStatus.Unknown;
		}

		/// <summary>
		/// A defined schedule value is sent as its underlying number cast to short; an undefined
		/// value gives 0.
		/// </summary>
		public static short ConvertSchedule(Infrastructure.DataContract.Enum.StandardSchedule schedule)
		{
			// Enum.IsDefined guards against casts of arbitrary integers that are not named
			// schedule members.
			return (short)(Enum.IsDefined(typeof(Infrastructure.DataContract.Enum.StandardSchedule), schedule) ? (int)schedule : 0);
		}

		/// <summary>
		/// The product identifier is sent as the DIN, passed through Take(20); the name, generic
		/// name, form and strength helpers below use Take(250).
		/// </summary>
		public static string GetPrescriptionProductDin(this PrescriptionServiceCommonDataContract common)
		{
			return common.ProductIdentifier.Take(20);
		}

		public static string GetPrescriptionProductName(this PrescriptionServiceCommonDataContract common)
		{
			return common.ProductName.Take(250);
		}

		public static string GetPrescriptionProductGenericName(this PrescriptionServiceCommonDataContract common)
		{
			return common.MedicationGenericName.Take(250);
		}

		public static string GetPrescriptionProductForm(this PrescriptionServiceCommonDataContract common)
		{
			return common.MedicationForm.Take(250);
		}

		public static string GetPrescriptionProductStrength(this PrescriptionServiceCommonDataContract common)
		{
			return common.MedicationStrength.Take(250);
		}

		/// <summary>
		/// Builds the pharmacy proxy from the establishment. The chain name is added only when a
		/// chain exists, and the pharmacy number only when a credential is given, taken from its
		/// PharmacyLicense.
		/// </summary>
		public static InfrastructureRecommendation.Pharmacy ConvertPharmacy(EstablishmentDataContract establishment, TenantThirdPartyConfigurationDataContract credential)
		{
			InfrastructureRecommendation.Pharmacy torsaTroPharmacy = new InfrastructureRecommendation.Pharmacy
			{
				Name = establishment.Name.Take(100),
				Address = establishment.Address.Take(250),
				City = establishment.City.Take(50),
				PostalCode = establishment.PostalCode.Take(10),
				Province = ConvertProvince(establishment.Province),
				PhoneNumber = establishment.PhoneNumber.Take(20),
				FaxNumber = establishment.FaxNumber.Take(20)
			};

			// Without a chain, Chain stays unset rather than becoming empty text.
			if (establishment.Chain != null)
			{
				torsaTroPharmacy.Chain = establishment.Chain.Name.Take(50);
			}

			// Number comes from the tenant's third-party credential, not from the establishment
			// itself.
			if (credential != null)
			{
				torsaTroPharmacy.Number = credential.PharmacyLicense.Take(20);
			}

			return torsaTroPharmacy;
		}

		/// <summary>
		/// A null or empty license is replaced by the fixed value "00000", so the prescriber always
		/// has a license value.
		/// </summary>
		public static InfrastructureRecommendation.Prescriber ConvertPrescriber(HealthProfessionalDataContract prescriber)
		{
			return new InfrastructureRecommendation.Prescriber
			{
				License = string.IsNullOrEmpty(prescriber.ProfessionalLicense) ? "00000" : prescriber.ProfessionalLicense.Take(20),
				FirstName = prescriber.FirstName.Take(50),
				LastName = prescriber.LastName.Take(50),
				Gender = ConvertGender(prescriber.Gender),
				Language = ConvertLanguage(prescriber.Language),
				PhoneNumber = prescriber.PhoneNumber.Take(20),
				Address = prescriber.Address.Take(250),
				City = prescriber.City.Take(50),
				PostalCode = prescriber.PostalCode.Take(10),
				Province = ConvertProvince(prescriber.Province)
			};
		}

		/// <summary>
		/// Same mapping as ConvertPrescriber, but there is no fallback when the license is empty.
		/// </summary>
		public static InfrastructureRecommendation.Pharmacist ConvertPharmacist(HealthProfessionalDataContract pharmacist)
		{
			return new InfrastructureRecommendation.Pharmacist
			{
				License = pharmacist.ProfessionalLicense.Take(20),
				FirstName = pharmacist.FirstName.Take(50),
				LastName = pharmacist.LastName.Take(50),
				Gender = ConvertGender(pharmacist.Gender),
				Language = ConvertLanguage(pharmacist.Language),
				PhoneNumber = pharmacist.PhoneNumber.Take(20),
				Address = pharmacist.Address.Take(250),
				City = pharmacist.City.Take(50),
				PostalCode = pharmacist.PostalCode.Take(10),
				Province = ConvertProvince(pharmacist.Province)
			};
		}

		/// <summary>
		/// Enriches an already mapped product, and its compound entries, from the looked-up product
		/// information. Nothing happens when the product, the common data or the information set is
		/// missing.
		/// </summary>
		public static void FillProduct(InfrastructureRecommendation.Product product, PrescriptionServiceCommonDataContract common, TorsaTroProductInformationsDataContract productInformations)
		{
			if (product == null || common == null || productInformations == null)
			{
				return;
			}

			// The top-level product is filled from the prescription's own product and pack ids
			// before any compound entries.
			FillProduct(product, productInformations, common.ProductUniqueId, common.ProductPackUniqueId);

			// Compound entries are matched to compositions by position; this depends on
			// ConvertProduct having built product.Compounds from the same composition list in the
			// same order.
			if (common.IsCompound)
			{
				for (int i = 0; i < common.Compound.Composition.Count; i++)
				{
					PrescriptionCompoundCompositionDataContract compoundComposition = common.Compound.Composition[i];
					FillProduct(product.Compounds[i].Product, productInformations, compoundComposition.ProductUniqueId, compoundComposition.ProductPackUniqueId);
				}
			}
		}

		/// <summary>
		/// Fills one product from the information set. A pack id lookup is tried first, with the
		/// product id as a fallback; with neither id, or no match, the product is left unchanged.
		/// </summary>
		private static void FillProduct(InfrastructureRecommendation.Product product, TorsaTroProductInformationsDataContract products, Guid? productUniqueId, Guid? packUniqueId)
		{
			// The check reads as products == null || (no product id && no pack id), because &&
			// binds tighter than ||.
			if (products == null || !productUniqueId.HasValue && !packUniqueId.HasValue)
			{
				return;
			}

			TorsaTroProductInformationDataContract productInfo = null;
			// The pack-level match is preferred because it can also provide pack size and
			// description.
			if (packUniqueId.HasValue)
			{
				productInfo = products.FindProductInformationByProductPack(packUniqueId.Value);
			}

			// Falls back to the product id only when the pack lookup found nothing or no pack id
			// was given.
			if (productInfo == null && productUniqueId.HasValue)
			{
				productInfo = products.FindProductInformation(productUniqueId.Value);
			}

			if (productInfo == null)
			{
				return;
			}

			// Supplier, legal status and schedule come from the product part and pack details from
			// the pack part; either part may be missing.
			ProductDataContract productReferential = productInfo.Product;
			if (productReferential != null)
			{
				if (productReferential.Manufacturer != null)
				{
					product.SupplierName = productReferential.Manufacturer.Name.English.Take(50);
					product.SupplierCode = productReferential.Manufacturer.Code.Take(4);
				}

				// Overwrites the legal status set by ConvertProduct with the referential one,
				// which can turn a known status into Unknown when the referential value is null.
				product.LegalStatus = ConvertLegalStatus(productReferential.StandardLegalStatus);

				if (productReferential.StandardSchedule.HasValue)
				{
					product.Schedule = ConvertSchedule(productReferential.StandardSchedule.Value);
				}
			}

			PackDataContract packInfo = productInfo.Pack;
			if (packInfo != null)
			{
				// Pack size is sent in tenths and truncated: a quantity of 100 becomes 1000, and
				// 2.55 becomes 25.
				product.PackSize = (int)Math.Truncate(packInfo.Quantity * 10m);
				product.PackDescription = packInfo.Description.English.Take(30);
				product.IncludedInInventoryMng = packInfo.Inventory.Managed;
				product.Indivisible = packInfo.Indivisible;

				if (packInfo.PrescriptionPackUnit != null)
				{
					product.PackSizeMeasureUnit = packInfo.PrescriptionPackUnit.Name.English.Take(10);
				}
			}
		}
	}
}
