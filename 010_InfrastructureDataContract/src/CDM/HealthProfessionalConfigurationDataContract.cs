using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Represents a configuration of Health Profesional available at the site level.
    /// </summary>
    [DataContract]	
	public class HealthProfessionalConfigurationDataContract : CdmDataContractBase
    {

        #region Datamembers

        /// <summary>
        /// Gets or sets the health professional guid.
        /// </summary>
        /// <value>The health professional guid.</value>
        [DataMember]
        [StandardImportField(Aliases = new[] { "HealthProfessional" }, AttributeNameForValue = new[] {"UniqueId"})]
        public Guid HealthProfessionalUniqueId { get; set; }
        
        /// <summary>
        /// Gets or sets the health professional's visits.
        /// </summary>
        /// <value>The health professional's visits.</value>
        [DataMember]        
        [StandardImportField]
        [Display(ResourceType = typeof(HealthProfessionalDataContractRes), Name = "ProfessionalServices")]
        [StringLength(800, ErrorMessageResourceType = typeof(HealthProfessionalDataContractRes), ErrorMessageResourceName = "ProfessionalServicesTooLong")]
        public string ProfessionalServices { get; set; }

        #endregion
    }
}
