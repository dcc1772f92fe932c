using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.Common.Helpers;
using System;
using System.Globalization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Printing.Data
{
	/// <summary>
	/// Exposes a patient's care group and long-term-care facility fields for printing. Every field
	/// is blank when the patient has no group or the group is a retail group.
	/// </summary>
	public class PrintablePatientGroupDataContract : PrintableDataContract
	{
		#region	Properties

		/// <summary>
		/// Gets or sets the group.
		/// </summary>
		/// <value>
		/// The group.
		/// </value>
		private PatientGroupDataContract PatientGroupDataContract { get; set; }

		#endregion	//	Properties

		#region	Constructors

		public PrintablePatientGroupDataContract(PatientGroupDataContract patientGroupDataContract, CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo)
			: base(cultureInfo, timeZoneInfo)
		{
			// A null argument is replaced by an empty contract, so the properties below never
			// dereference a null contract and simply report "no group".
			this.PatientGroupDataContract = (patientGroupDataContract == null) ? new PatientGroupDataContract() : patientGroupDataContract;
		}

		#endregion	//	Constructors

		#region	Private properties

		/// <summary>
		/// Gets a value indicating whether a patient has a group.
		/// </summary>
		/// <value>
		///   <c>true</c> if the patient has a group; otherwise, <c>false</c>.
		/// </value>
		private bool PatientHasGroup
		{
			get { return this.PatientGroupDataContract.Group != null; }
		}

		/// <summary>
		/// Gets a value indicating whether the group is retail group.
		/// </summary>
		/// <value>
		///   <c>true</c> if the group is retail group; otherwise, <c>false</c>.
		/// </value>
		private bool GroupIsRetailGroup
		{
			// A group type that is not set counts as the default enum value, not as a retail
			// group.
			get { return (this.PatientGroupDataContract.Group != null) && (this.PatientGroupDataContract.Group.Type.GetValueOrDefault() == Group.GroupType.RetailGroup); }
		}

		#endregion	//	Private

		#region	Properties

		/// <summary>
		/// Whether the group info should be displayed (Visible or Collapsed)
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PatientGroupVisibility)]
		public string PatientGroupVisibility
		{
			get
			{
				// Retail groups are hidden the same way as a missing group.
				return (!this.PatientHasGroup || this.GroupIsRetailGroup) ? PrintableDataContract.Collapsed : PrintableDataContract.Visible;
			}
		}

		/// <summary>
		/// Gets the name of the patient group.
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.GroupName)]
		public string GroupName
		{
			get
			{
				return (!this.PatientHasGroup || this.GroupIsRetailGroup) ? string.Empty : this.PatientGroupDataContract.Group.Name;
			}
		}

		/// <summary>
		/// Gets the group number.
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.GroupNumber)]
		public string GroupNumber
		{
			get
			{
				// The helper gets the raw number and the culture. An empty result here also
				// changes how GroupNumberName is built.
				return (!this.PatientHasGroup || this.GroupIsRetailGroup) ? string.Empty : PatientGroupHelper.GroupNumberFormatted(this.PatientGroupDataContract.Group.Number, this.CultureInfo);
			}
		}

		/// <summary>
		/// Gets the unformatted group number.
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.GroupNumberUnformatted)]
		public string GroupNumberUnformatted
		{
			get
			{
				return (!this.PatientHasGroup || this.GroupIsRetailGroup) ? string.Empty : this.PatientGroupDataContract.Group.Number;
			}
		}

		/// <summary>
		/// Gets the name of the group number.
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.GroupNumberName)]
		public string GroupNumberName
		{
			get
			{
				// Falls back to the name alone when the number is empty. For example, number "12"
				// and name "North" give "12 North".
				return (string.IsNullOrEmpty(this.GroupNumberUnformatted)) ? this.GroupName : string.Format("{0} {1}", this.GroupNumberUnformatted, this.GroupName);
			}
		}

		/// <summary>
		/// Gets the file number.
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.GroupFileNumber)]
		public string GroupFileNumber
		{
			get
			{
				// An empty file number gives empty text before the formatter is called.
				return (this.PatientHasGroup == false || this.GroupIsRetailGroup || string.IsNullOrEmpty(this.PatientGroupDataContract.FileNumber)) ? string.Empty : PatientGroupHelper.FileNumberFormatted(this.PatientGroupDataContract.FileNumber, this.CultureInfo);
			}
		}

		/// <summary>
		/// Gets the patient location.
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.GroupPatientLocation)]
		public string GroupPatientLocation
		{
			get
			{
				// The location parts are joined with a single space.
				return (this.PatientHasGroup == false || this.GroupIsRetailGroup) ? string.Empty : PatientGroupHelper.PatientLocationFormatted(this.PatientGroupDataContract.Wing, this.PatientGroupDataContract.Floor, this.PatientGroupDataContract.Room, this.PatientGroupDataContract.Bed, this.PatientGroupDataContract.Table, " ", this.CultureInfo, false);
			}
		}

		/// <summary>
		/// Gets the patient location abbreviation.
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.GroupPatientLocationAbbreviation)]
		public string GroupPatientLocationAbbreviation
		{
			get
			{
				return (this.PatientHasGroup == false || this.GroupIsRetailGroup) ? string.Empty : PatientGroupHelper.PatientLocationAbbreviationFormatted(this.PatientGroupDataContract.Wing, this.PatientGroupDataContract.Floor, this.PatientGroupDataContract.Room, this.PatientGroupDataContract.Bed, this.PatientGroupDataContract.Table, this.CultureInfo, " ");
			}
		}

		/// <summary>
		/// Gets the group LTC address.
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.GroupLtcAddress)]
		public string GroupLtcAddress
		{
			get
			{
				// The LongTermCare object is read without a null check, so a non-retail group
				// needs one set before these fields are read. A null address prints as empty text.
				return (this.PatientHasGroup == false || this.GroupIsRetailGroup || this.PatientGroupDataContract.Group.LongTermCare.Address == null) ? string.Empty : this.PatientGroupDataContract.Group.LongTermCare.Address;
			}
		}

		/// <summary>
		/// Gets the group LTC city.
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.GroupLtcCity)]
		public string GroupLtcCity
		{
			get
			{
				return (this.PatientHasGroup == false || this.GroupIsRetailGroup || this.PatientGroupDataContract.Group.LongTermCare.City == null) ? string.Empty : this.PatientGroupDataContract.Group.LongTermCare.City;
			}
		}

		/// <summary>
		/// Gets the group LTC province.
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.GroupLtcProvince)]
		public string GroupLtcProvince
		{
			get
			{
				// A QC province is printed as empty text, just like a province that is not set;
				// any other province is shown as localized enum text.
				return (this.PatientHasGroup == false || this.GroupIsRetailGroup || this.PatientGroupDataContract.Group.LongTermCare.Province == null || this.PatientGroupDataContract.Group.LongTermCare.Province == EnumCanadaProvince.Quebec) ?
					string.Empty : Infrastructure.DataContract.Helper.EnumHelper.GetLocalizedText(this.PatientGroupDataContract.Group.LongTermCare.Province, CultureInfo);
			}
		}

		/// <summary>
		/// Gets the group LTC postal code.
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.GroupLtcPostalCode)]
		public string GroupLtcPostalCode
		{
			get
			{
				return (this.PatientHasGroup == false || this.GroupIsRetailGroup || this.PatientGroupDataContract.Group.LongTermCare.PostalCode == null) ? string.Empty : this.PatientGroupDataContract.Group.LongTermCare.PostalCode;
			}
		}

		/// <summary>
		/// Gets the group LTC phone number.
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.GroupLtcPhoneNumber)]
		public string GroupLtcPhoneNumber
		{
			get
			{
				return (this.PatientHasGroup == false || this.GroupIsRetailGroup || this.PatientGroupDataContract.Group.LongTermCare.PhoneNumber == null) ? string.Empty : this.PatientGroupDataContract.Group.LongTermCare.PhoneNumber;
			}
		}

		/// <summary>
		/// Gets the group LTC fax number.
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.GroupLtcFaxNumber)]
		public string GroupLtcFaxNumber
		{
			get
			{
				return (this.PatientHasGroup == false || this.GroupIsRetailGroup || this.PatientGroupDataContract.Group.LongTermCare.FaxNumber == null) ? string.Empty : this.PatientGroupDataContract.Group.LongTermCare.FaxNumber;
			}
		}
	
		#endregion	//	Properties
	}
}
