using Infrastructure.DataContract.Enum;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Specifies the license and type assigned to a Health Professional.
    /// </summary>
    public class HealthProfessionalLicenseDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Gets or sets the license.
        /// </summary>
        /// <value>
        /// The license.
        /// </value>
        [DataMember]
        [StandardImportField(Aliases = new[] { "Value" })]
        [Required(ErrorMessageResourceType = typeof(HealthProfessionalLicenseDataContractRes), ErrorMessageResourceName = "LicenseRequired"),
        Display(ResourceType = typeof(HealthProfessionalLicenseDataContractRes), Name = "License")]
        public string License { get; set; }
        /// <summary>
        /// Gets or sets the type of the license.
        /// </summary>
        /// <value>
        /// The type of the license.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(HealthProfessionalLicenseDataContractRes), Name = "LicenseType")]
        [RecordMeaningful]
        [StandardImportField]
        [EnumValueExists]
        public LicenseType LicenseType { get; set; }

        /// <summary>
        /// Gets or sets the health professional unique id associated with the license.
        /// </summary>
        /// <value>
        /// The health professional unique id.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(HealthProfessionalLicenseDataContractRes), Name = "HealthProfessionalUniqueId")]
        [StandardImportField(Aliases = new[] {"HealthProfessional"}, AttributeNameForValue = new[] {"UniqueId"})]
        [RecordMeaningful]
        public Guid HealthProfessionalUniqueId { get; set; }

        /// <summary>
        /// Copies the three license fields, then calls the inherited Clone to copy the base members
        /// onto the new object.
        /// </summary>
        public object Clone()
        {
            var healthProfessionalLicenseDataContract = new HealthProfessionalLicenseDataContract
            {
                License = this.License,
                LicenseType = this.LicenseType,
                HealthProfessionalUniqueId = this.HealthProfessionalUniqueId,
            };

            // Resolves to the base class overload, because this class defines only the
            // parameterless Clone.
            Clone(healthProfessionalLicenseDataContract);

            return healthProfessionalLicenseDataContract;
        }
    }

    /// <summary>
    /// Request pair used to look up one license of a given type for a professional. It has no
    /// validation attributes, so an empty Guid passes through unchecked.
    /// </summary>
    [DataContract]
    public class HealthProfessionalReadILicenseByTypeInfoDataContract
    {
        /// <summary>
        /// Gets or sets the health professional unique id.
        /// </summary>
        /// <value>
        /// The health professional unique id.
        /// </value>
        [DataMember]
        public Guid ProfessionalUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the type of the license.
        /// </summary>
        /// <value>
        /// The type of the license.
        /// </value>
        [DataMember]
        public LicenseType LicenseType { get; set; }
    }
}
