using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract Codeset
    /// </summary>
    [XmlRoot("Codeset")]
    public class CodesetExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to ThirdParty
        /// </summary>
        public ThirdPartyAttributeExporterDataContract ThirdParty { get; set; }

        /// <summary>
        /// Gets or sets to CodeSystem
        /// </summary>
        public string CodeSystem { get; set; }

        /// <summary>
        /// Gets or sets to Value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets to Priority
        /// </summary>
        public string Priority { get; set; }

        /// <summary>
        /// Gets or sets to Province
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// Gets or sets to Description
        /// </summary>
        public StringExporterDataContract Description { get; set; }

        /// <summary>
        /// Gets or sets to Reference
        /// </summary>
        public ReferenceAttributeExporterDataContract Reference { get; set; }
    }

    /// <summary>
    /// Class ReferenceAttributeExporterDataContract.
    /// </summary>
    public class ReferenceAttributeExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Name
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }
    }
}
