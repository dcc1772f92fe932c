/*
 * Links a health professional, held only as its unique id, to a full establishment contract, and
 * supports deep copying through Clone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class HealthProfessionalEstablishmentDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        [Display(ResourceType = typeof(HealthProfessionalEstablishmentDataContractRes), Name = "Establishment")]
        [Required(ErrorMessageResourceType = typeof(HealthProfessionalEstablishmentDataContractRes), ErrorMessageResourceName = "EstablishmentRequired")]
        public EstablishmentDataContract Establishment { get; set; }

        [DataMember]
        [StandardImportField(Aliases = new string[] { "HealthProfessional" }, AttributeNameForValue = new string[] { "UniqueId" })]
        [NonEmptyGuid(ErrorMessageResourceType = typeof(HealthProfessionalEstablishmentDataContractRes), ErrorMessageResourceName = "HealthProfessionalUniqueIdRequired")]
        public Guid HealthProfessionalUniqueId { get; set; }

        /// <summary>
        /// Builds the copy in three steps: copies HealthProfessionalUniqueId, clones Establishment
        /// through its own Clone and casts the result (a null establishment stays null), then
        /// passes the new object to the inherited Clone overload, so edits to the copy's
        /// establishment leave the original's untouched.
        /// </summary>
        public object Clone()
        {
            HealthProfessionalEstablishmentDataContract l_obj = new HealthProfessionalEstablishmentDataContract { HealthProfessionalUniqueId = HealthProfessionalUniqueId };
            l_obj.Establishment = (Establishment != null) ? (EstablishmentDataContract)Establishment.Clone() : null;

            Clone(l_obj);

            return l_obj;
        }
    }
}
