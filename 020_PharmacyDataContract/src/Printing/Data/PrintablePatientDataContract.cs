/*
 * Turns one patient record into the strings a print template shows. Each public getter carries a
 * PrintingMetaData tag that links a template item to it, and it reads its sources again on every
 * call, so nothing is cached. The constructor takes the patient and a province table. Callers then
 * fill the clinical lists (allergies, intolerances, medical conditions, products to avoid, adverse
 * reactions) and PatientCards before printing. Delivery and billing getters fall back to the home
 * address when those addresses are missing. PatientClinicalProblemsLeft and
 * PatientClinicalProblemsRight return empty until BuildClinicalProblems has run after the lists
 * are filled, and rich text uses $Bold$, $EndBold$ and $LineBreak$ tokens that FormattedItems can
 * split again.
 */
using Infrastructure.Common;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing.Enum;
using Infrastructure.DataContract.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MedicalConditionDataContract = Infrastructure.DataContract.CDM.MedicalConditionDataContract;

namespace Pharmacy.DataContract.Printing.Data
{
    /// <summary>
    /// The culture and time zone go to the base class, whose CultureInfo, TimeZoneInfo,
    /// GetLocalizedValue, ToShortDateString, NewLine, Visible and Collapsed members these getters
    /// use for every printed value.
    /// </summary>
    public class PrintablePatientDataContract : PrintableDataContract
    {
        #region Constants

        /// <summary>
        /// Returned for age, gender, PHN, height, weight and creatinine clearance when data is
        /// missing, where the address and contact getters return string.Empty instead; templates
        /// therefore show a visible marker only for these fields.
        /// </summary>
        private const string NotAvailableText = "N/A";
        /// <summary>
        /// Passed to GetLocalizedValue together with the street direction in FormatAddress, so the
        /// direction enum is looked up with this prefix rather than by the bare enum value.
        /// </summary>
        private const string StreetDirectionLocalizationPrefix = "StreetDirection";
        #endregion

        #region Fields

        /// <summary>
        /// Province table searched by UniqueId to turn an address province into its abbreviation;
        /// the constructor guarantees it is non-null, and nothing here changes it.
        /// </summary>
        private readonly ProvinceDataContract[] _provinceDataContracts;
        /// <summary>
        /// Public field set by the caller. When true, BuildClinicalProblems and ListOfAllergies
        /// print the no-known-allergies text, and ListOfAllergies returns that text even if
        /// Allergies holds items.
        /// </summary>
        public bool IsNoKnownAllergy;
        /// <summary>
        /// Stays null until BuildClinicalProblems runs. It then holds one entry per printed line: a
        /// heading ending in a colon, followed by its items indented with five spaces.
        /// </summary>
        private List<string> _clinicalProblems;
        /// <summary>
        /// Lines per printed column. The left column takes indexes 0 to 14 and the right takes 15
        /// to 29, so any line from index 30 onward appears in neither.
        /// </summary>
        private const int MaxPatientClinicalProblemsPerColumn = 15;

        #endregion

        #region Properties

        /// <summary>
        /// These lists start empty in the constructor, but the public setters can replace them with
        /// null; every reader here checks for null before use.
        /// </summary>
        public List<IngredientDataContract> Allergies { get; set; }
        public List<IngredientDataContract> Intolerances { get; set; }
        public List<MedicalConditionDataContract> MedicalConditions { get; set; }
        public List<IngredientDataContract> IneffectiveProducts { get; set; }
        public List<IngredientDataContract> ProductsToAvoid { get; set; }
        public List<IngredientDataContract> ClassesToAvoid { get; set; }
        public List<IngredientDataContract> ProductsOrClassesToAvoid { get; set; }
        public List<IngredientDataContract> AdverseReactions { get; set; }
        
        /// <summary>
        /// The source record, set once by the constructor and never null afterwards, so the getters
        /// dereference it without a check.
        /// </summary>
        public PatientDataContract PatientDataContract { get; private set; }

        /// <summary>
        /// Each tuple holds the patient's card (read for FieldValues), the card definition (read
        /// for its localized Name) and the Beneficiary enum printed after it.
        /// </summary>
        public List<Tuple<PatientCardDataContract, CardDataContract, Beneficiary>> PatientCards { get; set; }

        /// <summary>
        /// Built in the constructor from the patient's first group, or from null when there are
        /// none, so it is never null after construction.
        /// </summary>
        public PrintablePatientGroupDataContract PrintablePatientGroupDataContract { get; private set; }
        
        public PharmacyCompliancePackDataContract DefaultCompliancePack { get; set; }
        
        /// <summary>
        /// Only the five-argument constructor sets this; the four-argument one leaves the enum
        /// default.
        /// </summary>
        public SoftwareLanguage SecondaryLanguage { get; private set; }
        
        /// <summary>
        /// Passed to PatientDataContract.FullName by FormattedPatientFullName.
        /// </summary>
        public FullNameFormat FullNameFormat { get; set; }
        
        /// <summary>
        /// Read by PatientMiddleSecondName to pick middle name or alternate first name, and passed
        /// on to FullName.
        /// </summary>
        public EnumMiddleSecondNameFormat MiddleSecondNameFormat { get; set; }

        #endregion

        #region Constructor
        
        /// <summary>
        /// The patient is checked and stored before the province table is checked, so a null table
        /// throws only after the patient has been assigned; both nulls throw ArgumentNullException.
        /// </summary>
        public PrintablePatientDataContract(PatientDataContract patientDataContract, ProvinceDataContract[] provinceDataContracts, CultureInfo cultureInfo, TimeZoneInfo timeZone) : base(cultureInfo, timeZone)
        {
            if (patientDataContract == null)
            {
                throw new ArgumentNullException("patientDataContract");
            }
            this.PatientDataContract = patientDataContract;
            
            if (provinceDataContracts == null)
            {
                throw new ArgumentNullException("provinceDataContracts");
            }
            this._provinceDataContracts = provinceDataContracts;

            // The empty lists let the getters and BuildClinicalProblems run on a patient with no
            // clinical data without checking for null first.
            this.Allergies = new List<IngredientDataContract>();
            this.Intolerances = new List<IngredientDataContract>();
            this.MedicalConditions = new List<MedicalConditionDataContract>();
            this.IneffectiveProducts = new List<IngredientDataContract>();
            this.ProductsToAvoid = new List<IngredientDataContract>();
            this.ClassesToAvoid = new List<IngredientDataContract>();
            this.ProductsOrClassesToAvoid = new List<IngredientDataContract>();
            this.AdverseReactions = new List<IngredientDataContract>();
            this.PatientCards = new List<Tuple<PatientCardDataContract, CardDataContract, Beneficiary>>();
            // PatientGroups is checked for null before FirstOrDefault, so a patient with no group
            // collection still gets a group contract, built around null.
            PrintablePatientGroupDataContract = new PrintablePatientGroupDataContract(PatientDataContract.PatientGroups != null ? PatientDataContract.PatientGroups.FirstOrDefault() : null, cultureInfo, timeZone);
        }

        /// <summary>
        /// Runs the full constructor first, then records the secondary language; all validation and
        /// list setup comes from the chained call.
        /// </summary>
        public PrintablePatientDataContract(PatientDataContract patientDataContract, ProvinceDataContract[] provinceDataContracts, CultureInfo cultureInfo, TimeZoneInfo timeZone, SoftwareLanguage secondaryLanguage)
            :this(patientDataContract,provinceDataContracts,cultureInfo,timeZone)
        {
            SecondaryLanguage = secondaryLanguage;
        }
        #endregion
        
        /// <summary>
        /// The nested group contract is updated before the base, so printed group values follow the
        /// same culture as the patient values.
        /// </summary>
        public override void SetCultureInfo(CultureInfo cultureInfo)
        {
            if (PrintablePatientGroupDataContract != null)
            {
                PrintablePatientGroupDataContract.SetCultureInfo(cultureInfo);
            }
            base.SetCultureInfo(cultureInfo);
        }
        
        #region Properties

        [PrintingMetaData(PrintingMetaDataItem.PatientUniqueId)]
        public string PatientUniqueId
        {
            get
            {
                if (PatientDataContract != null)
                {
                    // The "N" format gives 32 lowercase hex digits with no hyphens; QrCode embeds
                    // this string.
                    return PatientDataContract.UniqueId.ToString("N");
                }
                return string.Empty;
            }
        }
        
        #region Address Properties

        [PrintingMetaData(PrintingMetaDataItem.PatientFormatedHomeAddress)]
        public string PatientFormatedHomeAddress
        {
            get
            {
                // FormatAddress returns string.Empty for a null address, so a patient without a
                // home address prints nothing here.
                return FormatAddress(PatientDataContract.AddressHome);
            }
        }
                
        [PrintingMetaData(PrintingMetaDataItem.PatientFormatedHomeFullAddress)]
        public string PatientFormatedHomeFullAddress
        {
            get
            {
                return PatientDataContract.AddressHome.FormattedFullAddress();
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientFormatedDeliveryAddress)]
        public string PatientFormatedDeliveryAddress
        {
            get
            {
                // When the patient has no delivery address, the formatted home address is printed
                // instead, the same fallback the delivery city, postal code, comment and province
                // code use.
                if(PatientDataContract.HasAddressDelivery())
                {
                    return FormatAddress(PatientDataContract.AddressDelivery);
                }
                return FormatAddress(PatientDataContract.AddressHome);
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientFormatedBillingAddress)]
        public string PatientFormatedBillingAddress
        {
            get
            {
                // Billing uses the same fallback to the home address as delivery.
                if (PatientDataContract.HasAddressBilling())
                {
                    return FormatAddress(PatientDataContract.AddressBilling);
                }
                return FormatAddress(PatientDataContract.AddressHome);
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientFormatedOtherAddress)]
        public string PatientFormatedOtherAddress
        {
            // There is no fallback for the other address; a missing one yields string.Empty
            // through FormatAddress.
            get { return FormatAddress(PatientDataContract.AddressOther); }
        }

        /// <summary>
        /// Builds a single street line in this order: number, hyphenated suffix, street name,
        /// localized direction, unit. For example number 12, suffix "A", name "Main St", direction
        /// None and unit "4" give "12 ", then "12-A ", then "12-A Main St", then "12-A Main St #4".
        /// </summary>
        private string FormatAddress(AddressDataContract address)
        {
           
            if (address == null)
            {
                return string.Empty;
            }
            string fAddress = string.Empty;
            if (address.StreetNumber.HasValue)
            {
                fAddress = fAddress + address.StreetNumber + " ";
            }
            if (!string.IsNullOrEmpty(address.NumberSuffix))
            {
                // TrimEnd removes the space left after the street number so the suffix attaches
                // with a hyphen, for example "12 " becomes "12-A ".
                fAddress = fAddress.TrimEnd() + "-" + address.NumberSuffix + " ";
            }
            if (!string.IsNullOrEmpty(address.StreetName))
            {
                fAddress = fAddress + address.StreetName;
            }
            if (address.StreetDirection != AddressStreetDirection.None)
            {
                fAddress = fAddress + " " + GetLocalizedValue(address.StreetDirection, StreetDirectionLocalizationPrefix);
            }
            if (!string.IsNullOrEmpty(address.UnitSuiteApt))
            {
                // A unit already starting with "#" is added as is, so "#4" does not become "##4".
                if (address.UnitSuiteApt.StartsWith("#"))
                {
                    fAddress = fAddress + string.Format(" {0}", address.UnitSuiteApt);
                }
                else
                {
                    fAddress = fAddress + string.Format(" #{0}", address.UnitSuiteApt);
                }
               
            }
            return fAddress;
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientHomeCity)]
        public string PatientHomeCity
        {
            get 
            {
                // Home city, postal code and comment return string.Empty when the home address is
                // absent.
                if (!PatientDataContract.HasAddressHome())
                {
                    return string.Empty;
                }
                return PatientDataContract.AddressHome.City;
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientDeliveryCity)]
        public string PatientDeliveryCity
        {
            get
            {
                // With no delivery address, this returns PatientHomeCity, which is itself empty
                // when the home address is missing too.
                if (!PatientDataContract.HasAddressDelivery())
                {
                    return PatientHomeCity;
                }
                return PatientDataContract.AddressDelivery.City;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientBillingCity)]
        public string PatientBillingCity
        {
            get
            {
                // Billing city falls back to the home city in the same way as delivery.
                if (!PatientDataContract.HasAddressBilling())
                {
                    return PatientHomeCity;
                }
                return PatientDataContract.AddressBilling.City;
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientOtherCity)]
        public string PatientOtherCity
        {
            get
            {
                // The other address has no fallback; it returns empty when absent.
                if(!PatientDataContract.HasAddressOther())
                {
                    return string.Empty;
                }
                return PatientDataContract.AddressOther.City;
            }
        }
                
        [PrintingMetaData(PrintingMetaDataItem.PatientHomeZipCode)]
        public string PatientHomeZipCode
        {
            get
            {
                if(!PatientDataContract.HasAddressHome())
                {
                    return string.Empty;
                }
                return PatientDataContract.AddressHome.PostalCode;
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientDeliveryZipCode)]
        public string PatientDeliveryZipCode
        {
            get
            {
                // Postal codes use the same fallbacks as cities: delivery and billing go to home,
                // other goes to empty.
                if (!PatientDataContract.HasAddressDelivery())
                {
                    return PatientHomeZipCode;
                }
                return PatientDataContract.AddressDelivery.PostalCode;
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientBillingZipCode)]
        public string PatientBillingZipCode
        {
            get
            {
                if (!PatientDataContract.HasAddressBilling())
                {
                    return PatientHomeZipCode;
                }
                return PatientDataContract.AddressBilling.PostalCode;
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientOtherZipCode)]
        public string PatientOtherZipCode
        {
            get
            {
                if (!PatientDataContract.HasAddressOther())
                {
                    return string.Empty;
                }
                return PatientDataContract.AddressOther.PostalCode;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientAddressHomeComment)]
        public string PatientAddressHomeComment
        {
            get
            {
                if (!PatientDataContract.HasAddressHome())
                {
                    return string.Empty;
                }
                return PatientDataContract.AddressHome.Comment;
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientAddressDeliveryComment)]
        public string PatientAddressDeliveryComment
        {
            get
            {
                // Comments follow the same fallback rules as cities and postal codes.
                if (!PatientDataContract.HasAddressDelivery())
                {
                    return PatientAddressHomeComment;
                }
                return PatientDataContract.AddressDelivery.Comment;
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientAddressBillingComment)]
        public string PatientAddressBillingComment
        {
            get
            {
                if (!PatientDataContract.HasAddressBilling())
                {
                    return PatientAddressHomeComment;
                }
                return PatientDataContract.AddressBilling.Comment;
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientAddressOtherComment)]
        public string PatientAddressOtherComment
        {
            get
            {
                if (!PatientDataContract.HasAddressOther())
                {
                    return string.Empty;
                }
                return PatientDataContract.AddressOther.Comment;
            }
        }
        #endregion

        #region Contact Information

        [PrintingMetaData(PrintingMetaDataItem.PatientPhoneNumber)]
        public string PhoneNumber
        {
            
            get
            {
                // Picks phone entries flagged DefaultPhone == 1 and takes the one with the lowest
                // Priority; OrderBy is stable, so entries with equal priority keep their
                // collection order. A null collection or no match prints string.Empty.
                var phoneNumberContactInfoDataContract = PatientDataContract.ContactInfoCollection != null ? PatientDataContract.ContactInfoCollection.Where(c => c.Entry.Category == CategoryContactInfo.Phone && c.Entry.DefaultPhone == 1).OrderBy(c => c.Priority).FirstOrDefault() : null;
                if (phoneNumberContactInfoDataContract == null)
                {
                    return string.Empty;
                }

                // The number and extension are formatted for the current CultureInfo by
                // PhoneNumberFormatter; the true argument is passed unchanged to that formatter.
                return PhoneNumberFormatter.GetFormattedPhoneNumberWithAbbreviatedExtension(phoneNumberContactInfoDataContract.Entry.TypeValue, phoneNumberContactInfoDataContract.Entry.PhoneExtension, true, CultureInfo);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientPhoneNumberVisibility)]
        public string PhoneNumberVisibility
        {
            // The template uses this to hide the phone row; it calls PhoneNumber again, so the
            // contact lookup runs once for each getter.
            get { return string.IsNullOrWhiteSpace(PhoneNumber) ? Collapsed : Visible; }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientEmail)]
        public string Email
        {
           
            get
            {
                // Unlike the phone lookup, there is no default flag here: the email entry with the
                // lowest Priority wins.
                var emailContactInfoDataContract = PatientDataContract.ContactInfoCollection != null ? PatientDataContract.ContactInfoCollection.Where(c => c.Entry.Category == CategoryContactInfo.Email).OrderBy(c=>c.Priority).FirstOrDefault() : null;
                if (emailContactInfoDataContract == null)
                {
                    return string.Empty;
                }

                return emailContactInfoDataContract.Entry.TypeValue;
            }
        }
        #endregion
        
        [PrintingMetaData(PrintingMetaDataItem.PatientBirthDate)]
        public string BirthDate
        {
            get
            {
                if (!PatientDataContract.BirthDate.HasValue)
                {
                    return string.Empty;
                }

                // Empty when there is no birth date; otherwise the base ToShortDateString formats
                // the date with the current culture.
                return ToShortDateString(PatientDataContract.BirthDate.Value, true);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientAge)]
        public virtual string Age
        {
            get
            {
                int years, months, days;
                if (!PatientDataContract.BirthDate.HasValue)
                {
                    return NotAvailableText;
                }
                // CalculateAge fills years, months and days using the base TimeZoneInfo; only the
                // whole years are printed.
                BirthDateHelper.CalculateAge(PatientDataContract.BirthDate.Value, out years, out months, out days, TimeZoneInfo);
                return years.ToString();
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientFormattedAge)]
        public virtual string FormattedAge
        {
            get
            {
                int years, months, days;
                if (!PatientDataContract.BirthDate.HasValue)
                {
                    return NotAvailableText;
                }
                BirthDateHelper.CalculateAge(PatientDataContract.BirthDate.Value, out years, out months, out days, TimeZoneInfo);
                // Same age as Age, wrapped in parentheses, so an age of 42 prints "(42)".
                return String.Format("({0})", years.ToString());
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientGender)]
        public virtual string Gender
        {
            get
            {
                // Only Male and Female are localized; any other value prints the not-available
                // text.
                if (PatientDataContract.Gender == PersonGender.Male || 
                    PatientDataContract.Gender == PersonGender.Female)
                {
                    return GetLocalizedValue(this.PatientDataContract.Gender);
                }
                return NotAvailableText;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientGenderAbbreviation)]
        public virtual string GenderAbbreviation
        {
            get
            {
                switch (this.PatientDataContract.Gender)
                {
                    case PersonGender.Male:
                        // The abbreviation comes from a template tag, not from the gender enum, so
                        // its wording is set by localized template text.
                        return this.GetLocalizedValue(PrintingTemplateTag.MaleGenderAbbreviationText);
                    case PersonGender.Female:
                        return this.GetLocalizedValue(PrintingTemplateTag.FemaleGenderAbbreviationText);
                    default:
                        return NotAvailableText;
                }
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientPhn)]
        public virtual string Phn
        {
            get
            {
                // Only the first entry in PhnCollection is printed, in upper case; a null
                // collection, an empty one, or a null Phn prints the not-available text.
                var phnDataContract = PatientDataContract.PhnCollection != null ? PatientDataContract.PhnCollection.FirstOrDefault() : null;
                if (phnDataContract != null && phnDataContract.Phn != null)
                {
                    return phnDataContract.Phn.ToUpper();
                }
                return NotAvailableText;
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientFormattedHeight)]
        public virtual string FormattedHeight
        {
            get
            {
                // A height of zero or less counts as missing; 170 prints "170 cm", with no unit
                // conversion.
                if (PatientDataContract.ClinicalInformation != null && PatientDataContract.ClinicalInformation.Height > 0)
                {
                    return PatientDataContract.ClinicalInformation.Height + " cm";
                }
                return NotAvailableText;
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientFormattedWeight)]
        public virtual string FormattedWeight
        {
            get
            {
                // Weight follows the same rule as height: 65 prints "65 Kg", and zero or less
                // prints the not-available text.
                if (PatientDataContract.ClinicalInformation != null && PatientDataContract.ClinicalInformation.Weight > 0)
                {
                    return PatientDataContract.ClinicalInformation.Weight + " Kg";
                }
                return NotAvailableText;
            }
        }         
        
        [PrintingMetaData(PrintingMetaDataItem.PatientProvinceCode)]
        public string ProvinceCode
        {
            get 
            {
                // Returns empty when there is no home address or it has no province. Otherwise it
                // matches the province UniqueId against the table and prints its current
                // abbreviation; an id not found in the table also returns empty.
                if (!PatientDataContract.HasAddressHome() || PatientDataContract.AddressHome.Province == null)
                {
                    return string.Empty;
                }
                var province = PatientDataContract.AddressHome.Province != null ? _provinceDataContracts.FirstOrDefault(p => p.UniqueId == PatientDataContract.AddressHome.Province.UniqueId) : null;
                if (province != null)
                {
                    return province.Abbreviation.Current;
                }
                return string.Empty;
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.PatientDeliveryProvinceCode)]
        public string DeliveryProvinceCode
        {
            get
            {
                // The fallback to the home province code applies only when there is no delivery
                // address. A delivery address whose province is missing or not in the table
                // returns empty.
                if (!PatientDataContract.HasAddressDelivery())
                {
                    return ProvinceCode;
                }
                var province = PatientDataContract.AddressDelivery.Province != null ? _provinceDataContracts.FirstOrDefault(p => p.UniqueId == PatientDataContract.AddressDelivery.Province.UniqueId) : null;
                if (province != null)
                {
                    return province.Abbreviation.Current;
                }
                return string.Empty;
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientBillingProvinceCode)]
        public string BillingProvinceCode
        {
            get
            {
                // Billing follows the delivery rule: no billing address means the home province
                // code, but an unmatched province means empty.
                if (!PatientDataContract.HasAddressBilling())
                {
                    return ProvinceCode;
                }
                var province = PatientDataContract.AddressBilling.Province != null ? _provinceDataContracts.FirstOrDefault(p => p.UniqueId == PatientDataContract.AddressBilling.Province.UniqueId) : null;
                if (province != null)
                {
                    return province.Abbreviation.Current;
                }
                return string.Empty;
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.PatientOtherProvinceCode)]
        public string OtherProvinceCode
        {
            get
            {
                // The other address has no fallback; it returns empty when the address or its
                // province is missing.
                if(!PatientDataContract.HasAddressOther() || PatientDataContract.AddressOther.Province == null)
                {
                    return string.Empty;
                }
                var province = PatientDataContract.AddressOther.Province != null ? _provinceDataContracts.FirstOrDefault(p => p.UniqueId == PatientDataContract.AddressOther.Province.UniqueId) : null;
                if (province != null)
                {
                    return province.Abbreviation.Current;
                }
                return string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientCreatineClearance)]
        public virtual string CreatineClearance
        {
            get
            {
                // A missing clinical record or creatinine clearance entry prints the not-available
                // text; otherwise the value is printed with " ml/min" and no rounding.
                if (this.PatientDataContract.ClinicalInformation == null || this.PatientDataContract.ClinicalInformation.CreatinineClearance == null)
                {
                    return NotAvailableText;
                }
                return PatientDataContract.ClinicalInformation.CreatinineClearance.CreatinineClearance + " ml/min";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ResidenceName)]
        public string ResidenceName
        {
            // Last name, one space, then first name; null parts concatenate as empty, so a missing
            // first name leaves a trailing space.
            get { return PatientDataContract.LastName + " " + PatientDataContract.FirstName; }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientMiddleSecondName)]
        public string PatientMiddleSecondName
        {
            get {
                // The value starts with a space and is wrapped in parentheses, for example "
                // (Ann)", so it can go straight after a name. Blank names and any format other
                // than the two checked ones give string.Empty.
                if (MiddleSecondNameFormat == EnumMiddleSecondNameFormat.MiddleName && !string.IsNullOrWhiteSpace(PatientDataContract.MiddleName))
                {
                    return " (" + PatientDataContract.MiddleName + ")";
                }

                if (MiddleSecondNameFormat == EnumMiddleSecondNameFormat.OtherFirstName && !string.IsNullOrWhiteSpace(PatientDataContract.AlternateFirstName))
                {
                    return " (" + PatientDataContract.AlternateFirstName + ")";
                }
                return string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ResidenceAddress)]
        public string ResidenceAddress
        {
            get {
                // Joins the home street line and the city line with ", " only when both have text,
                // for example "12 Main St" and "Town (PC) 12345" give "12 Main St, Town (PC)
                // 12345".
                string address = PatientFormatedHomeAddress;
                if (!string.IsNullOrEmpty(ResidenceCityProvincePostalCode))
                {
                    address += (string.IsNullOrEmpty(address) ? string.Empty : ", ") + ResidenceCityProvincePostalCode;
                }
                return address;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ResidenceCityProvincePostalCode)]
        public string ResidenceCityProvincePostalCode
        {
            get
            {
                // The province code in parentheses is added only when a city exists; the postal
                // code is always added after a single space when present.
                var cityInfo = string.Empty;
                if (PatientDataContract.AddressHome != null)
                {
                    if (!string.IsNullOrEmpty(PatientDataContract.AddressHome.City))
                    {
                        cityInfo += PatientDataContract.AddressHome.City;
                        cityInfo += string.IsNullOrEmpty(ProvinceCode) ? string.Empty : " (" + ProvinceCode+")";
                    }
                    if (!string.IsNullOrEmpty(PatientDataContract.AddressHome.PostalCode))
                    {
                        cityInfo += " " + PatientDataContract.AddressHome.PostalCode;
                    }
                }
                return cityInfo;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.ResidencePhone)]
        public string ResidencePhone
        {
            get
            {
                // Same value as PhoneNumber, exposed under the residence tag.
                return PhoneNumber;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientListOfMedicalConditions)]
        public virtual string ListOfMedicalConditions
        {
            get
            {
                // A null or empty list prints the localized no-known-conditions text; otherwise
                // names are joined by ", " in list order.
                if (MedicalConditions == null || MedicalConditions.Count == 0)
                {
                    return this.GetLocalizedValue(PrintingTemplateTag.PatientNoKnownMedicalConditionsText);
                }
                string medicalConditions = string.Empty;
                foreach (MedicalConditionDataContract medicalCondition in MedicalConditions)
                {
                    if (!string.IsNullOrEmpty(medicalConditions))
                    {
                        medicalConditions = medicalConditions + ", ";
                    }
                    medicalConditions = medicalConditions + medicalCondition.Name.Current;
                }
                return medicalConditions;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientFormattedListOfMedicalConditions)]
        public virtual string FormattedListOfMedicalConditions
        {
            get
            {
                if (MedicalConditions == null || MedicalConditions.Count == 0)
                {
                    return this.GetLocalizedValue(PrintingTemplateTag.PatientNoKnownMedicalConditionsText);
                }
                string medicalConditions = string.Empty;
                foreach (MedicalConditionDataContract medicalCondition in MedicalConditions)
                {
                    // Each condition adds its name in bold, a line break, an optional detail line
                    // and a second line break, so templates get a blank line between entries.
                    medicalConditions = medicalConditions + "$Bold$" + medicalCondition.Name.Current + "$EndBold$" + "$LineBreak$";
                    // A condition with an empty UniqueId is matched to the patient's record by
                    // name; otherwise it is matched by ItemCode id. Either way
                    // PatientDataContract.ClinicalInformation and its MedicalConditionCollection
                    // are read, so they must be set whenever MedicalConditions holds items.
                    var associatedPatientMedicalCondition = medicalCondition.UniqueId == Guid.Empty ? PatientDataContract.ClinicalInformation.MedicalConditionCollection.Where(p => p.Name == medicalCondition.Name.Current).FirstOrDefault() : PatientDataContract.ClinicalInformation.MedicalConditionCollection.Where(p => p.ItemCode != null && p.ItemCode.UniqueId == medicalCondition.UniqueId).FirstOrDefault();
                    if (associatedPatientMedicalCondition != null)
                    {
                        // Dementia shows only its active date; other types show "Type - date"
                        // using the localized type.
                        if (associatedPatientMedicalCondition.Type == MedicalConditionType.Dementia)
                        {
                            medicalConditions = medicalConditions + ToShortDateString(associatedPatientMedicalCondition.ActiveDate, true);
                        }
                        else
                        {
                            medicalConditions = medicalConditions + String.Format("{0} - {1}", GetLocalizedValue(associatedPatientMedicalCondition.Type), ToShortDateString(associatedPatientMedicalCondition.ActiveDate, true));
                        }
                    }
                    medicalConditions = medicalConditions + "$LineBreak$";
                }
                return medicalConditions != string.Empty ? medicalConditions : this.GetLocalizedValue(PrintingTemplateTag.PatientNoKnownMedicalConditionsText);
            }
        }

        /// <summary>
        /// Rebuilds the line list on each call, so it must run again after the clinical lists
        /// change. The side columns read the result.
        /// </summary>
        public void BuildClinicalProblems()
        {
            _clinicalProblems = new List<string>();
            // With no allergy flag and all seven checked lists empty, the output is just an
            // allergies heading and an indented to-be-determined line, and no other sections are
            // added.
            if (!IsNoKnownAllergy)
            {
                if ((Allergies == null || !Allergies.Any())
                    && (AdverseReactions == null || !AdverseReactions.Any())
                    && (ClassesToAvoid == null || !ClassesToAvoid.Any())
                    && (IneffectiveProducts == null || !IneffectiveProducts.Any())
                    && (Intolerances == null || !Intolerances.Any())
                    && (ProductsToAvoid == null || !ProductsToAvoid.Any())
                    && (MedicalConditions == null || !MedicalConditions.Any()))
                {
                    _clinicalProblems.Add(GetLocalizedValue(PrintingTemplateTag.PatientAllergiesText) + ":");
                    // The five-space indent matches the indent AddIfAny puts before each item, so
                    // headings and items line up in the columns.
                    _clinicalProblems.Add("     " + GetLocalizedValue(PrintingTemplateTag.ToBeDeterminedText));
                    return;
                }
            }
            if (IsNoKnownAllergy)
            {
                // When the flag is set, the no-known-allergies heading comes first, and the
                // sections for non-empty lists are still added below it.
                _clinicalProblems.Add(GetLocalizedValue(PrintingTemplateTag.PatientAllergiesText) + ":");
                _clinicalProblems.Add("     " + GetLocalizedValue(PrintingTemplateTag.PatientNoKnownAllergiesText));
            }

            // Sections appear in this fixed order whatever their size, and each one is skipped
            // when its list is null or empty.
            AddIfAny(GetLocalizedValue(PrintingTemplateTag.PatientAllergiesText), Allergies);
            AddIfAny(GetLocalizedValue(PrintingTemplateTag.PatientAdverseReactionText), AdverseReactions);
            AddIfAny(GetLocalizedValue(PrintingTemplateTag.PatientClassesToAvoidText), ClassesToAvoid);
            AddIfAny(GetLocalizedValue(PrintingTemplateTag.PatientIneffectiveProductsText), IneffectiveProducts);
            AddIfAny(GetLocalizedValue(PrintingTemplateTag.PatientIntolerancesText), Intolerances);
            AddIfAny(GetLocalizedValue(PrintingTemplateTag.PatientProductsToAvoidText), ProductsToAvoid);
            AddIfAny(GetLocalizedValue(PrintingTemplateTag.PatientMedicalConditionsText), MedicalConditions);
        }

        /// <summary>
        /// The parameter takes the typed lists through IEnumerable covariance. The runtime type
        /// decides which name source is read, and each group is sorted by Name.Current with the
        /// default string comparer.
        /// </summary>
        private void AddIfAny(string title, IEnumerable<CdmDataContractBase> clinicalProblems)
        {
            if (clinicalProblems == null || !clinicalProblems.Any())
            {
                return;
            }
            _clinicalProblems.Add(title + ":");
            // The "as" cast matches only an actual List<IngredientDataContract>; any other
            // sequence of that element type falls through to the medical condition check.
            var ingredients = clinicalProblems as List<IngredientDataContract>;
            if (ingredients != null)
            {
                _clinicalProblems.AddRange(ingredients.OrderBy(i => i.Name.Current).Select(i => "     " + i.Name.Current));
                return;
            }

            var medicalConditions = clinicalProblems as List<MedicalConditionDataContract>;
            if (medicalConditions != null)
            {
                // A sequence that is neither list type adds only its heading line, with no items
                // below it.
                _clinicalProblems.AddRange(medicalConditions.OrderBy(m => m.Name.Current).Select(i => "     " + i.Name.Current));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientClinicalProblemsLeft)]
        public string PatientClinicalProblemsLeft
        {
            get
            {
                // The first 15 lines, each followed by the base NewLine. With 20 lines, the left
                // column gets indexes 0 to 14 and the right gets 15 to 19.
                return _clinicalProblems == null ? string.Empty : _clinicalProblems.Where((t, i) => i < MaxPatientClinicalProblemsPerColumn).Aggregate(string.Empty, (current, t) => current + (t + NewLine));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientClinicalProblemsRight)]
        public string PatientClinicalProblemsRight
        {
            get
            {
                // Indexes 15 to 29. Both columns are empty strings until BuildClinicalProblems has
                // run.
                return _clinicalProblems == null ? string.Empty : _clinicalProblems.Where((t, i) => i >= MaxPatientClinicalProblemsPerColumn && i < MaxPatientClinicalProblemsPerColumn * 2).Aggregate(string.Empty, (current, t) => current + (t + NewLine));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientListOfAllergies)]
        public virtual string ListOfAllergies
        {
            get
            {
                // The flag takes priority over the list, so a set flag prints no-known-allergies
                // even when Allergies is not empty.
                if (IsNoKnownAllergy)
                {
                    return this.GetLocalizedValue(PrintingTemplateTag.PatientNoKnownAllergiesText);
                }
                if (Allergies == null || Allergies.Count == 0)
                {
                    // An empty list without the flag prints the allergies label, a colon, five
                    // spaces and the to-be-determined text on one line.
                    return this.GetLocalizedValue(PrintingTemplateTag.PatientAllergiesText) + ":     " + this.GetLocalizedValue(PrintingTemplateTag.ToBeDeterminedText);
                }
                string allergies = string.Empty;
                foreach (IngredientDataContract allergy in Allergies)
                {
                    if (!string.IsNullOrEmpty(allergies))
                    {
                        allergies = allergies + ", ";
                    }
                    allergies = allergies + allergy.Name.Current;
                }
                return allergies;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientFormattedListOfAllergies)]
        public string FormattedListOfAllergies
        {
            get
            {
                // The flag only picks the text used when Allergies is empty. Unlike
                // ListOfAllergies, a set flag with allergies present still prints the formatted
                // allergy list.
                var allergies = IsNoKnownAllergy ? this.GetLocalizedValue(PrintingTemplateTag.PatientNoKnownAllergiesText) : this.GetLocalizedValue(PrintingTemplateTag.PatientAllergiesText) + ":     " + this.GetLocalizedValue(PrintingTemplateTag.ToBeDeterminedText);
                return GetFormattedListOfClinicalProblems(Allergies, allergies);
            }
        }

        /// <summary>
        /// Splits a token string back into lines. RemoveEmptyEntries drops the gaps left by doubled
        /// breaks, so "$Bold$A$EndBold$$LineBreak$$LineBreak$" gives one item, with the bold tokens
        /// kept. A null or empty input gives an empty list.
        /// </summary>
        public List<string> FormattedItems(string formattedItems, string separator = "$LineBreak$")
        {
            if (string.IsNullOrEmpty(formattedItems))
            {
                return new List<string>();
            }
            return formattedItems.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientListOfMedicalIntolerances)]
        public virtual string ListOfMedicalIntolerances
        {
            get
            {
                // A null or empty list prints the localized no-known-intolerances text; otherwise
                // names are joined by ", ".
                if (Intolerances == null || Intolerances.Count == 0)
                {
                    return this.GetLocalizedValue(PrintingTemplateTag.PatientNoKnownIntolerancesText);
                }
                string medicalIntolerances = string.Empty;
                foreach (IngredientDataContract allergy in Intolerances)
                {
                    if (!string.IsNullOrEmpty(medicalIntolerances))
                    {
                        medicalIntolerances = medicalIntolerances + ", ";
                    }
                    medicalIntolerances = medicalIntolerances + allergy.Name.Current;
                }
                return medicalIntolerances;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientFormattedListOfMedicalIntolerances)]
        public virtual string FormattedListOfMedicalIntolerances
        {
            get
            {
                // Formatted intolerances use the shared helper, with the no-known-intolerances
                // text as the empty case.
                return GetFormattedListOfClinicalProblems(Intolerances,this.GetLocalizedValue(PrintingTemplateTag.PatientNoKnownIntolerancesText));
            }
        }

        /// <summary>
        /// Each problem becomes a bold name with an optional type suffix, a line break, an optional
        /// detail line and a second line break. A null or empty list returns noKnownProblemText.
        /// </summary>
        private string GetFormattedListOfClinicalProblems(List<IngredientDataContract> clinicalProblems, string noKnownProblemText)
        {
            if (clinicalProblems == null || clinicalProblems.Count == 0)
            {
                 return noKnownProblemText;
            }
            string formattedClinicalProblems = string.Empty;
            foreach (IngredientDataContract clinicalProblem in clinicalProblems)
            {
                formattedClinicalProblems = formattedClinicalProblems + "$Bold$" + clinicalProblem.Name.Current + "$EndBold$";
                // Only Active records match, by name when the UniqueId is empty and by ItemCode id
                // otherwise. ClinicalInformation.ClinicalProblemCollection is read without a
                // check, so it must be set whenever the list holds items.
                var associatedPatientClinicalProblem = clinicalProblem.UniqueId == Guid.Empty ? PatientDataContract.ClinicalInformation.ClinicalProblemCollection.FirstOrDefault(p => p.Name == clinicalProblem.Name.Current && p.Status == ClinicalInformationItemStatus.Active) : PatientDataContract.ClinicalInformation.ClinicalProblemCollection.FirstOrDefault(p => p.ItemCode != null && p.ItemCode.UniqueId == clinicalProblem.UniqueId && p.Status == ClinicalInformationItemStatus.Active);
                // A " (Product)" or " (Class)" suffix, localized, goes after the bold name only
                // when the matched record has one of those two types; other types and unmatched
                // problems get no suffix.
                formattedClinicalProblems = formattedClinicalProblems
                                            +
                                            (associatedPatientClinicalProblem != null &&
                                            (associatedPatientClinicalProblem.Type ==
                                             ClinicalProblemsType.Product ||
                                             associatedPatientClinicalProblem.Type ==
                                             ClinicalProblemsType.Class)
                                                ? String.Format(" ({0})",  (associatedPatientClinicalProblem.Type == ClinicalProblemsType.Product ? GetLocalizedValue(PrintingTemplateTag.ProductText) : GetLocalizedValue(PrintingTemplateTag.ClassText)))
                                                : string.Empty);
                formattedClinicalProblems = formattedClinicalProblems + "$LineBreak$";
                if (associatedPatientClinicalProblem != null)
                {
                    var activeDate = ToShortDateString(associatedPatientClinicalProblem.ActiveDate, true);
                    // The date gets a " - " prefix only when a certainty or severity label comes
                    // before it; when both are undefined, the bare date is printed.
                    var activeDateFormatted = string.IsNullOrEmpty(activeDate) ? string.Empty : " - " + activeDate;
                    // Allergies can show certainty and severity, for example "Cert - Sev - date",
                    // "Cert - date", "Sev - date" or just the date; other types show only severity
                    // and date.
                    if (associatedPatientClinicalProblem.Type == ClinicalProblemsType.Allergy)
                    {
                        if (associatedPatientClinicalProblem.Certainty == ClinicalProblemsCertainty.Undefined)
                        {
                            if (associatedPatientClinicalProblem.Severity == ClinicalProblemsSeverity.Undefined)
                            {
                                formattedClinicalProblems = formattedClinicalProblems + activeDate;
                            }
                            else
                            {
                                formattedClinicalProblems = formattedClinicalProblems + string.Format("{0}{1}", GetLocalizedValue(associatedPatientClinicalProblem.Severity), activeDateFormatted);
                            }
                        }
                        else
                        {
                            if (associatedPatientClinicalProblem.Severity == ClinicalProblemsSeverity.Undefined)
                            {
                                formattedClinicalProblems = formattedClinicalProblems + string.Format("{0}{1}", GetLocalizedValue(associatedPatientClinicalProblem.Certainty), activeDateFormatted);
                            }
                            else
                            {
                                formattedClinicalProblems = formattedClinicalProblems + string.Format("{0} - {1}{2}", GetLocalizedValue(associatedPatientClinicalProblem.Certainty), GetLocalizedValue(associatedPatientClinicalProblem.Severity), activeDateFormatted);

                            }
                        }
                    }
                    else
                    {
                        // For types other than allergy, certainty is never printed, even when it
                        // is defined.
                        if (associatedPatientClinicalProblem.Severity == ClinicalProblemsSeverity.Undefined)
                        {
                            formattedClinicalProblems = formattedClinicalProblems + activeDate;
                        }
                        else
                        {
                            formattedClinicalProblems = formattedClinicalProblems + string.Format("{0}{1}", GetLocalizedValue(associatedPatientClinicalProblem.Severity), activeDateFormatted);
                        }
                    }
                    
                }
                // The closing break is added even when no detail line was written, so unmatched
                // problems still leave a blank line after them.
                formattedClinicalProblems = formattedClinicalProblems + "$LineBreak$";
            }
            return formattedClinicalProblems != string.Empty ? formattedClinicalProblems : noKnownProblemText;
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientListOfThirdParty)]
        public string ListOfThirdParty
        {
            get
            {
                string thirdParty = string.Empty;
                // Prints the card definition names in the current culture, joined by ", ". With no
                // cards it returns string.Empty rather than a no-insurance text.
                foreach (var patientCard in this.PatientCards)
                {
                    var card = patientCard.Item2;
                    if (!string.IsNullOrEmpty(thirdParty))
                    {
                        thirdParty = thirdParty + ", ";
                    }
                    thirdParty = thirdParty + card.Name.GetCurrentString(CultureInfo);
                }
                return thirdParty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientThirdPartyFullList)]
        public string PatientThirdPartyFullList
        {
            get
            {
                string thirdParty = string.Empty;
                foreach (var patientCard in PatientCards)
                {
                    var card = patientCard.Item1;
                    var dataContract = patientCard.Item2;
                    var beneficiary = patientCard.Item3;
                    if (!string.IsNullOrEmpty(thirdParty))
                    {
                        thirdParty = thirdParty + ", ";
                    }
                    // Each entry is the card definition name, then the client id in parentheses
                    // with no space, then a space and the localized beneficiary, for example
                    // "CardA(123) Label, CardB Label".
                    thirdParty = thirdParty + dataContract.Name.GetCurrentString(CultureInfo);
                    if (card.FieldValues != null)
                    {
                        // The client id is added only when FieldValues exists, contains the
                        // ClientId key (the enum name as a string), and holds a non-empty value.
                        if (card.FieldValues.ContainsKey(CardFieldNameEnum.ClientId.ToString())) 
                        {
                            if (!string.IsNullOrEmpty(card.FieldValues[CardFieldNameEnum.ClientId.ToString()]))
                            {
                                thirdParty += String.Format("({0})", card.FieldValues[CardFieldNameEnum.ClientId.ToString()]);
                            }
                        }   
                    }
                    thirdParty += String.Format(" {0}", Infrastructure.DataContract.Helper.EnumHelper<Beneficiary>.GetLocalizedText(beneficiary, CultureInfo));
                }
                // With no cards the text stays empty and is replaced by the localized
                // no-known-insurance text.
                if (string.IsNullOrWhiteSpace(thirdParty))
                {
                    thirdParty = this.GetLocalizedValue(PrintingTemplateTag.PatientNoKnownInsuranceText);
                }
                return thirdParty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientFormattedListOfIneffectiveProduct)]
        public string FormattedListOfIneffectiveProduct
        {
            get
            {
                // Ineffective products use the shared formatted helper with their own empty text.
                return GetFormattedListOfClinicalProblems(this.IneffectiveProducts, this.GetLocalizedValue(PrintingTemplateTag.PatientNoKnownIneffectiveProductsText));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientListOfIneffectiveProduct)]
        public string ListOfIneffectiveProduct
        {
            get
            {
                // A null or empty list prints the no-known-ineffective-products text; otherwise
                // names are joined by ", " in list order.
                if (IneffectiveProducts == null || IneffectiveProducts.Count == 0)
                {
                    return this.GetLocalizedValue(PrintingTemplateTag.PatientNoKnownIneffectiveProductsText);
                }
                string ineffectiveProduct = string.Empty;
                foreach (IngredientDataContract product in IneffectiveProducts)
                {
                    if (!string.IsNullOrEmpty(ineffectiveProduct))
                    {
                        ineffectiveProduct = ineffectiveProduct + ", ";
                    }
                    ineffectiveProduct = ineffectiveProduct + product.Name.Current;
                }
                return ineffectiveProduct;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientFormattedListOfProductsOrClassesToAvoid)]
        public string FormattedListOfProductsOrClassesToAvoid
        {
            get
            {
                // This list is formatted by the shared helper and is not one of the sections
                // BuildClinicalProblems adds.
                return GetFormattedListOfClinicalProblems(this.ProductsOrClassesToAvoid, this.GetLocalizedValue(PrintingTemplateTag.PatientNoKnownProductsOrClassesToAvoidText));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientListOfProductsOrClassesToAvoid)]
        public string ListOfProductsOrClassesToAvoid
        {
            get
            {
                // A null or empty list prints the localized no-known text; otherwise names are
                // joined by ", ".
                if (ProductsOrClassesToAvoid == null || ProductsOrClassesToAvoid.Count == 0)
                {
                    return this.GetLocalizedValue(PrintingTemplateTag.PatientNoKnownProductsOrClassesToAvoidText);
                }
                string productOrClass = string.Empty;
                foreach (IngredientDataContract product in ProductsOrClassesToAvoid)
                {
                    if (!string.IsNullOrEmpty(productOrClass))
                    {
                        productOrClass = productOrClass + ", ";
                    }
                    productOrClass = productOrClass + product.Name.Current;
                }
                return productOrClass;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientFormattedListOfAdverseReactions)]
        public string FormattedListOfAdverseReactions
        {
            get
            {
                // Adverse reactions use the shared formatted helper, with
                // no-known-adverse-reaction as the empty text.
                return GetFormattedListOfClinicalProblems(this.AdverseReactions, this.GetLocalizedValue(PrintingTemplateTag.PatientNoKnownAdverseReactionText));
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientListOfAdverseReactions)]
        public string ListOfAdverseReactions
        {
            get
            {
                // A null or empty list prints the no-known-adverse-reaction text; otherwise names
                // are joined by ", " in list order.
                if (AdverseReactions == null || AdverseReactions.Count == 0)
                {
                    return this.GetLocalizedValue(PrintingTemplateTag.PatientNoKnownAdverseReactionText);
                }
                string adverseReaction = string.Empty;
                foreach (IngredientDataContract reaction in AdverseReactions)
                {
                    if (!string.IsNullOrEmpty(adverseReaction))
                    {
                        adverseReaction = adverseReaction + ", ";
                    }
                    adverseReaction = adverseReaction + reaction.Name.Current;
                }
                return adverseReaction;
            }
        }
        
        [PrintingMetaData(PrintingMetaDataItem.ProviderName)]
        public string ElectronicMarProviderName
        {
            get
            {
                // Text is produced only when the patient is flagged for this one dispenser
                // personalization; every other patient gets string.Empty.
                if (this.PatientDataContract.IsElectronicDispenser(PatientPersonalizationType.ProviderDomedicXPillPro))
                {
                    return Infrastructure.DataContract.Helper.EnumHelper.GetLocalizedText(ElectronicMarProvider.DoMedicX,
                        CultureInfo);
                }
                return string.Empty;
            }
            
        }

        [PrintingMetaData(PrintingMetaDataItem.FormattedPatientFullName)]
        public string FormattedPatientFullName
        {
            get
            {
                // The name layout comes from FullName, using the FullNameFormat and
                // MiddleSecondNameFormat set by the caller; both false flags are passed unchanged.
                return PatientDataContract.FullName(FullNameFormat, false, false, MiddleSecondNameFormat, PatientDataContract.MiddleName);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.SnapCap)]
        public string SnapCap
        {
            get
            {
                // Prints the localized snap cap text when any dispensing option's ItemCode id
                // equals the constant snap cap id; a null collection or no match gives
                // string.Empty.
                return PatientDataContract.PharmacyDispensingOptionCollection != null && PatientDataContract.PharmacyDispensingOptionCollection.Any(d => d.ItemCode.UniqueId == ConstantUniqueIds.SnapCapUniqueId) 
                    ?
                        this.GetLocalizedValue(PrintingTemplateTag.PatientSnapCapText) : String.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.SnapCapVisibility)]
        public string SnapCapVisibility
        {
            
            get 
            {
                // The template hides the snap cap row when SnapCap is blank; this calls SnapCap
                // again, so the option scan runs once for each getter.
                if (string.IsNullOrWhiteSpace(SnapCap))
                {
                    return PrintableDataContract.Collapsed;
                }
                return PrintableDataContract.Visible; 
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientSupportProgramNumber)]
        public string PatientSupportProgramNumber
        {
            get
            {
                
                // Passed through unchanged; the visibility property below decides whether the
                // template shows it.
                return PatientDataContract.PatientSupportProgramNumber;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PatientSupportProgramNumberVisibility)]
        public string PatientSupportProgramNumberVisibility
        {
            get
            {
                // A null, empty or whitespace number hides the row.
                if (string.IsNullOrWhiteSpace(PatientSupportProgramNumber))
                {
                    return PrintableDataContract.Collapsed;
                }

                return PrintableDataContract.Visible;
            }
        }


        [PrintingMetaData(PrintingMetaDataItem.QrCode)]
        public string QrCode
        {
            get
            {
                // The digit 3 and a colon go in front of the 32-digit patient id, for example "3:"
                // followed by the id in "N" format.
                return 3 +":"+ this.PatientUniqueId;
            }
        }

        /// <summary>
        /// A free-text note set by the caller and exposed to templates under its own metadata tag.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintingMetaData)]
        public string Note { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.NoteLinesVisibility)]
        public string NoteLinesVisibility
        {
            get
            {
                // This is the reverse of the other visibility properties: the note lines are
                // hidden when the note has text and shown when it is blank.
                if (!string.IsNullOrWhiteSpace(this.Note))
                {
                    return PrintableDataContract.Collapsed;
                }

                return PrintableDataContract.Visible;
            }
        }
        #endregion
    }
}
