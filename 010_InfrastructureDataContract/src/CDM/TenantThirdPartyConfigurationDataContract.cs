using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Data Contract relative to InsuranceConfiguration
    /// </summary>
    [DataContract]
    public class TenantThirdPartyConfigurationDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Gets or sets the insurance.
        /// </summary>
        /// <value>The insurance.</value>
        [DataMember]
        [Required]
        public ThirdPartyDataContract ThirdParty { get; set; }

        /// <summary>
        /// Gets or sets the tenant.
        /// </summary>
        /// <value>
        /// The tenant.
        /// </value>
        [DataMember]
        public TenantDataContract Tenant { get; set; }

        /// <summary>
        /// Gets or sets the Account name.
        /// </summary>
        /// <value>
        /// The Account name.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.AccountName))]
        [StringLength(250, MinimumLength = 1, ErrorMessageResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), ErrorMessageResourceName = nameof(TenantThirdPartyConfigurationDataContractRes.AccountName_Length))]
        public string AccountName { get; set; }

       

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        [DataMember]
        [XmlIgnore]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.Password))]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the password expiration date.
        /// </summary>
        /// <value>
        /// password expiration date.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.ExpirationDate))]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets the pharmacy license.
        /// </summary>
        /// <value>
        /// The Pharmacy license.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.PharmacyLicense))]
        [Required(ErrorMessageResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), ErrorMessageResourceName = nameof(TenantThirdPartyConfigurationDataContractRes.PharmacyLicenseRequired))]
        [StringLength(10, ErrorMessageResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), ErrorMessageResourceName = nameof(TenantThirdPartyConfigurationDataContractRes.PharmacyLicense_Length))]
        public string PharmacyLicense { get; set; }

        /// <summary>
        /// Gets or sets the time zone.
        /// </summary>
        /// <value>
        /// The time zone.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.EnumTimeZone))]
        [EnumValueExists]
        public EnumTimeZone? TimeZone { get; set; }

        /// <summary>
        /// Gets or sets the certificate.
        /// </summary>
        /// <value>
        /// The certificate.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.Certificate))]
        public string Certificate { get; set; }

        /// <summary>
        /// Gets or sets the password certificate.
        /// </summary>
        /// <value>
        /// The password certificate.
        /// </value>
        [DataMember]
        [XmlIgnore]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.PasswordCertificate))]
        [DataType(DataType.Password)]
        public string PasswordCertificate { get; set; }

        /// <summary>
        /// Gets or sets the OID courant.
        /// </summary>
        /// <value>
        /// The OID courant.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.CurrentOID))]
        public string CurrentOID { get; set; }

        /// <summary>
        /// Gets or sets the insurance messages to skip.
        /// </summary>
        /// <value>
        /// The insurance messages to skip.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.InsuranceMessagesToSkip))]
        public string InsuranceMessagesToSkip { get; set; }

        /// <summary>
        /// Gets or sets the additional fee.
        /// </summary>
        /// <value>
        /// The additional fee.
        /// </value>
        [DataMember]
        [StandardImportField]
        [RegularExpression(@"^\d{1,9}(?:[.,]\d{1,2})?$", ErrorMessageResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), ErrorMessageResourceName =nameof(TenantThirdPartyConfigurationDataContractRes.AdditionalFeeValueNotValid))]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.AdditionalFee))]
        [Range(0D, double.MaxValue, ErrorMessageResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), ErrorMessageResourceName =nameof(TenantThirdPartyConfigurationDataContractRes.MinAdditionalFeeOutOfRange))]
        [DisplayFormat(DataFormatString = "{0:F2}", ApplyFormatInEditMode = true)]
        public decimal AdditionalFee { get; set; }

        /// <summary>
        /// Gets or sets the (PRICING_POLICY_ID)
        /// </summary>
        /// <value>
        /// Pricing policy code.
        /// </value>
        [DataMember]
        [StandardImportField(Aliases = new[] { "PricingPolicy" }, AttributeNameForValue = new[] { "UniqueId" })]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.PricingPolicy))]
        public Guid? PricingPolicyUniqueId { get; set; } 

        /// <summary>
        /// Gets or sets the Pricing Policy Price Code.
        /// (PRICING_POLICY_UI)
        /// </summary>
        /// <value>
        /// Pricing policy code.
        /// </value>
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.PricingPolicy))]
        public string PricingPolicyPriceCode { get; set; }

        /// <summary>
        /// Gets or sets the (CLAIM_COMPLIANCE_PACK_FEE).
        /// </summary>
        /// <value>
        /// <b>true</b> if the submission of claims to a given thirdParty should 
        /// include the compliance package fee; otherwise, <b>false</b>.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.CompliancePackFee))]
        public bool? ClaimCompliancePackFee { get; set; }

        /// <summary>        
        /// Gets or sets the configuration.
        /// </summary>
        /// <value>
        /// The configuration.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.Configuration))]
        public string Configuration { get; set; }        

        /// <summary>
        /// Gets or sets a value indicating whether [OTCP is covered].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [OTCP is covered]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.OTCProductCovered))]
        public bool IsOTCProductCovered { get; set; }

        /// <summary>
        /// Gets or sets the old account name.
        /// </summary>
        /// <value>
        /// The old account name.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.OldAccountName))]
        public string OldAccountName { get; set; }

        /// <summary>
        /// Gets or sets the old password.
        /// </summary>
        /// <value>
        /// The old password.
        /// </value>
        [DataMember]
        [XmlIgnore]
        [StandardImportField]
        [DataType(DataType.Password)]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.OldPassword))]
        public string OldPassword { get; set; }

        /// <summary>
        /// Gets or sets the old pharmacy license.
        /// </summary>
        /// <value>
        /// The old pharmacy license.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.OldPharmacyLicense))]
        public string OldPharmacyLicense { get; set; }

        /// <summary>
        /// Gets or sets the end date of old identifier expiration.
        /// </summary>
        /// <value>
        /// The expiration.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantThirdPartyConfigurationDataContractRes), Name = nameof(TenantThirdPartyConfigurationDataContractRes.OldIdentifierEndDate))]
        public DateTime? OldIdentifierEndDate { get; set; }

        #region Overrides of Object
        /// <inheritdoc />
        public new object Clone()
        {
             // ThirdParty and Tenant are cloned, or left null when they are null, so that edits to
             // the copy do not reach the original's payer or tenant. Every other member is copied
             // as its value. That includes Password, PasswordCertificate and OldPassword, which
             // XmlIgnore keeps out of XML serialization but not out of the copy.
             var result = new TenantThirdPartyConfigurationDataContract
             {
                 ThirdParty = ThirdParty != null ? (ThirdPartyDataContract)this.ThirdParty.Clone() : null,
                 Tenant = this.Tenant != null ? (TenantDataContract)this.Tenant.Clone() : null,
                 AccountName = AccountName,
                 Password = Password,
                 ExpirationDate = ExpirationDate,
                 PharmacyLicense = PharmacyLicense,
                 TimeZone = TimeZone,
                 Certificate = Certificate,
                 PasswordCertificate = PasswordCertificate,
                 CurrentOID = CurrentOID,
                 InsuranceMessagesToSkip = InsuranceMessagesToSkip,
                 AdditionalFee = AdditionalFee,
                 PricingPolicyUniqueId = PricingPolicyUniqueId,
                 PricingPolicyPriceCode = PricingPolicyPriceCode,
                 ClaimCompliancePackFee = ClaimCompliancePackFee,
                 Configuration = Configuration,
                 IsOTCProductCovered = IsOTCProductCovered,
                 OldAccountName = OldAccountName,
                 OldPassword = OldPassword,
                 OldPharmacyLicense = OldPharmacyLicense,
                 OldIdentifierEndDate = OldIdentifierEndDate,
             };

             // The initializer copies only the members declared in this class. This call on the
             // base type is left to fill in the members held by the base class, so it has to stay
             // after the object is built.
             this.Clone(result);
            return result;
        }
        #endregion
    }
}
