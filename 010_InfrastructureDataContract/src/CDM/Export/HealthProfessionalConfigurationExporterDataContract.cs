/*
 * Shapes a health professional configuration for XML export. It links the professional through an
 * attribute contract and holds the deleted, reset and professional services values as strings.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("HealthProfessionalConfiguration")]
    public class HealthProfessionalConfigurationExporterDataContract : BaseExporterDataContract
    {
        public HealthProfessionalAttributeExporterDataContract HealthProfessional { get; set; }

        public string Deleted { get; set; }

        public string ResetToDefault { get; set; }

        public string ProfessionalServices { get; set; }
    }
}
