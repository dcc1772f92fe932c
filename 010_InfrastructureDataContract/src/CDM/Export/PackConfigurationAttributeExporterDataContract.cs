using System.Xml.Serialization;


namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract PackConfigurationAttribute
    /// </summary>
    public class PackConfigurationAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
