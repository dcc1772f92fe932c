/*
 * Provides a prescriber's contact details for printing, taking them either from the health
 * professional's own record or from the establishment's. The constructor requires both records to
 * be non-null. IsPharmacyStaffMember decides the source for each address field and the phone
 * number: pharmacy staff types use the establishment's details, and every other type uses the
 * professional's. Province is turned into a description, or an empty string when unset, and the
 * phone number goes through the phone formatter.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using System;
using System.Globalization;

namespace Pharmacy.DataContract.Printing.Data
{
	public class PrintablePrescriberDataContract : PrintableDataContract
	{
		public HealthProfessionalDataContract HealthProfessionalDataContract { get; private set; }

		public EstablishmentDataContract EstablishmentDataContract { get; private set; }

		public PrintablePrescriberDataContract(HealthProfessionalDataContract healthProfessionalDataContract, EstablishmentDataContract establishmentDataContract,
			CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo)
			: base(cultureInfo, timeZoneInfo)
		{
			// Both arguments are required because each getter below dereferences one or the other,
			// depending on the professional type.
			if (healthProfessionalDataContract == null)
			{
				throw new System.ArgumentNullException("healthProfessionalDataContract");
			}

			this.HealthProfessionalDataContract = healthProfessionalDataContract;
			
			if (establishmentDataContract == null)
			{
				throw new System.ArgumentNullException("establishmentDataContract");
			}

			this.EstablishmentDataContract = establishmentDataContract;
		}

		#region	Properties

		#region	Private

		/// <summary>
		/// True for exactly four types: Pharmacist, Intern, InterneInFirstYear and Practicant. It
		/// reads ProfessionalType directly, so that value must be set.
		/// </summary>
		private bool IsPharmacyStaffMember
		{
			get
			{
				return this.HealthProfessionalDataContract.ProfessionalType.StandardProfessionalType == Infrastructure.DataContract.Enum.StandardProfessionalType.Pharmacist ||
					this.HealthProfessionalDataContract.ProfessionalType.StandardProfessionalType == Infrastructure.DataContract.Enum.StandardProfessionalType.Intern ||
					this.HealthProfessionalDataContract.ProfessionalType.StandardProfessionalType == Infrastructure.DataContract.Enum.StandardProfessionalType.InterneInFirstYear ||
					this.HealthProfessionalDataContract.ProfessionalType.StandardProfessionalType == Infrastructure.DataContract.Enum.StandardProfessionalType.Practicant;
			}
		}

		#endregion	//	Private

		[PrintingMetaData(PrintingMetaDataItem.Address)]
		public string Address
		{
			// Example: a physician prints their own address, while a pharmacist prints the
			// establishment's address.
			get { return (this.IsPharmacyStaffMember == false) ? this.HealthProfessionalDataContract.Address : this.EstablishmentDataContract.Address; }
		}

		[PrintingMetaData(PrintingMetaDataItem.City)]
		public string City
		{
			get { return (this.IsPharmacyStaffMember == false) ? this.HealthProfessionalDataContract.City : this.EstablishmentDataContract.City; }
		}

		[PrintingMetaData(PrintingMetaDataItem.Province)]
		public string Province
		{
			get
			{ 
				// Province is nullable on both sources; an unset value prints as an empty string
				// rather than null.
				if (this.IsPharmacyStaffMember == true)
				{
					return (this.EstablishmentDataContract.Province.HasValue == false) ? string.Empty : ProvinceFormatter.GetDescription(this.EstablishmentDataContract.Province.Value);
				}

				return (this.HealthProfessionalDataContract.Province.HasValue == false) ? string.Empty : ProvinceFormatter.GetDescription(this.HealthProfessionalDataContract.Province.Value);
			}
		}

		[PrintingMetaData(PrintingMetaDataItem.PostalCode)]
		public string PostalCode
        {
			get { return (this.IsPharmacyStaffMember == false) ? this.HealthProfessionalDataContract.PostalCode : this.EstablishmentDataContract.PostalCode; }
		}

		[PrintingMetaData(PrintingMetaDataItem.PhoneNumber)]
		public string PhoneNumber
		{
			// The source number is chosen first, and the chosen number is then passed to the
			// formatter.
			get { return Infrastructure.DataContract.Formatter.PhoneNumberFormatter.GetFormattedPhoneNumber((this.IsPharmacyStaffMember == false) ? this.HealthProfessionalDataContract.PhoneNumber : this.EstablishmentDataContract.PhoneNumber, true); }
		}

		#endregion	//	Properties
	}
}
