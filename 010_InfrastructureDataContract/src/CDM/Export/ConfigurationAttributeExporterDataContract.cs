using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract ConfigurationAttribute
    /// </summary>
    public class ConfigurationAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
