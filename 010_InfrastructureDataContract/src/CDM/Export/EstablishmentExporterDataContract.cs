using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract Establishment
    /// </summary>
    [XmlRoot("Establishment")]
    public class EstablishmentExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets to Address
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets to City
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Gets or sets to Province
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// Gets or sets to Postalcode
        /// </summary>
        public string Postalcode { get; set; }

        /// <summary>
        /// Gets or sets to PhoneNumber
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets to FaxNumber
        /// </summary>
        public string FaxNumber { get; set; }

        /// <summary>
        /// Gets or sets to Active
        /// </summary>
        public string Active { get; set; }

        /// <summary>
        /// Gets or sets to Chain
        /// </summary>
        public ChainAttributeExporterDataContract Chain { get; set; }

        /// <summary>
        /// Gets or sets to EstablishmentType
        /// </summary>
        public EstablishmentTypeAttributeExporterDataContract EstablishmentType { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// Gets or sets the reset to default.
        /// </summary>
        /// <value>The reset to default.</value>
        public string ResetToDefault { get; set; }

        /// <summary>
        /// Gets or sets to BusinessName
        /// </summary>
        public string BusinessName
        {
            // This is the last member, so its element is written after ResetToDefault.
            // XmlSerializer emits members in declaration order, so moving this property changes
            // the element order that consumers reading by sequence see. A null value leaves out
            // the element entirely.
            get;
            set;
        }
    }
}
