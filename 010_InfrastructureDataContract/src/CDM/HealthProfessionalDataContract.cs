using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Data contract for a health professional. The KnownType and XmlInclude entries let a
    /// SearchResultHealthProfessionalDataContract travel where this type is declared, for both
    /// DataContract and XML serialization; a new subtype needs the same pair or it fails to
    /// deserialize.
    /// </summary>
    [DataContract, UssIncluded(Name="HealthProfessional")]
    [KnownType(typeof(SearchResultHealthProfessionalDataContract))]
    [XmlInclude(typeof(SearchResultHealthProfessionalDataContract))]
    public class HealthProfessionalDataContract : CdmDataContractBase, ICloneable, IPersonWithProfessionalLicenseDataContract, IPersonDataContract
    {
        /// <summary>
        /// Gets or sets the initials of the Health Professional.
        /// </summary>
        /// <value>
        /// The initials.
        /// </value>
        [DataMember, Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "Initials"), StringLength(5, ErrorMessageResourceType = typeof(HealthProfessionalDataContractRes), ErrorMessageResourceName = "InitialsTooLong")]
        [StandardImportField]
        public string Initials { get; set; }

        /// <summary>
        /// Gets or sets the first name of the Health Professional.
        /// </summary>
        /// <value>
        /// The first name.
        /// </value>
        [DataMember, Required(ErrorMessageResourceType = typeof(HealthProfessionalDataContractRes), ErrorMessageResourceName = "FirstNameRequired"),
        Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "FirstName"),
        StringLength(50, ErrorMessageResourceType = typeof(HealthProfessionalDataContractRes), ErrorMessageResourceName = "FirstNameTooLong")]
        [PrintingMetaData(PrintingMetaDataItem.HealthProfessionalFirstName)]
        [UssIncluded(Name="FirstName")]
        [StandardImportField]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets the alternate first name.
        /// </summary>
        /// <value>Not in use.</value>
        public string AlternateFirstName
        {
            // Present only to satisfy IPersonDataContract. It is not a DataMember, so it is never
            // sent, and it always reads as empty.
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets or sets the last name of the Health Professional.
        /// </summary>
        /// <value>
        /// The last name.
        /// </value>
        [DataMember, Required(ErrorMessageResourceType = typeof(HealthProfessionalDataContractRes), ErrorMessageResourceName = "LastNameRequired"),
        Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "LastName"),
        StringLength(50, ErrorMessageResourceType = typeof(HealthProfessionalDataContractRes), ErrorMessageResourceName = "LastNameTooLong")]
        [PrintingMetaData(PrintingMetaDataItem.HealthProfessionalLastName)]
        [UssIncluded(Name="LastName")]
        [StandardImportField]
        public string LastName { get; set; }

        /// <summary>
        /// Gets the alternate last name.
        /// </summary>
        /// <value>Not in use.</value>
        public string AlternateLastName
        {
            // Same as AlternateFirstName: an interface member that always returns an empty string
            // and is not serialized.
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets or sets the gender of the Health Professional.
        /// </summary>
        /// <value>
        /// The gender.
        /// </value>
        [DataMember]
        [StandardImportField]
        [EnumValueExists]
        [Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "Gender")]
        public PersonGender Gender { get; set; }

        /// <summary>
        /// Gets or sets the preferred language communication based on user interface culture language.
        /// </summary>
        /// <value>
        /// The communication language.
        /// </value>
        [DataMember]
        [StandardImportField]
        [EnumValueExists]
        [Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "Language")]
        public EnumLanguage Language { get; set; }

        /// <summary>
        /// Gets or sets the type of the professional.
        /// </summary>
        /// <value>
        /// The type of the professional.
        /// </value>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(HealthProfessionalDataContractRes), ErrorMessageResourceName = "ProfessionalTypeRequired"),
        Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "ProfessionalType")]
        [UssIncluded(Name="ProfessionalType")]
        public ProfessionalTypeDataContract ProfessionalType { get; set; }

        /// <summary>
        /// Gets or sets the professional license.
        /// </summary>
        /// <value>
        /// The professional license.
        /// </value>
        [DataMember, Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "ProfessionalLicense")]
        [PrintingMetaData(PrintingMetaDataItem.HealthProfessionalLicense)]
        [UssIncluded(Name="ProfessionalLicense")]
        public string ProfessionalLicense { get; set; }

        /// <summary>
        /// License used for claims, held apart from ProfessionalLicense. It carries no length or
        /// format check, and Clone copies it.
        /// </summary>
        [DataMember, Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "ClaimLicense")]
        public string ClaimLicense { get; set; }

        /// <summary>
        /// Gets or sets the health professional configuration for the Clinic.
        /// </summary>
        /// <value>
        /// The health professional configuration.
        /// </value>
        [DataMember]
        public HealthProfessionalConfigurationDataContract HealthProfessionalConfiguration { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="HealthProfessionalDataContract" /> is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if active; otherwise, <c>false</c>.
        /// </value>
        [DataMember(IsRequired = true), Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "Active")]
        [StandardImportField]
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>
        /// The address.
        /// </value>
        [DataMember, StringLength(250, ErrorMessageResourceType = typeof(HealthProfessionalDataContractRes), ErrorMessageResourceName = "Address_MaximumLength"),
        Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "Address")]
        [PrintingMetaData(PrintingMetaDataItem.HealthProfessionalAddress)]
        [StandardImportField]
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        /// <value>
        /// The city.
        /// </value>
        [DataMember, StringLength(40, ErrorMessageResourceType = typeof(HealthProfessionalDataContractRes), ErrorMessageResourceName = "City_MaximumLength"), 
        Display(ResourceType=typeof(HealthProfessionalDataContractRes), Name="City")]
        [PrintingMetaData(PrintingMetaDataItem.HealthProfessionalCity)]
        [StandardImportField]
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the province.
        /// </summary>
        /// <value>
        /// The province.
        /// </value>
        [DataMember, Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "Province")]
        [EnumValueExists]
        [PrintingMetaData(PrintingMetaDataItem.HealthProfessionalProvinceCode, typeof(ProvinceFormatter))]
        [StandardImportField]
        public EnumCanadaProvince? Province { get; set; }

        /// <summary>
        /// Gets or sets the postal code.
        /// </summary>
        /// <value>
        /// The postal code.
        /// </value>
        [DataMember, Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "PostalCode")]
        [RegularExpression(@"^[ABCEGHJKLMNPRSTVXYabceghjklmnprstvxy]{1}\d{1}[A-Za-z]{1}[- ]?\d{1}[a-zA-Z]{1}\d{1}$", 
        ErrorMessageResourceType = typeof(HealthProfessionalDataContractRes), ErrorMessageResourceName = "PostalCode_Invalid")]
        [PrintingMetaData(PrintingMetaDataItem.HealthProfessionalPostalCode)]
        [StandardImportField]
        public string PostalCode { get; set; }

        /// <summary>
        /// Gets or sets the phone number.
        /// </summary>
        /// <value>
        /// The phone number.
        /// </value>
        [DataMember, Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "Phone"), 
        RegularExpression(@"^\(?([0-9]{3})\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$", ErrorMessageResourceType=typeof(HealthProfessionalDataContractRes), ErrorMessageResourceName = "PhoneNotValid")]
        [PrintingMetaData(PrintingMetaDataItem.HealthProfessionalPhone, typeof(PhoneNumberFormatter))]
        [StandardImportField]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets the fax number.
        /// </summary>
        /// <value>
        /// The fax number.
        /// </value>
        [DataMember, Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "Fax"), 
        RegularExpression(@"^\(?([0-9]{3})\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$", ErrorMessageResourceType = typeof(HealthProfessionalDataContractRes), ErrorMessageResourceName = "FaxNotValid")]
        [PrintingMetaData(PrintingMetaDataItem.HealthProfessionalFax, typeof(PhoneNumberFormatter))]
        [StandardImportField]
        public string FaxNumber { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        [DataMember, StringLength(5, ErrorMessageResourceType = typeof(HealthProfessionalDataContractRes), ErrorMessageResourceName = "Title_MaximumLength"),
        Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "Title")]
        [PrintingMetaData(PrintingMetaDataItem.HealthProfessionalTitle)]
        [StandardImportField]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        /// <value>
        /// The email address.
        /// </value>
        [DataMember, 
        StringLength(100, ErrorMessageResourceType = typeof(HealthProfessionalDataContractRes), ErrorMessageResourceName = "Email_MaximumLength"),
        RegularExpression(@"^[a-zA-Z]+(([\'\,\.\- ][a-zA-Z ])?[a-zA-Z]*)*\s+<(\w[-._\w]*\w@\w[-._\w]*\w\.\w{2,})>$|^(\w[-._\w]*\w@\w[-._\w]*\w\.\w{2,})$",
        ErrorMessageResourceType = typeof(HealthProfessionalDataContractRes), ErrorMessageResourceName = "EmailNotValid"),
        Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "Email")]
        [StandardImportField]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the login suffix that gets appended to the Health Professional login name for uniqueness
        /// </summary>
        /// <value>
        /// The login suffix.
        /// </value>
        [DataMember]
        public string LoginSuffix { get; set; }

        /// <summary>
        /// Gets the display professional address.
        /// </summary>
        /// <value>
        /// The display professional address.
        /// </value>
        public string DisplayProfessionalAddress
        {
            // Joins address, city and localized province with ", ", skipping any part that is null
            // or empty. Example: Address "12 Main St", no City, Province set gives "12 Main St,
            // <province text>".
            get
            {
                // The parts are collected first so that separators appear only between values that
                // are present, never leading or trailing.
                var itemsToAdd = new List<string>();
                if (!string.IsNullOrEmpty(this.Address))
                    itemsToAdd.Add(this.Address);
                if (!string.IsNullOrEmpty(this.City))
                    itemsToAdd.Add(this.City);
                // Province is nullable. Only a set value is localized; GetLocalizedText is not
                // called on null.
                if (this.Province != null)
                    itemsToAdd.Add(EnumHelper.GetLocalizedText(this.Province.Value));

                // Aggregate with no seed throws on an empty sequence, so the empty case must
                // return before it.
                if (!itemsToAdd.Any())
                    return string.Empty;

                return itemsToAdd.Aggregate((current, next) => current + ", " + next);
            }
        }

        /// <summary>
        /// Gets or sets the health professional third party.
        /// </summary>
        /// <value>
        /// The health professional third party.
        /// </value>
        [DataMember]
        public HealthProfessionalThirdPartyDataContract HealthProfessionalThirdParty { get; set; }

        /// <summary>
        /// Gets or sets the health professional personalized.
        /// </summary>
        /// <value>
        /// The health professional personalized.
        /// </value>
        [DataMember]
        public HealthProfessionalPersonalizedDataContract HealthProfessionalPersonalized { get; set; }

        /// <summary>
        /// Gets or sets the specialties.
        /// </summary>
        /// <value>
        /// The specialties.
        /// </value>
        [DataMember]
        public List<Specialty> Specialties { get; set; }

        /// <summary>
        /// Gets the full name with license as "First Last, License".
        /// </summary>
        /// <value>
        /// The full name with license.
        /// </value>
        public string FullNameWithLicense
        {
            // Delegates to the shared extension so every
            // IPersonWithProfessionalLicenseDataContract formats this name the same way.
            get { return IPersonWithProfessionalLicenseDataContractExtensions.FullNameWithLicense(this); }
        }

        /// <summary>
        /// Clones the specified copy.
        /// </summary>
        /// <param name="copy">The copy.</param>
        public void Clone(HealthProfessionalDataContract copy)
        {
            // Specialties is assigned by reference, so the copy and the source share one list and
            // adding to either changes both. HealthProfessionalConfiguration is shared the same way.
            copy.Specialties = this.Specialties;
            copy.HealthProfessionalConfiguration = this.HealthProfessionalConfiguration;
            copy.Initials = this.Initials;
            copy.FirstName = this.FirstName;
            copy.LastName = this.LastName;
            copy.Gender = this.Gender;
            copy.Language = this.Language;
            // These nested contracts are deep-cloned when non-null, so editing them on the copy
            // leaves the source untouched.
            copy.ProfessionalType = (this.ProfessionalType != null) ? this.ProfessionalType.Clone() as ProfessionalTypeDataContract : null;
            copy.HealthProfessionalThirdParty = (this.HealthProfessionalThirdParty != null) ? this.HealthProfessionalThirdParty.Clone() as HealthProfessionalThirdPartyDataContract : null;
            copy.ProfessionalLicense = this.ProfessionalLicense;
            copy.Active = this.Active;
            copy.Address = this.Address;
            copy.City = this.City;
            copy.Province = this.Province;
            copy.PostalCode = this.PostalCode;
            copy.PhoneNumber = this.PhoneNumber;
            copy.FaxNumber = this.FaxNumber;
            copy.Title = this.Title;
            copy.EmailAddress = this.EmailAddress;
            copy.LoginSuffix = this.LoginSuffix;
            copy.ClaimLicense = this.ClaimLicense;
            copy.HealthProfessionalPersonalized = (this.HealthProfessionalPersonalized != null) ? this.HealthProfessionalPersonalized.Clone() as HealthProfessionalPersonalizedDataContract : null;
            // The base class copies its own members last. A field added here must also be added
            // above or the clone will drop it.
            base.Clone(copy);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // Builds an empty instance and fills it through the typed Clone overload, so both
            // paths copy the same fields.
            var result = new HealthProfessionalDataContract();
            this.Clone(result);
            return result;
        }
    }
}
