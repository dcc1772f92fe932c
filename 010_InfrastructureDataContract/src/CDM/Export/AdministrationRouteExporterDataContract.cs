using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract AdministrationRoute
    /// </summary>
    [XmlRoot("AdministrationRoute")]
    public class AdministrationRouteExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Name
        /// </summary>
        public StringExporterDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }
    }
}
