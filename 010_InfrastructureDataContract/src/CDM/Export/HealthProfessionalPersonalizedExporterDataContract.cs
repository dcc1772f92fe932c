/*
 * Shapes a health professional's additional information for XML export, keyed by the
 * professional's attribute contract, with the deleted flag as a string.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("HealthProfessionalPersonalized")]
    public class HealthProfessionalPersonalizedExporterDataContract : BaseExporterDataContract
    {
        public HealthProfessionalAttributeExporterDataContract HealthProfessional { get; set; }
        public string Deleted { get; set; }
        public string AdditionalInfo { get; set; }
    }
}
