using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract ClassificationAttribute
    /// </summary>
    public class ClassificationAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
