using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract CardBeneficiary
    /// </summary>
    [XmlRoot("CardBeneficiary")]
    public class CardBeneficiaryExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Beneficiary
        /// </summary>
        public string Beneficiary { get; set; }

        /// <summary>
        /// Gets or sets to Card
        /// </summary>
        public CardAttributeExporterDataContract Card { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// Gets or sets the reset to default.
        /// </summary>
        /// <value>The reset to default.</value>
        public string ResetToDefault { get; set; }
    }
}
