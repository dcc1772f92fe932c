using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract PrintingTemplate
    /// </summary>
    [XmlRoot("PrintingTemplate")]
    public class PrintingTemplateExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Name
        /// </summary>
        public string Name
        {
            // Every member here is a string, so the export carries values exactly as the caller
            // formatted them and performs no validation.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets to Description
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets to Width
        /// </summary>
        public string Width
        {
            // Width and Height stay strings, so numeric formatting, culture and units are fixed
            // before assignment, not by the serializer.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets to Height
        /// </summary>
        public string Height
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets to TemplateType
        /// </summary>
        public string TemplateType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets to TemplateContent
        /// </summary>
        public string TemplateContent
        {
            // XmlSerializer escapes markup in this string, so template content survives the round
            // trip as text rather than as nested elements.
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

        /// <summary>
        /// Gets or sets the reset to default.
        /// </summary>
        /// <value>The reset to default.</value>
        public string ResetToDefault { get; set; }
    }
}
