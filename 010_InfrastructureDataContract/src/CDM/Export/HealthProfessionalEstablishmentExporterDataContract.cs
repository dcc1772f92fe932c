/*
 * Shapes the link between a health professional and an establishment for XML export, with each
 * side given by its attribute contract plus a deleted flag. The second class is an empty reference
 * type.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("HealthProfessionalEstablishment")]
    public class HealthProfessionalEstablishmentExporterDataContract : BaseExporterDataContract
    {
        public HealthProfessionalAttributeExporterDataContract HealthProfessional { get; set; }

        public EstablishmentAttributeExporterDataContract Establishment { get; set; }

        public string Deleted { get; set; }
    }

    public class HealthProfessionalEstablishmentAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
