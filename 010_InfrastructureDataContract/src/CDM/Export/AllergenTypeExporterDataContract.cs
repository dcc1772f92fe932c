using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract AllergenType
    /// </summary>
    [XmlRoot("AllergenType")]
    public class AllergenTypeExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets to Name
        /// </summary>
        public StringExporterDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// Gets or sets to AllergenTypeDetails
        /// </summary>
        [XmlArrayItem(Namespace = "jsonArray", ElementName = "AllergenTypeDetail")]
        public AllergenTypeDetailExporterDataContract[] AllergenTypeDetails { get; set; }
    }
}
