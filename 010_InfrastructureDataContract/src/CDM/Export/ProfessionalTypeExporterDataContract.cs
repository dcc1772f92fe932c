using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    ///     Data contract ProfessionalType
    /// </summary>
    [XmlRoot("ProfessionalType")]
    public class ProfessionalTypeExporterDataContract : BaseExporterDataContract
    {
    }
}
