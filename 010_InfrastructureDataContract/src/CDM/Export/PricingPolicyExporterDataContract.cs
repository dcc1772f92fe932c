using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract PricingPolicy
    /// </summary>
    [XmlRoot("PricingPolicy")]
    public class PricingPolicyExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to PriceCode
        /// </summary>
        [XmlAttribute(AttributeName = "PriceCode")]
        public string PriceCodeAttribute { get; set; }

        /// <summary>
        /// Gets or sets to PriceCode
        /// </summary>
        public string PriceCode { get; set; }

        /// <summary>
        /// Gets or sets to Name
        /// </summary>
        public StringExporterDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets to FeeType
        /// </summary>
        public string FeeType { get; set; }

        /// <summary>
        /// Gets or sets to FeeSession
        /// </summary>
        public string FeeSession { get; set; }

        /// <summary>
        /// Gets or sets to FeeCode
        /// </summary>
        public string FeeCode { get; set; }

        /// <summary>
        /// Gets or sets to MarkupType
        /// </summary>
        public string MarkupType { get; set; }

        /// <summary>
        /// Gets or sets to Markup
        /// </summary>
        public string Markup { get; set; }

        /// <summary>
        /// Gets or sets to MarkupGrid
        /// </summary>
        public string MarkupGrid { get; set; }

        /// <summary>
        /// Gets or sets to UpchargeType
        /// </summary>
        public string UpchargeType { get; set; }

        /// <summary>
        /// Gets or sets to Upcharge
        /// </summary>
        public string Upcharge { get; set; }

        /// <summary>
        /// Gets or sets to CompoundingFeePerMinute
        /// </summary>
        public string CompoundingFeePerMinute { get; set; }

        /// <summary>
        /// Gets or sets to FixedCompoundFee
        /// </summary>
        public string FixedCompoundFee { get; set; }

        /// <summary>
        /// Gets or sets to BasePriceType
        /// </summary>
        public string BasePriceType { get; set; }

        /// <summary>
        /// Gets or sets to AltPriceType1
        /// </summary>
        public string AltPriceType1 { get; set; }

        /// <summary>
        /// Gets or sets to AltPriceType2
        /// </summary>
        public string AltPriceType2 { get; set; }

        /// <summary>
        /// Gets or sets to AltPriceType3
        /// </summary>
        public string AltPriceType3 { get; set; }

        /// <summary>
        /// Gets or sets to AltPriceType4
        /// </summary>
        public string AltPriceType4 { get; set; }

        /// <summary>
        /// Gets or sets to AltPriceType5
        /// </summary>
        public string AltPriceType5 { get; set; }

        /// <summary>
        /// Gets or sets to AltPriceType6
        /// </summary>
        public string AltPriceType6 { get; set; }

        /// <summary>
        /// Gets or sets to AltPriceType7
        /// </summary>
        public string AltPriceType7 { get; set; }

        /// <summary>
        /// Gets or sets to AltPriceType8
        /// </summary>
        public string AltPriceType8 { get; set; }

        /// <summary>
        /// Gets or sets to AltPriceType9
        /// </summary>
        public string AltPriceType9 { get; set; }

        /// <summary>
        /// Gets or sets to AltPriceType10
        /// </summary>
        public string AltPriceType10 { get; set; }

        /// <summary>
        /// Gets or sets to Negociated
        /// </summary>
        public string Negociated { get; set; }

        /// <summary>
        /// Gets or sets to FixedFee
        /// </summary>
        public string FixedFee { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// Gets or sets to UnitaryPrice
        /// </summary>
        public string UnitaryPrice { get; set; }

        /// <summary>
        /// Gets or sets the reset to default.
        /// </summary>
        /// <value>The reset to default.</value>
        public string ResetToDefault { get; set; }
    }
}
