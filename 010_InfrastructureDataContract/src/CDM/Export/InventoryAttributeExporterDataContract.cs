using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract InventoryAttribute
    /// </summary>
    public class InventoryAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
