/*
 * Describes a long-term care facility and its contact details. DataAnnotations attributes
 * constrain the fields, taking their messages and display names from LongTermCareDataContractRes.
 * The attributes take effect only where a DataAnnotations validator runs over the object. Clone
 * builds a new instance from every field declared here, plus Id and UniqueId.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Ressource.Group;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class LongTermCareDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// Name is limited to 60 characters. StringLengthAttribute accepts null, so the name may
        /// also be absent.
        /// </summary>
        [DataMember]
        [StringLength(60, ErrorMessageResourceType = typeof(LongTermCareDataContractRes), ErrorMessageResourceName = "Name_MaximumLength")]
        [Display(ResourceType = typeof(LongTermCareDataContractRes), Name = "Name")]       
        public string Name { get; set; }

        [DataMember]
        [StringLength(40, ErrorMessageResourceType = typeof(LongTermCareDataContractRes), ErrorMessageResourceName = "Address_MaximumLength")]
        [Display(ResourceType = typeof(LongTermCareDataContractRes), Name = "Address")]
        public string Address { get; set; }

        [DataMember]
        [StringLength(40, ErrorMessageResourceType = typeof(LongTermCareDataContractRes), ErrorMessageResourceName = "City_MaximumLength")]
        [Display(ResourceType = typeof(LongTermCareDataContractRes), Name = "City")]
        public string City { get; set; }

        /// <summary>
        /// Nullable, so a facility can have no province. No attribute checks the province against
        /// the postal code.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(LongTermCareDataContractRes), Name = "Province")]
        public Nullable<Infrastructure.DataContract.Enum.EnumCanadaProvince> Province { get; set; }

        /// <summary>
        /// The pattern requires letter, digit, letter, an optional hyphen or space, then digit,
        /// letter, digit, with the first letter taken from the listed set. A1B 2C3 and a1b-2c3
        /// match, while D1B 2C3 fails because D is not in the set. RegularExpressionAttribute
        /// treats null and empty values as valid.
        /// </summary>
        [DataMember]
        [RegularExpression(@"^[ABCEGHJKLMNPRSTVXYabceghjklmnprstvxy]{1}\d{1}[A-Za-z]{1}[- ]?\d{1}[a-zA-Z]{1}\d{1}$", ErrorMessageResourceType = typeof(LongTermCareDataContractRes), ErrorMessageResourceName = "PostalCode_Invalid")]
        [Display(ResourceType = typeof(LongTermCareDataContractRes), Name = "PostalCode")]
        public string PostalCode { get; set; }
        /// <summary>
        /// Accepts ten digits grouped three, three and four, with optional brackets around the
        /// first group and an optional hyphen, dot or space after each group. For example, (514)
        /// 555-1234, 514.555.1234 and 5145551234 all match, while a leading +1 does not.
        /// </summary>
        [DataMember]
        [RegularExpression(@"^\(?([0-9]{3})\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$", ErrorMessageResourceType = typeof(LongTermCareDataContractRes), ErrorMessageResourceName = "PhoneNotValid")]
        [Display(ResourceType = typeof(LongTermCareDataContractRes), Name = "Phone")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Same pattern as PhoneNumber, reported with its own error message.
        /// </summary>
        [DataMember]
        [RegularExpression(@"^\(?([0-9]{3})\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$", ErrorMessageResourceType = typeof(LongTermCareDataContractRes), ErrorMessageResourceName = "FaxNotValid")]
        [Display(ResourceType = typeof(LongTermCareDataContractRes), Name = "Fax")]
        public string FaxNumber { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(LongTermCareDataContractRes), Name = "ContactName")]
        [StringLength(60, ErrorMessageResourceType = typeof(LongTermCareDataContractRes), ErrorMessageResourceName = "ContactName_MaximumLength")]
        public string ContactName { get; set; }

        [DataMember]
        [StringLength(100, ErrorMessageResourceType = typeof(LongTermCareDataContractRes), ErrorMessageResourceName = "Email_MaximumLength")]
        [RegularExpression(@"^[a-zA-Z]+(([\'\,\.\- ][a-zA-Z ])?[a-zA-Z]*)*\s+<(\w[-._\w]*\w@\w[-._\w]*\w\.\w{2,})>$|^(\w[-._\w]*\w@\w[-._\w]*\w\.\w{2,})$",
                            ErrorMessageResourceType = typeof(LongTermCareDataContractRes),
                            ErrorMessageResourceName = "EmailNotValid")]
        [Display(ResourceType = typeof(LongTermCareDataContractRes), Name = "ContactEmail")]
        public string ContactEmail { get; set; }

        [DataMember]
        [RegularExpression(@"^\(?([0-9]{3})\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$", ErrorMessageResourceType = typeof(LongTermCareDataContractRes), ErrorMessageResourceName = "ContactPhoneNotValid")]
        [Display(ResourceType = typeof(LongTermCareDataContractRes), Name = "ContactPhone")]
        public string ContactPhoneNumber { get; set; }

         /// <summary>
         /// Copies Id, UniqueId and all ten declared members. The strings and the nullable enum
         /// cannot be changed through one instance in a way that shows in the other.
         /// </summary>
         public object Clone()
        {
            LongTermCareDataContract result = new LongTermCareDataContract()
            {
                Id = Id,
                UniqueId = UniqueId,
                Name = Name,
                Address = Address,
                City = City,
                Province = Province,
                PostalCode = PostalCode,
                PhoneNumber = PhoneNumber,
                FaxNumber = FaxNumber,
                ContactName = ContactName,
                ContactEmail = ContactEmail,
                ContactPhoneNumber = ContactPhoneNumber
            };


            return result;
        }
    }
}
