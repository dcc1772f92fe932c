using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract HealthProfessionalAttribute
    /// </summary>
    public class HealthProfessionalAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
