using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract WorkStation
    /// </summary>
    [XmlRoot("WorkStation")]
    public class WorkStationExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Address
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets to Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// Gets or sets to Tenant
        /// </summary>
        public TenantAttributeExporterDataContract Tenant { get; set; }

        /// <summary>
        /// Gets or sets to Configurations
        /// </summary>
        [XmlArrayItem("Configuration")]
        public ConfigurationExporterDataContract[] Configurations { get; set; }
    }
}
