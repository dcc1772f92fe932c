using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract Image
    /// </summary>
    [XmlRoot("Image")]
    public class ImageExporterDataContract : BaseExporterDataContract
    {
    }
}
