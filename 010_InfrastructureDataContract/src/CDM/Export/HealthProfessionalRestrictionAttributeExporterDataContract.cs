using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract HealthProfessionalRestrictionAttribute
    /// </summary>
    public class HealthProfessionalRestrictionAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
