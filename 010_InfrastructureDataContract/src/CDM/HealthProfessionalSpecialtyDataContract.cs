using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{

    /// <summary>
    /// Represents a specialty that is provided by a <c>HealthProfessional</c>.
    /// </summary>
    [DataContract]	
    public class HealthProfessionalSpecialtyDataContract : CdmDataContractBase, ICloneable
    {
        #region Datamembers

        /// <summary>
        /// NonEmptyGuid rejects Guid.Empty, the value a default struct gives, so a specialty must
        /// always point to a professional.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(HealthProfessionalSpecialtyDataContractRes), Name = "HealthProfessionalUniqueId")]        
        [StandardImportField(Aliases = new[] {"HealthProfessional"}, AttributeNameForValue = new[] {"UniqueId"})]
        [RecordMeaningful]
        [NonEmptyGuid(ErrorMessageResourceType = typeof(HealthProfessionalSpecialtyDataContractRes), ErrorMessageResourceName = "HealthProfessionalUniqueIdRequired")]
        public Guid HealthProfessionalUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the health professional specialty.
        /// </summary>
        /// <value>The health professional specialty.</value>
        [DataMember]        
        [StandardImportField]
        [Display(ResourceType = typeof(HealthProfessionalSpecialtyDataContractRes), Name = "Specialty")]
        [Validator.EnumValueExists]
        public DataContract.Enum.Specialty Specialty { get; set; }
        
        #endregion

        #region Cloning
        
        /// <summary>
        /// Perform a deep Copy of the object.
        /// </summary>
        /// <returns>Copy of the object</returns> 
        public object Clone()
        {
            // The two members are set in the initializer, and then Clone(copy) also copies the
            // inherited base fields onto the same instance.
            var copy = new HealthProfessionalSpecialtyDataContract
            {
                HealthProfessionalUniqueId = HealthProfessionalUniqueId,
                Specialty = Specialty
            };
            // Resolves to the inherited Clone, since this class declares no Clone taking an
            // argument.
            Clone(copy);

            return copy;
        }
        #endregion
    }
}
