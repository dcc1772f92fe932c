using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Class BaseExporterDataContract.
    /// </summary>
    public class BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to UniqueId
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        [XmlAttribute]
        public string UniqueId { get; set; }

        /// <summary>
        /// Comments
        /// </summary>
        [XmlAttribute]
        public string Comment;

        /// <summary>
        /// Gets or sets to Codesets
        /// </summary>
        /// <value>
        /// The codesets.
        /// </value>
        [XmlArrayItem("Codeset", Namespace = "jsonArray")]
        public CodesetExporterDataContract[] Codesets { get; set; }
    }
}
