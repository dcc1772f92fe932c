/*
 * Describes a merge between a reference product and a pharmacy product, and the result it returns.
 * The request names both products by Guid and uses booleans to choose which name, strength, form,
 * pack description and identifier data to merge. It also lists packs to create and per-pack data
 * to merge. The result carries the original and new product, plus the old and new id of each pack
 * that changed.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM.Meta
{
    [DataContract]
    public class ProductMergeMetaDataContract : DataContractBase
    {
        [DataMember]
        public Guid ReferenceProductUniqueId { get; set; }

        [DataMember]
        public Guid PharmacyProductUniqueId { get; set; }

        [DataMember]
        public bool MergeProductName { get; set; }

        [DataMember]
        public bool MergeProductStrength { get; set; }

        [DataMember]
        public bool MergeProductForm { get; set; }

        [DataMember]
        public bool MergePackDescription { get; set; }

        [DataMember]
        public bool MergeProductIdentifier { get; set; }

        [DataMember]
        public PackToCreate[] PacksToCreate { get; set; }

        [DataMember]
        public PackDataToMerge[] PacksDataToMerge { get; set; }
    }

    [DataContract]
    public class ProductMergeResultDataContract
    {
        [DataMember]
        public PackUniqueIdPair[] ChangedPackPairs { get; set; }

        [DataMember]
        public ProductDataContract OriginalProduct { get; set; }

        [DataMember]
        public ProductDataContract NewProduct { get; set; }
    }

    /// <summary>
    /// Links an original pack id to the new pack id reported by the merge result.
    /// </summary>
    public class PackUniqueIdPair
    {
        [DataMember]
        public Guid OriginalPackUniqueId { get; set; }

        [DataMember]
        public Guid NewPackUniqueId { get; set; }
    }

    /// <summary>
    /// Per-pack merge input for the pack identified by UniqueId: the prices to create and the pack
    /// size fields to merge.
    /// </summary>
    public class PackDataToMerge
    {
        public Guid UniqueId { get; set; }

        public PriceToCreate[] PricesToCreate { get; set; }

        public PackSizeDataToMerge PackSizeDataToMerge { get; set; }
    }

    public class PriceDataToMerge
    {
        public Guid UniqueId { get; set; }

        public bool MergePrice { get; set; }
    }

    public class PriceToCreate
    {
        public Guid UniqueId { get; set; }

        public bool MustCreatePrice { get; set; }
    }

    public class PackToCreate
    {
        public Guid UniqueId { get; set; }

        public bool MustCreatePack { get; set; }
    }

    /// <summary>
    /// Flags choosing whether the pack unit, UPC and previous UPC of the identified pack size are
    /// merged.
    /// </summary>
    public class PackSizeDataToMerge
    {
        public Guid UniqueId { get; set; }

        public bool MergePackUnit { get; set; }

        public bool MergeUpc { get; set; }

        public bool MergePreviousUpc { get; set; }
    }
}
