using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract HealthProfessionalLicenseAttribute
    /// </summary>
    public class HealthProfessionalLicenseAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
