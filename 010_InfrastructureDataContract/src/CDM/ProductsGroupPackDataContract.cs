/*
 * Links one pack to one products group with a priority; both identifiers carry RecordMeaningful
 * and import aliases with the value attribute UniqueId, while Priority is a plain imported short.
 */
using Infrastructure.DataContract.Attributes;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.CDM
{
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Grouped in one file for simplicity")]
    [DataContract]
    public class ProductsGroupPackDataContract : CdmDataContractBase
    {
        /// <summary>
        /// The maximum priority value possible.
        /// </summary>
        public static readonly short MaxPriority = 1;

        /// <summary>
        /// Non-nullable, so an unset identifier arrives as Guid.Empty rather than null.
        /// </summary>
        [DataMember]
        [RecordMeaningful]
        [StandardImportField(Aliases = new[] { "ProductsGroup" }, AttributeNameForValue = new[] { "UniqueId" })]
        [Display(ResourceType = typeof(ProductsGroupPackDataContractRes), Name = "ProductsGroupUniqueId")]
        public Guid ProductsGroupUniqueId { get; set; }

        [DataMember]
        [RecordMeaningful]
        [StandardImportField(Aliases = new[] { "Pack" }, AttributeNameForValue = new[] { "UniqueId" })]
        [Display(ResourceType = typeof(ProductsGroupPackDataContractRes), Name = "PackUniqueId")]
        public Guid PackUniqueId { get; set; }

        /// <summary>
        /// No attribute here ties Priority to MaxPriority, and because MaxPriority is static it is
        /// not part of the serialized contract.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductsGroupPackDataContractRes), Name = "Priority")]
        public short Priority { get; set; }
    }
}
