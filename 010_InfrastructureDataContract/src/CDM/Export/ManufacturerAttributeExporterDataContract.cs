using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract ManufacturerAttribute
    /// </summary>
    public class ManufacturerAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
