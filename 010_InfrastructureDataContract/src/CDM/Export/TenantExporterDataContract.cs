using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract Tenant
    /// </summary>
    [XmlRoot("Tenant")]
    public class TenantExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets to Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets to TenantType
        /// </summary>
        public string TenantType { get; set; }

        /// <summary>
        /// Gets or sets to ParentId
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// Gets or sets to Establishment
        /// </summary>
        public EstablishmentAttributeExporterDataContract Establishment { get; set; }

        /// <summary>
        /// Gets or sets to PharmacyIndex
        /// </summary>
        public string PharmacyIndex { get; set; }

        /// <summary>
        /// Gets or sets to PharmacyAccreditation
        /// </summary>
        public string PharmacyAccreditation { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// Gets or sets to TimeZone
        /// </summary>
        public string TimeZone { get; set; }

        /// <summary>
        /// Gets or sets to Status
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets to LastStatusChange
        /// </summary>
        public string LastStatusChange { get; set; }

        /// <summary>
        /// Gets or sets to Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets to Configurations
        /// </summary>
        [XmlArrayItem("Configuration")]
        public ConfigurationExporterDataContract[] Configurations { get; set; }

        /// <summary>
        /// Gets or sets to TenantThirdPartyConfigurations
        /// </summary>
        [XmlArrayItem("TenantThirdPartyConfiguration")]
        public TenantThirdPartyConfigurationExporterDataContract[] TenantThirdPartyConfigurations { get; set; }

        /// <summary>
        /// Gets or sets to WorkStations
        /// </summary>
        [XmlArrayItem("WorkStation")]
        public WorkStationExporterDataContract[] WorkStations { get; set; }
    }
}
