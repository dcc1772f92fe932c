/*
 * Defines a cloneable special-program type with a required localized name of at most 50 characters
 * and an optional standard-type enum. SpecialProgramDataContract embeds it and copies it through
 * this Clone.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class SpecialProgramTypeDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        [LocalizedStringLength(50)]
        [LocalizedStringRequired]
        [Display(ResourceType = typeof(SpecialProgramTypeDataContractRes), Name = nameof(SpecialProgramTypeDataContractRes.Name))]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Fully qualified because this file has no using directive for the Enum namespace. Being
        /// nullable, it stays null when no standard type applies.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(SpecialProgramTypeDataContractRes), Name = nameof(SpecialProgramTypeDataContractRes.SpecialProgramType))]
        [EnumValueExists]
        public DataContract.Enum.StandardSpecialProgramType? StandardSpecialProgramType { get; set; }


        /// <summary>
        /// Id and UniqueId are copied, Name is cloned into a new StringDataContract when present,
        /// and the nullable enum is copied by value.
        /// </summary>
        public object Clone()
        {
            return new SpecialProgramTypeDataContract()
            {
                Id = Id,
                UniqueId = UniqueId,
                Name = Name != null ? (StringDataContract)Name.Clone() : null,
                StandardSpecialProgramType = StandardSpecialProgramType
            };
        }
    }
}
