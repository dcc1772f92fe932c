using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract AllergenTypeDetail
    /// </summary>
    [XmlRoot("AllergenTypeDetail")]
    public class AllergenTypeDetailExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// Gets or sets to AllergenType
        /// </summary>
        public AllergenTypeAttributeExporterDataContract AllergenType { get; set; }

        /// <summary>
        /// Gets or sets to Description
        /// </summary>
        public StringExporterDataContract Description { get; set; }

        /// <summary>
        /// Gets or sets to ClinicalProblemsType
        /// </summary>
        public string ClinicalProblemsType { get; set; }

        /// <summary>
        /// Gets or sets to AllergyIntoleranceType
        /// </summary>
        public string AllergyIntoleranceType { get; set; }

        /// <summary>
        /// Gets or sets to Deleted
        /// </summary>
        public string Deleted { get; set; }
    }
}
