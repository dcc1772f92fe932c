using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract CardAttribute
    /// </summary>
    public class CardAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
