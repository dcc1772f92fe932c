/*
 * Holds one target of a mapping: the owning mapping's unique id, a reference given as a unique id,
 * numeric id or code, a status, the user's login and a free note. ShortNote derives a
 * display-length version of that note on each read.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class MappingTargetDataContract : CdmDataContractBase
    {        
        /// <summary>
        /// Upper bound for ShortNote's result, counting the three-character ellipsis.
        /// </summary>
        private const int ShortNoteLength = 50;

        /// <summary>
        /// IsRequired = true makes DataContractSerializer reject input that omits the mapping id;
        /// an omitted Guid would otherwise deserialize as Guid.Empty.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StandardImportField(AttributeNameForValue = new[] { "UniqueId" }, Aliases = new []{ "Mapping" })]
        [Required(ErrorMessageResourceType = typeof(MappingTargetDataContractRes), ErrorMessageResourceName = "MappingUniqueIdRequired")]
        [Display(ResourceType = typeof(MappingTargetDataContractRes), Name = "MappingUniqueId")]
        public Guid MappingUniqueId { get; set; }

        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingTargetDataContractRes), Name = "ReferenceUniqueId")]
        public Guid? ReferenceUniqueId { get; set; }

        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingTargetDataContractRes), Name = "ReferenceId")]
        public long? ReferenceId { get; set; }

        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingTargetDataContractRes), Name = "ReferenceCode")]
        [StringLength(128, ErrorMessageResourceType = typeof(MappingTargetDataContractRes), ErrorMessageResourceName = "ReferenceCodeMaximumLength")]
        public string ReferenceCode { get; set; }

        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingTargetDataContractRes), Name = "Description")]
        public string Description { get; set; }

        [DataMember(IsRequired = true)]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(MappingTargetDataContractRes), ErrorMessageResourceName = "StatusRequired")]
        [Display(ResourceType = typeof(MappingTargetDataContractRes), Name = "Status")]
        public MappingStatus Status { get; set; }

        /// <summary>
        /// ApplicationUserLogin is the only string here marked both Required and IsRequired;
        /// Required with its default settings also rejects an empty or whitespace-only login.
        /// </summary>
        [DataMember(IsRequired = true)]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(MappingTargetDataContractRes), ErrorMessageResourceName = "ApplicationUserLoginRequired")]
        [Display(ResourceType = typeof(MappingTargetDataContractRes), Name = "ApplicationUserLogin")]
        public string ApplicationUserLogin { get; set; }

        [DataMember(IsRequired = false)]
        [StandardImportField]
        [Display(ResourceType = typeof(MappingTargetDataContractRes), Name = "Note")]
        public string Note { get; set; }

        /// <summary>
        /// Not a DataMember, so the serializer skips it. Null, empty or whitespace notes give null;
        /// a note of 50 characters or fewer comes back unchanged; a 60-character note gives its
        /// first 47 characters plus "..." for exactly 50.
        /// </summary>
        public string ShortNote
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Note))
                    return null; 
                if (Note.Length > ShortNoteLength)
                    return Note.Substring(0, ShortNoteLength - 3) + "...";
                return Note;

            }
        }
    }
}
