/*
 * Holds the site-level settings for one pack, identified by PackUniqueId: fee code, fee session,
 * markup and two flags. Data annotations check the values, and PackConfigurationDataContractRes
 * supplies display names and error messages. Every member is marked StandardImportField, so all of
 * them take part in import.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Pack configuration info
    /// </summary>
    [DataContract]	
	public class PackConfigurationDataContract : CdmDataContractBase
    {
        #region Datamembers
		
        /// <summary>
        /// The Aliases and AttributeNameForValue settings tie this field to a "Pack" reference's
        /// "UniqueId" value during import.
        /// </summary>
        [DataMember]
        [StandardImportField(Aliases = new[] { "Pack" }, AttributeNameForValue = new[] {"UniqueId"})]
        [NonEmptyGuid]
        public Guid PackUniqueId { get; set; }

        /// <summary>
        /// Optional, with at most 50 characters.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [StringLength(50, ErrorMessageResourceType = typeof(PackConfigurationDataContractRes), ErrorMessageResourceName = "FeeCodeMaximumLength")]
        [Display(ResourceType = typeof(PackConfigurationDataContractRes), Name = "FeeCode")]        
        public string FeeCode { get; set; }

        [DataMember]
        [StandardImportField]
        [StringLength(50, ErrorMessageResourceType = typeof(PackConfigurationDataContractRes), ErrorMessageResourceName = "FeeSessionMaximumLength")]
        [Display(ResourceType = typeof(PackConfigurationDataContractRes), Name = "FeeSession")]
        public string FeeSession { get; set; }

        /// <summary>
        /// Null skips both checks. The pattern allows a sign, digits, then one or two decimals
        /// after '.' or ',', followed only by zeros. For example, "12,50" and "12.5000" pass, but
        /// "12.505" fails because a 5 follows the two decimals. Range then limits the value to
        /// between -1000 and 1000 inclusive.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [RegularExpression(@"^[+-]?\d+(?:[.,]\d{1,2})?0*$", ErrorMessageResourceType = typeof(PackConfigurationDataContractRes), ErrorMessageResourceName = "MarkupNotValid")]
        [Range(-1000d, 1000d, ErrorMessageResourceType = typeof(PackConfigurationDataContractRes), ErrorMessageResourceName = "MarkupOutOfRange")]
        [DisplayFormat(DataFormatString = "{0:F2}", ApplyFormatInEditMode = true)]
        [Display(ResourceType = typeof(PackConfigurationDataContractRes), Name = "Markup")]
        public decimal? Markup { get; set; }

        /// <summary>
        /// A plain flag that reads false when not supplied.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PackConfigurationDataContractRes), Name = "ImportRestricted")]
        public bool ImportRestricted { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PackConfigurationDataContractRes), Name = "ApplyWholesalerMarkupCeiling")]
        public bool ApplyWholesalerMarkupCeiling { get; set; }
        #endregion
	}
}
