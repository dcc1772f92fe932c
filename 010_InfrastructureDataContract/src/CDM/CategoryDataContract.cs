/*
 * Category record with a localized description that can be copied through ICloneable.
 */
using System;
using Infrastructure.DataContract.Common;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CategoryDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        public StringDataContract Description { get; set; }

        /// <summary>
        /// Copies Id and UniqueId and clones Description, so editing the copy's text leaves the
        /// source untouched; a null Description stays null.
        /// </summary>
        public object Clone()
        {
            return new CategoryDataContract { Id = Id, UniqueId = UniqueId, Description = Description != null ? (StringDataContract)Description.Clone() : null };
        }
    }
}
