using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    // Criteria and results of CDM service operations; the clients pass them on.

    /// <summary>
    /// Reads the link between an establishment and a third party.
    /// </summary>
    [DataContract]
    public class ReadEstablishmentAndThirdPartyDataContract
    {
        [DataMember]
        public Guid EstablishmentUniqueId { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }
    }

    /// <summary>
    /// Reads the third-party records of health professionals for one third party.
    /// </summary>
    [DataContract]
    public class HealthProfessionalThirdPartyReadCriteriaDataContract
    {
        [DataMember]
        public Guid[] HealthProfessionalUniqueIds { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }
    }

    /// <summary>
    /// Reads all the cards, with the optional parts asked for.
    /// </summary>
    [DataContract]
    public class ReadAllCardDataContract
    {
        [DataMember]
        public bool ReturnBeneficiaries { get; set; }

        [DataMember]
        public bool ReturnCanvasAndBackground { get; set; }

        [DataMember]
        public bool ReturnCustomPaperClaimCardOnly { get; set; }
    }

    /// <summary>
    /// Reads one card.
    /// </summary>
    [DataContract]
    public class ReadCardDataContract
    {
    }

    /// <summary>
    /// Reads classifications by criteria.
    /// </summary>
    [DataContract]
    public class ReadClassificationByCriteriaDataContract
    {
    }

    /// <summary>
    /// Searches the establishments known to a third party.
    /// </summary>
    [DataContract]
    public class SearchEstablishmentThirdPartDataContract
    {
    }

    /// <summary>
    /// Searches the health professionals known to a third party.
    /// </summary>
    [DataContract]
    public class SearchHealthProfessionalThirdPartyDataContract
    {
    }

    /// <summary>
    /// Searches the sigs.
    /// </summary>
    [DataContract]
    public class SigSearchCriteriaDataContract
    {
    }

    /// <summary>
    /// The information of a set of packs.
    /// </summary>
    [DataContract]
    public class PacksInformationsDataContract
    {
    }

    /// <summary>
    /// A product pack found by a product search, as listed to the user.
    /// </summary>
    [DataContract]
    public class SearchProductResultDataContract : DataContractBase
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public Guid PackUniqueId { get; set; }

        [DataMember]
        public string Identifier { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string ProductStrength { get; set; }

        [DataMember]
        public string FormName { get; set; }

        [DataMember]
        public string GenericCode { get; set; }

        [DataMember]
        public string GenericName { get; set; }

        [DataMember]
        public int GenericRowNo { get; set; }

        [DataMember]
        public decimal? PackSizeQuantity { get; set; }

        [DataMember]
        public InventorySource Source { get; set; }

        [DataMember]
        public bool IsFavorite { get; set; }

        /// <summary>
        /// True for the original brand product, false for a generic, null when not known.
        /// </summary>
        [DataMember]
        public bool? IsOriginal { get; set; }

        [DataMember]
        public decimal? QtyOnHand { get; set; }

        [DataMember]
        public decimal? QtyMin { get; set; }

        [DataMember]
        public decimal? QtyMax { get; set; }

        /// <summary>
        /// The search type (ProductSearchType) that found the product.
        /// </summary>
        [DataMember]
        public byte? SearchTypeUsed { get; set; }

        /// <summary>
        /// The UPC of the pack found, read when the product was found by UPC.
        /// </summary>
        [DataMember]
        public string UPC { get; set; }

        [DataMember]
        public int? Priority { get; set; }

        /// <summary>
        /// The weight of the match; null when the product was not matched by weight.
        /// </summary>
        [DataMember]
        public double? FoundWeight { get; set; }
    }
}
