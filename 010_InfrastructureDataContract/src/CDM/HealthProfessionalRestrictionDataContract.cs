/*
 * Records one Restriction enum value for a health professional, identified by unique id, from a
 * start date. Validation messages and labels come from
 * HealthProfessionalRestrictionDataContractRes. Clone builds the copy with an object initializer
 * for the three own members, then hands it to the inherited Clone overload for the base members.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using HealthProfessionalRestrictionDataContractRes = Infrastructure.DataContract.Resources.CDM.HealthProfessionalRestrictionDataContractRes;
using Infrastructure.DataContract.Validator;
using System.ComponentModel.DataAnnotations;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class HealthProfessionalRestrictionDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// A Guid cannot be null, so an unset value is Guid.Empty; the
        /// HealthProfessionalUniqueIdRequired message is attached to the NonEmptyGuid check rather
        /// than to [Required].
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(HealthProfessionalRestrictionDataContractRes), Name = "HealthProfessionalUniqueId")]
        [StandardImportField(Aliases = new []{ "HealthProfessional" }, AttributeNameForValue = new []{ "UniqueId" })]
        [RecordMeaningful] 
        [NonEmptyGuid(ErrorMessageResourceType = typeof(HealthProfessionalRestrictionDataContractRes), ErrorMessageResourceName = "HealthProfessionalUniqueIdRequired")]
        public Guid HealthProfessionalUniqueId { get; set; }

        [DataMember]
        [StandardImportField]
        [EnumValueExists]
        [Display(ResourceType = typeof(HealthProfessionalRestrictionDataContractRes), Name = "Restriction")]
        public Restriction Restriction { get; set; }

        /// <summary>
        /// Non-nullable, so an unset date is DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(HealthProfessionalRestrictionDataContractRes), Name = "StartDate")]
        public DateTime StartDate { get; set; }

        public object Clone()
        {
            var copy = new HealthProfessionalRestrictionDataContract
            {
                HealthProfessionalUniqueId = HealthProfessionalUniqueId,
                Restriction = Restriction,
                StartDate = StartDate
            };
            // Resolves to the Clone overload inherited from the base class, since this class
            // declares only the parameterless one; it fills the base members of copy.
            Clone(copy);
            return copy;
        }
    }
}
