using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract ProfessionalTypeAttribute
    /// </summary>
    public class ProfessionalTypeAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
