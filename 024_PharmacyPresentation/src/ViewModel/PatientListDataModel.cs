/*
 * Turns a PatientDataContract into read-only display strings for one row of a patient list. The
 * constructor copies the name parts and birth date and builds the address and phone texts once.
 * Name and Age are recomputed on every read. Name picks a Quebec or general layout from the
 * application context's active province. The address uses a hardcoded province list to turn a
 * province reference into its current name. The phone is the first phone-category contact entry,
 * reformatted when it parses as a number.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Context;

namespace Pharmacy.Presentation.ViewModel
{
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public class PatientListDataModel
    {
        private readonly Guid _uniqueId;
        private readonly string _lastName;
        private readonly string _firstName;
        private readonly string _alternateLastName;
        private readonly string _alternateFirstName;
        private readonly string _middleName;
        private readonly string _address;
        /// <summary>
        /// The only copied field that is not readonly; nothing in this class assigns it after
        /// construction.
        /// </summary>
        private DateTime? _birthdate;
        private readonly string _phone;
        /// <summary>
        /// Looked up on each access to the hardcoded collection; ParseAddress searches it by
        /// UniqueId.
        /// </summary>
        private static IEnumerable<ProvinceDataContract> ProvinceList { get { return HardcodedCollections.Provinces; } }
        private readonly IApplicationContext _applicationContext;

        public PatientListDataModel(PatientDataContract patient, IApplicationContext applicationContext)
        {
            // A null patient leaves every field at its default, including the application context.
            if (patient == null)
                return;

            _applicationContext = applicationContext;

            _uniqueId = patient.UniqueId;
            _lastName = patient.LastName;
            _firstName = patient.FirstName;
            _alternateLastName = patient.AlterLastName;
            _alternateFirstName = patient.AlterFirstName;
            _middleName = patient.MiddleName;
            _address = ParseAddress(patient.AddressHome);
            _birthdate = patient.BirthDate;

            // The contact collection is materialized into a list before the first phone entry is
            // searched.
            if (patient.ContactInfoCollection != null)
                _phone = GetPhoneNumber(patient.ContactInfoCollection.ToList());
        }

        public Guid UniqueId
        {
            get { return _uniqueId; }
        }

        public string Name
        {
            get { return FormatName(_lastName, _firstName, _alternateLastName, _alternateFirstName, _middleName); }
        }

        public string Address
        {
            get { return _address; }
        }

        public string BirthDate
        {
            // Uses the current culture's short date pattern, and stays null when there is no birth
            // date.
            get { return _birthdate == null ? null : _birthdate.Value.ToShortDateString(); }
        }

        public string Age
        {
            get { return FormatAge(_birthdate); }
        }

        public string Phone
        {
            get { return _phone; }
        }

        /// <summary>
        /// Builds the address from street number, street name, city, province and postal code. Each
        /// part after the number carries its own ", " suffix, and the parts are then joined with
        /// spaces. A street number is used only when it is positive. A set province reference is
        /// replaced by its name from ProvinceList; if no entry matches, FirstOrDefault yields null
        /// and only ", " remains. Without a reference, the free-text ProvinceName is used. A null
        /// address gives an empty string.
        /// </summary>
        private static string ParseAddress(Infrastructure.DataContract.Address.AddressDataContract address)
        {
            if (address == null)
                return string.Empty;

            var streetNumber = (address.StreetNumber.HasValue && address.StreetNumber.Value > 0) ? string.Concat(address.StreetNumber.Value.ToString(CultureInfo.InvariantCulture), " ") : string.Empty;
            var streetName = !string.IsNullOrEmpty(address.StreetName) ? String.Concat(address.StreetName, ", ") : string.Empty;
            var city = !string.IsNullOrEmpty(address.City) ? String.Concat(address.City, ", ") : string.Empty;
            var province = (address.Province != null)
                               ? String.Concat(
                                   ProvinceList.Where(p => p.UniqueId == address.Province.UniqueId).Select(p => p.Name.Current).
                                       FirstOrDefault(), ", ")
                               : address.ProvinceName ?? string.Empty;
            var postalCode = address.PostalCode ?? string.Empty;

            return string.Join(" ", new[] { streetNumber, streetName, city, province, postalCode });
        }

        /// <summary>
        /// General layout: "Last (AltLast), First (Middle)", where each parenthesized part is added
        /// only when non-empty.
        /// </summary>
        private string FormatNameBase(string lastName, string firstName, string alternateLastName, string alternateFirstName, string middleName)
        {
            var lastNameStr = lastName + (string.IsNullOrEmpty(alternateLastName) ? string.Empty : string.Format(" ({0})", alternateLastName));
            var firstNameStr = firstName + (string.IsNullOrEmpty(middleName) ? string.Empty : string.Format(" ({0})", middleName)); 
            return string.Format("{0}, {1}", lastNameStr, firstNameStr);
        }

        /// <summary>
        /// Quebec layout: "Last (AltLast), First (AltFirst)". The alternate first name takes the
        /// middle name's place.
        /// </summary>
        private string FormatNameQC(string lastName, string firstName, string alternateLastName, string alternateFirstName, string middleName)
        {
            var lastNameStr = lastName + (string.IsNullOrEmpty(alternateLastName) ? string.Empty : string.Format(" ({0})", alternateLastName));
            var firstNameStr = firstName + (string.IsNullOrEmpty(alternateFirstName) ? string.Empty : string.Format(" ({0})", alternateFirstName));
            return string.Format("{0}, {1}", lastNameStr, firstNameStr);
        }

        private string FormatName(string lastName, string firstName, string alternateLastName, string alternateFirstName, string middleName)
        {
            // Depends on the application context captured in the constructor; the province is
            // checked on every read of Name.
            if (_applicationContext.ActiveProvince == EnumCanadaProvince.Quebec)
                return FormatNameQC(lastName,firstName,alternateLastName,alternateFirstName,middleName);
            return FormatNameBase(lastName, firstName, alternateLastName, alternateFirstName,middleName);

        }

        private static string GetPhoneNumber(IEnumerable<ContactInfoDataContract> contactInfos)
        {
            var contactInfo = contactInfos.FirstOrDefault(ci => ci.Entry.Category == CategoryContactInfo.Phone);
            if (contactInfo == null)
                return null;

            // A first phone entry that is not digits only is shown as entered. Example:
            // 5145551234 becomes "514 555-1234".
            long number;
            if (!long.TryParse(contactInfo.Entry.TypeValue, out number))
                return contactInfo.Entry.TypeValue;
            // The custom format fills digits from the right, so a ten-digit number fills every
            // placeholder.
            return string.Format("{0:### ###-####}", number);
        }
        
        /// <summary>
        /// Age text comes from BirthDateHelper in the local time zone and is wrapped in
        /// parentheses. It is null when there is no birth date.
        /// </summary>
        private static string FormatAge(DateTime? birthdate)
        {
            if (!birthdate.HasValue)
                return null;

            var age = BirthDateHelper.CalculateFormattedAge(birthdate.Value, TimeZoneInfo.Local, true);
            return string.Format("({0})", age);
        }
    }
}
