/*
 * Holds the input for changing a tenant's pharmacy ownership: tenant identifiers, pharmacy name,
 * accreditation and index, Ramq number and password, an expiration date and an optional
 * establishment. Data-annotation attributes supply the display labels and validation rules, with
 * labels and messages looked up in resource classes, so callers running DataAnnotations validation
 * get localized errors.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.CDM
{
    public class ChangeOwnershipDataContract
    {
        [DataMember]
        public Guid TenantUniqueId { get; set; }
        [DataMember]
        public Guid? TenantThirdPartyConfigurationUniqueId { get; set; }
        [Display(ResourceType = typeof(ChangeOwnershipDataContractRes), Name = "TenantId")]
        [DataMember]
        public long TenantId { get; set; }

        /// <summary>
        /// Required rejects null, empty and whitespace-only names by default, and StringLength caps
        /// the name at 60 characters.
        /// </summary>
        [Display(ResourceType = typeof(ChangeOwnershipDataContractRes), Name = "PharmacyName")]
        [Required(ErrorMessageResourceType = typeof(ChangeOwnershipDataContractRes), ErrorMessageResourceName = "PharmacyNameRequired")]
        [StringLength(60, ErrorMessageResourceType = typeof(ChangeOwnershipDataContractRes), ErrorMessageResourceName = "PharmacyName_Length")]
        [DataMember]
        public string PharmacyName { get; set; }
        
        [Display(ResourceType = typeof(ChangeOwnershipDataContractRes), Name = "PharmacyAccreditation")]
        [DataMember]
        public string PharmacyAccreditation { get; set; }
        
        /// <summary>
        /// Must be present, at most 8 characters and made only of ASCII letters and digits: "AB12"
        /// passes, while "AB-12" fails the pattern.
        /// </summary>
        [Display(ResourceType = typeof(ChangeOwnershipDataContractRes), Name = "PharmacyIndex")]
        [Required(ErrorMessageResourceType = typeof(ChangeOwnershipDataContractRes), ErrorMessageResourceName = "PharmacyIndexRequired")]
        [RegularExpression(@"^([A-Za-z]|[0-9])+$", ErrorMessageResourceType = typeof(ChangeOwnershipDataContractRes), ErrorMessageResourceName = "PharmacyIndexNotValid")]
        [StringLength(8, ErrorMessageResourceType = typeof(ChangeOwnershipDataContractRes), ErrorMessageResourceName = "PharmacyIndex_Length")]
        [DataMember]
        public string PharmacyIndex { get; set; }
        
        /// <summary>
        /// Only exactly six digits match, such as "123456"; a null or empty value is not checked by
        /// the pattern, and the error message comes from TenantDataContractRes.
        /// </summary>
        [Display(ResourceType = typeof(ChangeOwnershipDataContractRes), Name = "RamqNo")]
        [DisplayFormat(DataFormatString = "#0")]
        [RegularExpression(@"^\d{6}$", ErrorMessageResourceType = typeof(TenantDataContractRes), ErrorMessageResourceName = "RamqNoNotValid")]
        [DataMember]
        public string RamqNo { get; set; }
        
        /// <summary>
        /// Marks the field for masked password input; it adds no validation.
        /// </summary>
        [Display(ResourceType = typeof(ChangeOwnershipDataContractRes), Name = "RamqPassword")]
        [DataType(DataType.Password)]
        [DataMember]
        public string RamqPassword { get; set; }
        
        [Display(ResourceType = typeof(ChangeOwnershipDataContractRes), Name = "ExpirationDate")]
        [DataMember]
        public DateTime? ExpirationDate { get; set; }
        
        [DataMember]
        public Guid? EstablishmentUniqueId { get; set; }
    }
}
