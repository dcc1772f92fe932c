/*
 * Wraps one patient search result as a read-only view model for display, passing its fields
 * through or building display strings from them, such as bracketed alternate names, a one-line
 * address and an age label. When it is built from a search provider result, it also keeps that
 * provider's custom values and search providers. Key, Tag and ContextualTag look up the custom
 * values by name, trying RxNumber, then TxNumber, then ProfessionalServiceNumber. Province names
 * come from a list that is fetched once through the service locator and shared by every instance.
 * On a language change, the culture-dependent properties are announced again so their bindings
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Search;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Converter;
using CommonServiceLocator;
using Unity;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.ViewModel
{
    public class PatientDataModel : ContainerViewModel
    {
        /// <summary>
        /// Set once in the constructor, which rejects null, so every patient property can read it
        /// without a null check.
        /// </summary>
        private readonly PatientSearchResultDataContract _patientSearchResult;
        /// <summary>
        /// Stays null when the single-argument constructor is used; the Get* lookup helpers then
        /// return empty strings instead of failing.
        /// </summary>
        private readonly CustomValuesDataContract _customValues;
        private readonly SearchProvider[] _searchProviders;

        /// <summary>
        /// Static, so the province list is fetched once per process and shared by all instances.
        /// The default Lazy mode lets only one thread run GetProvinceList, and if that call throws,
        /// the exception is cached and rethrown on every later access.
        /// </summary>
        private static readonly Lazy<ProvinceDataContract[]> LazyProvinceList =
            new Lazy<ProvinceDataContract[]>(GetProvinceList);

        private static IEnumerable<ProvinceDataContract> ProvinceList
        {
            get { return LazyProvinceList.Value; }
        }

        private static ProvinceDataContract[] GetProvinceList()
        {
            // The service locator must already be configured with a Unity container that can
            // resolve the controller by the time the first address or province lookup runs.
            var patientController = ServiceLocator.Current.GetInstance<IUnityContainer>()
                .Resolve<IPatientModuleController>();
            var provinceList = patientController.GetProvinceList();
            return provinceList;
        }

        /// <summary>
        /// Chains to the other constructor first, so a null Detail throws ArgumentNullException
        /// before the custom values are stored.
        /// </summary>
        public PatientDataModel(SearchProviderResultDataContract<PatientSearchResultDataContract> searchProviderResult)
            : this(searchProviderResult.Detail)
        {
            _customValues = searchProviderResult.CustomValues;
            _searchProviders = searchProviderResult.SearchProviders;
        }

        public PatientDataModel(PatientSearchResultDataContract patientSearchResult)
            : base(typeof(PatientDataModel).Name)
        {
            if (patientSearchResult == null)
            {
                throw new ArgumentNullException("patientSearchResult");
            }

            _patientSearchResult = patientSearchResult;
        }
        public PatientSearchResultDataContract PatientSearchResult
        {
            get
            {
                return _patientSearchResult;
            }
        }

        public Guid UniqueId
        {
            get
            {
                return _patientSearchResult.UniqueId;
            }
        }

        public string FirstName
        {
            get
            {
                return _patientSearchResult.FirstName;
            }
        }

        public string OtherFirstName
        {
            get
            {
                // The leading space lets the result sit right after FirstName. Example: MiddleName
                // "Ann" and AlternateFirstName "Annie" give " (Ann - Annie)"; only "Annie" gives "
                // (Annie)"; neither gives an empty string.
                string otherFirstNames = string.IsNullOrEmpty(_patientSearchResult.MiddleName)
                    ? string.Empty
                    : _patientSearchResult.MiddleName;

                otherFirstNames += string.IsNullOrEmpty(_patientSearchResult.AlternateFirstName)
                    ? string.Empty
                    : (string.IsNullOrEmpty(otherFirstNames) ? _patientSearchResult.AlternateFirstName : " - " + _patientSearchResult.AlternateFirstName) ;

                otherFirstNames = string.IsNullOrEmpty(otherFirstNames)
                    ? string.Empty
                    : string.Format(" ({0})", otherFirstNames);

                return otherFirstNames;
            }
        }

        public string LastName
        {
            get
            {
                return _patientSearchResult.LastName;
            }
        }

        public string OtherLastName
        {
            get
            {
                // Same scheme as OtherFirstName, but with three parts joined by " - ". Example:
                // MaidenName "Smith", no alternate name and Suffix "Jr" give " (Smith - Jr)".
                string otherLastNames = string.IsNullOrEmpty(_patientSearchResult.MaidenName)
                    ? string.Empty
                    : _patientSearchResult.MaidenName;

                otherLastNames += string.IsNullOrEmpty(_patientSearchResult.AlternateLastName)
                    ? string.Empty
                    : (string.IsNullOrEmpty(otherLastNames) ? _patientSearchResult.AlternateLastName : " - " + _patientSearchResult.AlternateLastName);

                otherLastNames += string.IsNullOrEmpty(_patientSearchResult.Suffix)
                    ? string.Empty
                    : (string.IsNullOrEmpty(otherLastNames) ? _patientSearchResult.Suffix : " - " + _patientSearchResult.Suffix);

                return string.IsNullOrEmpty(otherLastNames)
                    ? string.Empty
                    : string.Format(" ({0})", otherLastNames);
            }
        }

        public string MiddleName
        {
            get
            {
                return _patientSearchResult.MiddleName;
            }
        }

        public DateTime? BirthDate
        {
            get
            {
                // Maps the default DateTime (year 1) to null, so a placeholder date is treated as
                // unknown. A missing value stays null because null never equals default(DateTime).
                return (_patientSearchResult.DateOfBirth == default(DateTime)
                    ? null
                    : _patientSearchResult.DateOfBirth);
            }
        }

        public string BirthDateText
        {
            get
            {
                // ToShortDateString uses the current culture's pattern, which is why
                // OnLanguageChange announces this property again.
                return (!_patientSearchResult.DateOfBirth.HasValue || _patientSearchResult.DateOfBirth == default(DateTime)
                    ? string.Empty
                    : _patientSearchResult.DateOfBirth.Value.ToShortDateString());
            }
        }

        public string AlterFirstName
        {
            get
            {
                return _patientSearchResult.AlternateFirstName;
            }
        }

        public EnumLanguage Language
        {
            get
            {
                return _patientSearchResult.Language;
            }
        }

        public string ContactInfoTypeValue
        {
            get
            {
                return _patientSearchResult.PhoneNumber;
            }
        }

        public string DelimitedPhoneNumbers
        {
            get
            {
                // Example: numbers "555-1234" and "555-9876" give "555-1234, 555-9876"; a null
                // list gives an empty string.
                if (_patientSearchResult.PhoneNumbers != null)
                    return String.Join(", ", _patientSearchResult.PhoneNumbers);
                else
                    return "";
            }

        }

        public bool IsContactInfoTypeValueVisible
        {
            get
            {
                return !string.IsNullOrEmpty(_patientSearchResult.PhoneNumber);
            }
        }

        public bool IsPhnValueVisible
        {
            get
            {
                return !string.IsNullOrEmpty(_patientSearchResult.Phn);
            }
        }
        /// <summary>
        /// Returns the first non-empty key in the order RxNumber, TxNumber,
        /// ProfessionalServiceNumber. An entry that exists but has an empty key also falls through
        /// to the next name; the result is empty when none match.
        /// </summary>
        public string Key
        {
            get
            {
                string key = GetCustomKey(SearchValueCustomName.RxNumber.ToString());
                if (string.IsNullOrEmpty(key))
                {
                    key = GetCustomKey(SearchValueCustomName.TxNumber.ToString());
                }
                if (string.IsNullOrEmpty(key))
                {
                    key = GetCustomKey(SearchValueCustomName.ProfessionalServiceNumber.ToString());
                }
                return key;
            }
        }
        /// <summary>
        /// Uses the same fallback order as Key, applied to each entry's Tag.
        /// </summary>
        public string Tag
        {
            get
            {
                string tag = GetCustomTag(SearchValueCustomName.RxNumber.ToString());
                if (string.IsNullOrEmpty(tag))
                {
                    tag = GetCustomTag(SearchValueCustomName.TxNumber.ToString());
                }
                if (string.IsNullOrEmpty(tag))
                {
                    tag = GetCustomTag(SearchValueCustomName.ProfessionalServiceNumber.ToString());
                }
                return tag;
            }
        }
        /// <summary>
        /// Uses the same fallback order as Key, applied to each entry's ContextualTag.
        /// </summary>
        public string ContextualTag
        {
            get
            {
                string contextualTag = GetCustomContextualTag(SearchValueCustomName.RxNumber.ToString());
                if (string.IsNullOrEmpty(contextualTag))
                {
                    contextualTag = GetCustomContextualTag(SearchValueCustomName.TxNumber.ToString());
                }
                if (string.IsNullOrEmpty(contextualTag))
                {
                    contextualTag = GetCustomContextualTag(SearchValueCustomName.ProfessionalServiceNumber.ToString());
                }
                return contextualTag;
            }
        }
        /// <summary>
        /// Empty string when there are no custom values or no RxNumber entry.
        /// </summary>
        public string RxNumber
        {
            get
            {
                return GetCustomValue(SearchValueCustomName.RxNumber.ToString());
            }
        }

        public string TxNumber
        {
            get
            {
                return GetCustomValue(SearchValueCustomName.TxNumber.ToString());
            }
        }

        public string ProfessionalServiceNumber
        {
            get
            {
                return GetCustomValue(SearchValueCustomName.ProfessionalServiceNumber.ToString());
            }
        }

        /// <summary>
        /// Returns null when the value is absent or blank. Otherwise the value is split on commas
        /// and pieces that do not parse are dropped, so "x,&lt;valid guid&gt;" gives a one-element
        /// list and text with no valid piece gives an empty list rather than null.
        /// </summary>
        public List<Guid> PrescriptionIdentifiers
        {
            get
            {
                string prescriptionUniqueIds = GetCustomValue(SearchValueCustomName.PrescriptionIdentifiers.ToString());
                if (string.IsNullOrWhiteSpace(prescriptionUniqueIds))
                {
                    return null;
                }

                string[] uniqeIds = prescriptionUniqueIds.Split(',');
                List<Guid> ids = new List<Guid>();
                foreach (string uniqeId in uniqeIds)
                {
                    Guid guid;
                    if (Guid.TryParse(uniqeId, out guid))
                    {
                        ids.Add(guid);
                    }
                }
                return ids;
            }
        }

        /// <summary>
        /// Follows the same null, split and skip rules as PrescriptionIdentifiers.
        /// </summary>
        public List<Guid> ProfessionalServiceUniqueIds
        {
            get
            {
                string professionalServiceUniqueIds = GetCustomValue(SearchValueCustomName.ProfessionalServiceUniqueIds.ToString());
                if (string.IsNullOrWhiteSpace(professionalServiceUniqueIds))
                {
                    return null;
                }

                string[] uniqeIds = professionalServiceUniqueIds.Split(',');
                List<Guid> ids = new List<Guid>();
                foreach (string uniqeId in uniqeIds)
                {
                    Guid guid;
                    if (Guid.TryParse(uniqeId, out guid))
                    {
                        ids.Add(guid);
                    }
                }
                return ids;
            }
        }

        public string Phn
        {
            get
            {
                return _patientSearchResult.Phn;
            }
        }

        public string Email
        {
            get
            {
                return _patientSearchResult.Email;
            }
        }

        public string Group
        {
            get
            {
                return _patientSearchResult.Group;
            }
        }

        public bool Inactive
        {
            get
            {
                // Any nonzero Status counts as inactive, not only one particular code.
                return (_patientSearchResult.Status != 0);
            }
        }

        public PersonGender Gender
        {
            get
            {
                return _patientSearchResult.Gender;
            }
        }

        public string PatientSupportProgramNumber
        {
            get
            {
                return _patientSearchResult.PatientSupportProgramNumber;
            }
        }

        public string AddressText
        {
            get
            {
                // Unlike FormattedAddress, this handles a null Address by returning an empty
                // string.
                return ParseAddress(Address);
            }
        }

        public AddressDataContract Address
        {
            get
            {
                return _patientSearchResult.Address;
            }
        }

        public string FormattedAddress
        {
            get
            {
                return Address.FormattedAddress();
            }
        }

        /// <summary>
        /// Builds one line in the order street number, street name, #suite, city, province, postal
        /// code, country. The street parts are separated by spaces and the rest by ", ". Example:
        /// 12, "Main St", unit "4", city "Springfield", postal "A1A" and country "CANADA" with no
        /// province give "12 Main St #4, Springfield, A1A, Canada".
        /// </summary>
        private static string ParseAddress(AddressDataContract address)
        {
            if (address == null)
            {
                return string.Empty;
            }

            // Zero or negative street numbers are dropped. The invariant culture keeps the digits
            // independent of the UI language.
            string streetNumber = address.StreetNumber == null || address.StreetNumber <= 0
                                      ? string.Empty
                                      : address.StreetNumber.Value.ToString(CultureInfo.InvariantCulture);
            string streetName = !string.IsNullOrEmpty(address.StreetName) ? address.StreetName : string.Empty;
            string suiteNumber = !string.IsNullOrEmpty(address.UnitSuiteApt) ? "#" + address.UnitSuiteApt : string.Empty;
            string city = !string.IsNullOrEmpty(address.City) ? address.City : string.Empty;
            // With a Province reference, the name is the current-language name of the matching
            // entry in the shared list. If nothing matches, the name is null and AppendString
            // skips it. Without a reference, the stored ProvinceName text is used.
            string province = address.Province == null
                                  ? (address.ProvinceName ?? string.Empty)
                                  : ProvinceList.Where(p => p.UniqueId == address.Province.UniqueId)
                                        .Select(p => p.Name.Current).FirstOrDefault();
            string postCode = address.PostalCode ?? string.Empty;

            // Province and country are not part of this check, so an address holding only those
            // gives an empty string.
            if (string.IsNullOrEmpty(streetNumber) &&
                string.IsNullOrEmpty(streetName) &&
                string.IsNullOrEmpty(suiteNumber) &&
                string.IsNullOrEmpty(city) &&
                string.IsNullOrEmpty(postCode))
            {
                return string.Empty;
            }

            // A null delimiter on the first part means no separator can come before the street
            // number.
            string fullAddress = AppendString(string.Empty, streetNumber, null);
            fullAddress = AppendString(fullAddress, streetName, " ");
            fullAddress = AppendString(fullAddress, suiteNumber, " ");
            fullAddress = AppendString(fullAddress, city, ", ");
            fullAddress = AppendString(fullAddress, province, ", ");
            fullAddress = AppendString(fullAddress, postCode, ", ");

            string countryName = string.Empty;
            // The type test already excludes null, so any Country that is not a
            // CountryDataContract adds no country text.
            if (address.Country != null && address.Country is CountryDataContract)
            {
                CountryDataContract country = address.Country as CountryDataContract;
                countryName = country.HasValue ? country.Name.Current : string.Empty;
                if (!string.IsNullOrEmpty(countryName) && countryName.Length > 1)
                {
                    // Normalises casing with the current culture, so "CANADA" becomes "Canada"; a
                    // single-character name is left unchanged.
                    countryName = countryName.Substring(0, 1).ToUpper() + countryName.Substring(1).ToLower();
                }
                fullAddress = AppendString(fullAddress, countryName, ", ");
            }

            return fullAddress;
        }

        /// <summary>
        /// Adds the delimiter only between two non-empty parts, so missing leading fields never
        /// leave a stray separator. Example: ("", "Main St", " ") gives "Main St" and ("12", "Main
        /// St", " ") gives "12 Main St"; an empty textToAppend returns text unchanged.
        /// </summary>
        private static string AppendString(string text, string textToAppend, string delimiter)
        {
            if (string.IsNullOrEmpty(textToAppend))
            {
                return text;
            }

            string resultText = text;
            if (!string.IsNullOrEmpty(resultText) && !string.IsNullOrEmpty(delimiter))
            {
                resultText += delimiter;
            }
            resultText += textToAppend;

            return resultText;
        }

        /// <summary>
        /// All four lookup helpers share this shape: an empty string when there are no custom
        /// values or the name is missing, otherwise the stored field, which can itself be null.
        /// </summary>
        private string GetCustomValue(string name)
        {
            CustomValueDataContract customData;
            if (_customValues != null && _customValues.TryGetValue(name, out customData))
            {
                return customData.Value;
            }
            return string.Empty;
        }
        private string GetCustomKey(string name)
        {
            CustomValueDataContract customData;
            if (_customValues != null && _customValues.TryGetValue(name, out customData))
            {
                return customData.Key;
            }
            return string.Empty;
        }
        private string GetCustomTag(string name)
        {
            CustomValueDataContract customData;
            if (_customValues != null && _customValues.TryGetValue(name, out customData))
            {
                return customData.Tag;
            }
            return string.Empty;
        }
        private string GetCustomContextualTag(string name)
        {
            CustomValueDataContract customData;
            if (_customValues != null && _customValues.TryGetValue(name, out customData))
            {
                return customData.ContextualTag;
            }
            return string.Empty;
        }

        /// <summary>
        /// A null reference or an empty id maps to the empty-province entry; an id that is not in
        /// the list gives null.
        /// </summary>
        protected static ProvinceDataContract FindProvince(DataContractBase province)
        {
            if (province == null || province.UniqueId == Guid.Empty)
            {
                return FindEmptyProvince();
            }

            return ProvinceList.FirstOrDefault(p => p.UniqueId == province.UniqueId);
        }

        /// <summary>
        /// Matches either the English or the French abbreviation, using exact, case-sensitive
        /// comparison.
        /// </summary>
        protected static ProvinceDataContract FindProvince(string abbreviation)
        {
            if (string.IsNullOrEmpty(abbreviation))
            {
                return FindEmptyProvince();
            }

            return ProvinceList.FirstOrDefault(p => p.Abbreviation.English == abbreviation || p.Abbreviation.French == abbreviation);
        }

        protected static ProvinceDataContract FindEmptyProvince()
        {
            // The entry whose Province value is 0 stands for "no province"; the method returns
            // null if the list has no such entry.
            return ProvinceList.FirstOrDefault(p => p.Province.HasValue && p.Province.Value == 0);
        }

        public string AgeDisplay
        {
            get
            {
                // Wraps the converter's text in parentheses with no leading space, unlike
                // OtherFirstName and OtherLastName. An unknown birth date, or a converter result
                // that is empty, gives an empty string.
                if (!BirthDate.HasValue)
                {
                    return string.Empty;
                }

                BirthDateConverter birthDateConvert = new BirthDateConverter();
                // A new converter is created on each read and given the current UI culture, so the
                // text follows the language setting.
                string formattedAge = (string)birthDateConvert.Convert(BirthDate.Value, typeof(string), null, System.Threading.Thread.CurrentThread.CurrentUICulture);

                return string.IsNullOrEmpty(formattedAge) ? string.Empty : string.Format("({0})", formattedAge);
            }
        }

        public SearchProvider[] SearchProviders
        {
            get
            {
                return _searchProviders;
            }
        }

        /// <summary>
        /// Only these four properties are announced again. A new property whose text depends on
        /// culture must be added here, or its binding keeps the old language.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            RaisePropertyChanged(() => AgeDisplay);
            RaisePropertyChanged(() => BirthDate);
            RaisePropertyChanged(() => BirthDateText);
            RaisePropertyChanged(() => Gender);
        }
    }
}
