using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract Configuration
    /// </summary>
    [XmlRoot("Configuration")]
    public class ConfigurationExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Value
        /// </summary>
        public string Value
        {
            // XmlSerializer writes only properties with a public getter and setter. Dropping the
            // setter silently removes this element from the export instead of raising an error.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets to OwnerCategory
        /// </summary>
        public string OwnerCategory
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets to OwnerUniqueId
        /// </summary>
        public string OwnerUniqueId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets to Parameter
        /// </summary>
        public ParameterAttributeExporterDataContract Parameter
        {
            // A null Parameter emits no element at all, so readers must handle a configuration
            // with no parameter reference.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted
        {
            get;
            set;
        }
    }
}
