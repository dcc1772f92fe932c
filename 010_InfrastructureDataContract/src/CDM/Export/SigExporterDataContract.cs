using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract Sig
    /// </summary>
    [XmlRoot("Sig")]
    public class SigExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Code
        /// </summary>
        public StringExporterDataContract Code { get; set; }

        /// <summary>
        /// Gets or sets to DecodedText
        /// </summary>
        public MultiCultureStringExporterDataContract DecodedText { get; set; }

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
