/*
 * Shapes one specialty entry of a health professional for XML export, with the specialty and the
 * deleted and reset flags as strings. The empty attribute class serializes only base class
 * content.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("HealthProfessionalSpecialty")]
    public class HealthProfessionalSpecialtyExporterDataContract : BaseExporterDataContract
    {
        public HealthProfessionalAttributeExporterDataContract HealthProfessional { get; set; }
        public string Specialty { get; set; }
        public string Deleted { get; set; }
        public string ResetToDefault { get; set; }
    }

    public class HealthProfessionalSpecialtyAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
