using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract SigAttribute
    /// </summary>
    public class SigAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
