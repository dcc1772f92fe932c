using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract PackSizeAttribute
    /// </summary>
    public class PackSizeAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
