using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract ChainAttribute
    /// </summary>
    public class ChainAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
