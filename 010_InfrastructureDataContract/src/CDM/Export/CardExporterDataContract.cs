using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract Card
    /// </summary>
    [XmlRoot("Card")]
    public class CardExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Name
        /// </summary>
        public StringExporterDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets to Canvas
        /// </summary>
        public string Canvas { get; set; }

        /// <summary>
        /// Gets or sets to Background_FR
        /// </summary>
        public DataImageExporterDataContract Background_FR { get; set; }

        /// <summary>
        /// Gets or sets to Background_EN
        /// </summary>
        public DataImageExporterDataContract Background_EN { get; set; }

        /// <summary>
        /// Gets or sets to Provincial
        /// </summary>
        public string Provincial { get; set; }

        /// <summary>
        /// Gets or sets to CardBeneficiaries
        /// </summary>
        [XmlArrayItem("CardBeneficiary", Namespace = "jsonArray")]
        public CardBeneficiaryExporterDataContract[] CardBeneficiaries { get; set; }

        /// <summary>
        /// Gets or sets to ThirdParty
        /// </summary>
        public ThirdPartyAttributeExporterDataContract ThirdParty { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// Gets or sets to AvailabilityDate
        /// </summary>
        public string AvailabilityDate { get; set; }

        /// <summary>
        /// Gets or sets to PlanType
        /// </summary>
        public string PlanType { get; set; }

        /// <summary>
        /// Gets or sets to PlanTypeValue
        /// </summary>
        public string PlanTypeValue { get; set; }

        /// <summary>
        /// Gets or sets to ClaimNextInsurer
        /// </summary>
        public string ClaimNextInsurer { get; set; }

        /// <summary>
        /// Gets or sets the reset to default.
        /// </summary>
        /// <value>The reset to default.</value>
        public string ResetToDefault { get; set; }

        /// <summary>
        /// Gets or sets to PriceCode
        /// </summary>
        public string PriceCode { get; set; }
    }
}
