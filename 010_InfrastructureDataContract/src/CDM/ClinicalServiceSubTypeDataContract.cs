using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Clinical service sub type implementation
    /// </summary>
    [DataContract]
    public class ClinicalServiceSubTypeDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Clinical service type
        /// </summary>
        [DataMember]
        public ClinicalServiceTypeDataContract ClinicalServiceType { get; set; }

        /// <summary>
        /// Gets or sets description in multiple laguange
        /// </summary>
        [DataMember]
        public StringDataContract Description { get; set; }

        /// <summary>
        /// Clinical service sub type
        /// </summary>
        [DataMember]
        public ProfessionalServiceSubtype SubType { get; set; }

        /// <summary>
        /// Province
        /// </summary>
        [DataMember]
        public EnumCanadaProvince Province { get; set; }

        /// <summary>
        /// Specify the <see cref="ClinicalServiceSubTypeDataContract"/> Code field
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Use responsible pharmacist indicator
        /// </summary>
        [DataMember]
        public bool UseResponsiblePharmacist { get; set; }

        /// <summary>
        /// Product required indicator
        /// </summary>
        [DataMember]
        public bool ProductRequired { get; set; }

        /// <summary>
        /// Activation date
        /// </summary>
        [DataMember]
        public DateTime? ActivationDate { get; set; }

        /// <summary>
        /// Deactivation date
        /// </summary>
        [DataMember]
        public DateTime? DeactivationDate { get; set; }
		
		/// <summary>
        /// Gets or sets ClinicalServiceId
        /// </summary>
        [DataMember]
        public string ClinicalServiceId { get; set; }
		
		/// <summary>
		/// Pricing policy to be used when encountering one or more refusal on the claim
		/// </summary>
		[DataMember]
		public Guid? PricingPolicyUniqueId { get; set; }

        /// <summary>
        /// Exclude from admin service claim(s)
        /// </summary>
        [DataMember]
        public Boolean ExcludeFromAdminServiceClaimOnly { get; set; }

        /// <summary>
        /// Claim specific configuration
        /// </summary>
        [DataMember]
        public ClinicalServiceSubTypeClaimDataContract[] Claims { get; set; }

        /// <summary>
        /// Pricing policy used when encountering one or more refusal on the claim
        /// </summary>
        [DataMember]
        public PricingPolicyDataContract PricingPolicy { get; set; }

        /// <summary>
        /// Claim rejection reject reason
        /// </summary>
        [DataMember]
        public Guid? RefusalReasonListItemUniqueId { get; set; }

        #region ICloneable Members

        /// <summary>
        /// Clone method
        /// </summary>
        /// <returns>Cloned object</returns>
        public object Clone()
        {
            // ClinicalServiceType, Description and PricingPolicy get their own Clone, so each copy
            // is independent of the original. Claims is a new array, but it holds the same claim
            // instances, so a change to a claim shows in both objects.
            return new ClinicalServiceSubTypeDataContract
                      {
                          Id = this.Id,
                          UniqueId = this.UniqueId,
                          ClinicalServiceType = this.ClinicalServiceType == null ? null : (ClinicalServiceTypeDataContract)this.ClinicalServiceType.Clone(),
                          Description = this.Description == null ? null : (StringDataContract)this.Description.Clone(),
                          SubType = this.SubType,
                          Province = this.Province,
                          Code = this.Code,
                          UseResponsiblePharmacist = this.UseResponsiblePharmacist,
                          ProductRequired = this.ProductRequired,
                          ActivationDate = this.ActivationDate,
                          DeactivationDate = this.DeactivationDate,
                          ClinicalServiceId = this.ClinicalServiceId,
          				  PricingPolicyUniqueId =this.PricingPolicyUniqueId,
                          ExcludeFromAdminServiceClaimOnly = this.ExcludeFromAdminServiceClaimOnly,
                          Claims = this.Claims == null ? null : this.Claims.Clone() as ClinicalServiceSubTypeClaimDataContract[],
                          PricingPolicy = this.PricingPolicy == null ? null : (PricingPolicyDataContract)this.PricingPolicy.Clone(),
                          RefusalReasonListItemUniqueId = this.RefusalReasonListItemUniqueId
                      };
        }

        #endregion
    }

    /// <summary>
    /// Extensions methods for CDM professional service sub type
    /// </summary>
    public static class ClinicalServiceSubTypeDataContractExtensions
    {
        /// <summary>
        /// Builds the full description using the current culture
        /// </summary>
        /// <param name="clinicalServiceSubType">Sub type instance</param>
        /// <returns>Formated string for UI</returns>
        public static string FullDescription(this ClinicalServiceSubTypeDataContract clinicalServiceSubType)
        {
            // A null sub type gives null, not an empty string.
            if (clinicalServiceSubType == null)
            {
                return null;
            }

            // With no parent type, only the sub type description is formatted, without the
            // bracketed type.
            if (clinicalServiceSubType.ClinicalServiceType == null)
            {
                return string.Format("{0}", clinicalServiceSubType.Description);
            }

            // Description must be set on both the sub type and its type, or this line throws. For
            // example, "Flu shot" with type "Vaccination" gives "Flu shot (Vaccination)".
            return FullDescription(clinicalServiceSubType.Description.Current, clinicalServiceSubType.ClinicalServiceType.Description.Current);
        }

        /// <summary>
        /// Builds the full description using all languages
        /// </summary>
        /// <param name="clinicalServiceSubType">Sub type instance</param>
        /// <returns>Formated string for UI</returns>
        public static StringDataContract FullDescriptionStringDataContract(this ClinicalServiceSubTypeDataContract clinicalServiceSubType)
        {
            // A null sub type gives null.
            if (clinicalServiceSubType == null)
            {
                return null;
            }

            // With no parent type, the same Description instance is returned, not a copy.
            if (clinicalServiceSubType.ClinicalServiceType == null)
            {
                return clinicalServiceSubType.Description;
            }

            // Each language is combined separately, so the English and French texts never mix.
            // Both Description objects must be non-null.
            return new StringDataContract(FullDescription(clinicalServiceSubType.Description.English, clinicalServiceSubType.ClinicalServiceType.Description.English),
                                          FullDescription(clinicalServiceSubType.Description.French, clinicalServiceSubType.ClinicalServiceType.Description.French));
        }

        /// <summary>
        /// Builds the full description
        /// </summary>
        /// <param name="subTypeDescription">Current sub type description</param>
        /// <param name="typeDescription">Current type description</param>
        /// <returns>Formated string for UI</returns>
        public static string FullDescription(string subTypeDescription, string typeDescription)
        {
            // Null parts become empty text. For example, null with "Type" gives " (Type)".
            return subTypeDescription + " (" + typeDescription + ")";
        }

        /// <summary>
        /// Builds the clinical service type title using all languages
        /// </summary>
        /// <param name="clinicalServiceSubType">Sub type instance</param>
        /// <returns>Formated string for UI</returns>
        public static StringDataContract ClinicalServiceTypeTitleStringDataContract(this ClinicalServiceSubTypeDataContract clinicalServiceSubType)
        {
            // Gives null when either the sub type or its type is missing.
            if (clinicalServiceSubType == null)
            {
                return null;
            }

            if (clinicalServiceSubType.ClinicalServiceType == null)
            {
                return null;
            }

            // Builds a new instance, so the type's own Description is never handed out.
            return new StringDataContract(clinicalServiceSubType.ClinicalServiceType.Description.English, clinicalServiceSubType.ClinicalServiceType.Description.French);
        }
    }
}
