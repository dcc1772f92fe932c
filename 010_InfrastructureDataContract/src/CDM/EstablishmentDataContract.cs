/*
 * Defines the serializable establishment record, made of name, address and contact fields with
 * validation, import and printing metadata, links to its type, third party and chain, and an
 * active flag. Three read-only properties build comma-joined address strings from Address, City,
 * the localized Province and PostalCode, and they skip empty or unset parts. Those properties
 * carry no DataMember, so DataContract serialization leaves them out, and they are recomputed on
 * each read. Clone copies the establishment's own fields, clones each linked contract and then
 * hands the copy to the inherited Clone overload. A static helper turns a property lambda into
 * that property's name.
 */
using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Helper = Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.CDM;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Linq;
using System.Collections.Generic;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class EstablishmentDataContract: CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Required rejects null and, by default, empty or whitespace-only names, and StringLength
        /// caps the name at 60 characters; both error texts come from EstablishmentDataContractRes.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(EstablishmentDataContractRes),
                    ErrorMessageResourceName = "EstablishmentNameRequired")]
        [StringLength(60, ErrorMessageResourceType = typeof(EstablishmentDataContractRes), ErrorMessageResourceName = "Name_MaximumLength")]
        [Display(ResourceType = typeof(EstablishmentDataContractRes), Name="Name")]
        [PrintingMetaData(PrintingMetaDataItem.EstablishmentName)]
        public string Name { get; set; }
        

        [DataMember]
        public EstablishmentTypeDataContract EstablishmentType { get; set; }

        [DataMember]
        public EstablishmentThirdPartyDataContract EstablishmentThirdParty { get; set; }

        [DataMember]
        public ChainDataContract Chain { get; set; }

        [DataMember]
        [StandardImportField]
        [StringLength(250, ErrorMessageResourceType = typeof(EstablishmentDataContractRes), ErrorMessageResourceName = "Address_MaximumLength")]
        [Display(ResourceType = typeof(EstablishmentDataContractRes), Name = "Address")]
        [PrintingMetaData(PrintingMetaDataItem.EstablishmentAddress)]
        public string Address { get; set; }
        /// <summary>
        /// Joins Address, City and the localized province name, leaving out the postal code; with
        /// Address "A", City "B" and no Province the result is "A, B".
        /// </summary>
        public string DisplayEstablishmentAddress
        {
            get
            {
                var addressParts = new List<string>();

                if (!string.IsNullOrEmpty(Address))
                    addressParts.Add(Address);
                if (!string.IsNullOrEmpty(City))
                    addressParts.Add(City);
                if (Province.HasValue)
                    addressParts.Add(Helper.EnumHelper.GetLocalizedText(Province.Value));

                // Aggregate throws on an empty sequence, so the Any check returns an empty string
                // when every part is missing; with a single part, Aggregate returns that part with
                // no separator.
                return !addressParts.Any() 
                    ? string.Empty : addressParts.Aggregate((current, next) => current + ", " + next);
            }
        }

        /// <summary>
        /// Same join as DisplayEstablishmentAddress with PostalCode appended as a fourth part, for
        /// example "A, B, &lt;province&gt;, C" when all four are set.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.EstablishmentFullAddress)]
        public string FullAddress
        {
            get
            {
                var addressParts = new List<string>();
                if (!string.IsNullOrEmpty(Address))
                    addressParts.Add(Address);
                if (!string.IsNullOrEmpty(City))
                    addressParts.Add(City);
                if (Province.HasValue)
                    addressParts.Add(Helper.EnumHelper.GetLocalizedText(Province.Value));
                if (!string.IsNullOrEmpty(PostalCode))
                    addressParts.Add(PostalCode);
                return !addressParts.Any()
                    ? string.Empty : addressParts.Aggregate((current, next) => current + ", " + next);
            }
        }

        /// <summary>
        /// Second address line for printing: City, localized Province and PostalCode, without the
        /// street Address.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.EstablishmentAddressLine2)]
        public string AddressLine2
        {
            get
            {
                var addressParts = new List<string>();
                if (!string.IsNullOrEmpty(City))
                    addressParts.Add(City);
                if (Province.HasValue)
                    addressParts.Add(Helper.EnumHelper.GetLocalizedText(Province.Value));
                if (!string.IsNullOrEmpty(PostalCode))
                    addressParts.Add(PostalCode);
                return !addressParts.Any()
                    ? string.Empty : addressParts.Aggregate((current, next) => current + ", " + next);
            }
        }
        
        [DataMember]
        [StandardImportField]       
        [StringLength(40, ErrorMessageResourceType = typeof(EstablishmentDataContractRes), ErrorMessageResourceName = "City_MaximumLength")]
        [Display(ResourceType = typeof(EstablishmentDataContractRes), Name = "City")]
        [PrintingMetaData(PrintingMetaDataItem.EstablishmentCity)]
        public string City { get; set; }
        

        /// <summary>
        /// The Standard value named in StandardImportField is where the import reads this field
        /// from; EnumValueExists checks that any value set is a defined EnumCanadaProvince member,
        /// and null means no province.
        /// </summary>
        [DataMember]
        [StandardImportField(AttributeNameForValue = new[] { "Standard" })]
        [Display(ResourceType = typeof(EstablishmentDataContractRes), Name = "Province")]
        [PrintingMetaData(PrintingMetaDataItem.EstablishmentProvinceCode, typeof(ProvinceFormatter))]
        [EnumValueExists]
        public DataContract.Enum.EnumCanadaProvince? Province { get; set; }
        

        /// <summary>
        /// Accepts six characters as letter-digit-letter, an optional hyphen or space, then
        /// digit-letter-digit, in either case. Only the first letter is limited to the listed set,
        /// so "A1B 2C3" and "a1b-2c3" pass while "D1B 2C3" fails. RegularExpressionAttribute treats
        /// null or empty as valid, so the field stays optional.
        /// </summary>
        [DataMember]
        [StandardImportField(Aliases = new[]{"Postalcode"})]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[ABCEGHJKLMNPRSTVXYabceghjklmnprstvxy]{1}\\d{1}[A-Za-z]{1}[- ]?\\d{1}[a-zA-Z]{1}\\d{1}$",
            ErrorMessageResourceType = typeof(EstablishmentDataContractRes), ErrorMessageResourceName = "PostalCode_Invalid")]
        [Display(ResourceType = typeof(EstablishmentDataContractRes), Name = "PostalCode")]
        [PrintingMetaData(PrintingMetaDataItem.EstablishmentPostalCode)]
        public string PostalCode { get; set; }
        

        /// <summary>
        /// Requires exactly ten digits grouped 3-3-4, with optional parentheses around the first
        /// group and an optional hyphen, dot or space between groups; "(123) 456-7890",
        /// "123.456.7890" and "1234567890" all match. Null or empty passes.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [RegularExpression("^\\(?([0-9]{3})\\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$", ErrorMessageResourceType = typeof(EstablishmentDataContractRes), ErrorMessageResourceName = "PhoneNotValid")]
        [Display(ResourceType = typeof(EstablishmentDataContractRes), Name = "Phone")]
        [PrintingMetaData(PrintingMetaDataItem.EstablishmentPhone, typeof(PhoneNumberFormatter))]
        public string PhoneNumber { get; set; }
        

        /// <summary>
        /// Same ten-digit pattern as PhoneNumber, reported with the FaxNotValid message.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [System.ComponentModel.DataAnnotations.RegularExpression("^\\(?([0-9]{3})\\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$", ErrorMessageResourceType = typeof(EstablishmentDataContractRes), ErrorMessageResourceName = "FaxNotValid")]
        [Display(ResourceType = typeof(EstablishmentDataContractRes), Name = "Fax")]
        [PrintingMetaData(PrintingMetaDataItem.EstablishmentFax, typeof(PhoneNumberFormatter))]
        public string FaxNumber { get; set; }
        

        /// <summary>
        /// IsRequired makes DataContractSerializer throw on deserialization when the Active element
        /// is absent, rather than silently defaulting to false.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StandardImportField]
        [Display(ResourceType = typeof (EstablishmentDataContractRes), Name = "Active")]
        public bool Active { get; set; }


               
        [DataMember]
        [StandardImportField]
        [StringLength(50, ErrorMessageResourceType = typeof(EstablishmentDataContractRes), ErrorMessageResourceName = "BusinessName_MaximumLength")]
        [Display(ResourceType = typeof(EstablishmentDataContractRes), Name = "BusinessName")]
        [PrintingMetaData(PrintingMetaDataItem.EstablishmentBusinessName)]
        public string BusinessName { get; set; }


        public object Clone()
        {
            // Id and UniqueId are not assigned here, so whatever the copy receives for base
            // members comes from the inherited Clone call below; Chain, EstablishmentType and
            // EstablishmentThirdParty are each cloned when present and stay null otherwise.
            var dataContract = new EstablishmentDataContract()
            {
                
                Name = Name,
                Address = Address,
                City = City,
                Province = Province,
                PostalCode = PostalCode,
                PhoneNumber = PhoneNumber,
                Active = Active,
                FaxNumber = FaxNumber,
                Chain = Chain == null ? null: (ChainDataContract)Chain.Clone(),               
                EstablishmentType = EstablishmentType == null ? null : (EstablishmentTypeDataContract)EstablishmentType.Clone(),
                EstablishmentThirdParty = EstablishmentThirdParty == null ? null : (EstablishmentThirdPartyDataContract)EstablishmentThirdParty.Clone(),
                BusinessName = BusinessName
            };
            // Runs after the initializer, so anything the inherited overload writes to the copy's
            // members takes the place of the values set above.
            Clone(dataContract);
            return dataContract;
        }

        /// <summary>
        /// Returns "Name" for x =&gt; x.Name (for bindings by name); null when the body is not a
        /// property of the source type.
        /// </summary>
        public static string GetPropertyName<TSource, TProperty>(System.Linq.Expressions.Expression<Func<TSource, TProperty>> propertyLambda)
        {
            // Only a plain member access gives a MemberExpression body. A lambda like x =>
            // x.Active typed as Func<T, object> has a Convert body instead, and a field access
            // yields a FieldInfo, so both of those return null.
            var member = propertyLambda.Body as System.Linq.Expressions.MemberExpression;
            var property = member == null ? null : member.Member as System.Reflection.PropertyInfo;
            if (property == null)
            {
                return null;
            }

            var type = typeof(TSource);
            // ReflectedType is the type through which the compiler bound the property. For x =>
            // x.Name with TSource EstablishmentDataContract the names match and "Name" is
            // returned, while a lambda reading a property of an unrelated captured object returns
            // null.
            return type == property.ReflectedType || type.IsSubclassOf(property.ReflectedType) ? property.Name : null;
        }
    }
}
