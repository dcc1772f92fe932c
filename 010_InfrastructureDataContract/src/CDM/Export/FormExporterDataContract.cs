using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract Form
    /// </summary>
    [XmlRoot("Form")]
    public class FormExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Name
        /// </summary>
        public StringExporterDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets to Abbreviation
        /// </summary>
        public StringExporterDataContract Abbreviation { get; set; }

        /// <summary>
        /// Gets or sets to OralSolid
        /// </summary>
        public string OralSolid { get; set; }

        /// <summary>
        /// Gets or sets to IsAdminForm
        /// </summary>
        public string IsAdminForm { get; set; }

        /// <summary>
        /// Gets or sets to PackUnit
        /// </summary>
        public PackUnitAttributeExporterDataContract PackUnit { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }
    }
}
