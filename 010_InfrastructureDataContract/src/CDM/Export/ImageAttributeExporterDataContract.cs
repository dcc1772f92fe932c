using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract ImageAttribute
    /// </summary>
    public class ImageAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
