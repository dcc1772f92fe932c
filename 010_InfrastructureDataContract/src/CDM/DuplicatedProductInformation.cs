using Infrastructure.DataContract.CDM.Meta;
using Infrastructure.DataContract.Enum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Data structure containing relevant data for a duplicated product
    /// </summary>
    public class DuplicatedProductInformationDataContract
    {
        /// <summary>
        /// Product data contained in reference database
        /// </summary>
        [DataMember]
        public DuplicatedProductData ReferenceProduct { get; set; }

        /// <summary>
        /// Product data contained in pharmacy database
        /// </summary>
        [DataMember]
        public DuplicatedProductData PharmacyProduct { get; set; }

        /// <summary>
        /// Method used to detect the duplicated product
        /// </summary>
        [DataMember]
        public DuplicatedProductDetectionMethod DetectionMethod { get; set; }
    }

    /// <summary>
    /// Data structure containing products details that needs to be presented to a user to indicate 
    /// means of identifying a product
    /// </summary>
    public class DuplicatedProductData
    {
        /// <summary>
        /// Product details
        /// </summary>
        [DataMember]
        public ProductDataContract Product { get; set; }

        /// <summary>
        /// Product identifier
        /// </summary>
        [DataMember]
        public ProductIdentifierDataContract ProductIdentifier { get; set; }

        /// <summary>
        /// Form of the product
        /// </summary>
        [DataMember]
        public FormDataContract Form { get; set; }

        /// <summary>
        /// All the packs associated with the product, with prices attached to it
        /// </summary>
        [DataMember]
        public PackMetaDataContractPriceDecorator[] Packs { get; set; }
    }

    /// <summary>
    /// Class used to wrap additional information over the PackDataContract 
    /// Usually used for presentation purposes
    /// </summary>
    public class PackMetaDataContractPriceDecorator
    {
        /// <summary>
        /// The pack metadata meant to be wrapper
        /// </summary>
        public PackMetaDataContract PackMetaData { get; set; }

        /// <summary>
        /// Available pack sizes
        /// </summary>
        public PackSizeDataContract[] Packsizes
        {
            // Returns null rather than an empty array when no metadata is attached, so callers
            // must check for both.
            get
            {
                if (this.PackMetaData == null)
                {
                    return null;
                }

                // Order is fixed as unit, sub-pack, pack, then case. Missing levels are dropped
                // rather than left as null entries, so an index does not map to a level. For
                // example, with only unit and case set, the result has two items, and case is at
                // index 1.
                return (
                    new List<PackSizeDataContract>
                    {
                        this.PackMetaData.UnitPackSize,
                        this.PackMetaData.SubPackPackSize,
                        this.PackMetaData.PackPackSize,
                        this.PackMetaData.CasePackSize
                    }).Where(x => x != null).ToArray();
            }
        }

        /// <summary>
        /// Pack metadata property
        /// Convenience method for templating
        /// </summary>
        public PackDataContract Pack
        {
            // Read-only shortcut with no backing field; it always reflects the current
            // PackMetaData. It is null when that metadata is null.
            get
            {
                return this.PackMetaData == null
                    ? null
                    : this.PackMetaData.Pack;
            }
        }

        /// <summary>
        /// Prices attached to the pack
        /// </summary>
        public PriceDataContract[] Prices { get; set; }

        /// <summary>
        /// PrescriptionServiceCount
        /// </summary>
        public int? PrescriptionServiceCount { get; set; }
    }

    /// <summary>
    /// Data structure containing relevant data for a duplicated product
    /// </summary>
    public class DetailedDuplicatedCdmProductDataContract
    {
        /// <summary>
        /// Product data contained in reference database
        /// </summary>
        [DataMember]
        public DuplicatedProductData ReferenceProduct { get; set; }

        /// <summary>
        /// Product data contained in pharmacy database
        /// </summary>
        [DataMember]
        public DuplicatedProductData PharmacyProduct { get; set; }

        /// <summary>
        /// Pack size data
        /// </summary>
        [DataMember]
        public DuplicatedProductUniqueIdPair[] PackSizePairs { get; set; }
    }

    /// <summary>
    /// Parameter type for the detailed duplicated check
    /// </summary>
    public class DetailedDuplicatedCdmProductParameterDataContract
    {
        /// <summary>
        /// Identifiers of the offending products
        /// </summary>
        [DataMember]
        public DuplicatedProductUniqueIdPair ProductUniqueIdMatch { get; set; }
    }

    /// <summary>
    /// Class used to hold duplicated properties relevant to match both elements
    /// </summary>
    public class DuplicatedProductUniqueIdPair
    {
        /// <summary>
        /// First product UniqueId
        /// </summary>
        [DataMember]
        public Guid ReferenceUniqueId { get; set; }

        /// <summary>
        /// Second product UniqueId
        /// </summary>
        [DataMember]
        public Guid PharmacyUniqueId { get; set; }
    }
}
