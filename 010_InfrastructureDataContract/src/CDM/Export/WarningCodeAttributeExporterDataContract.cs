using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract WarningCodeAttribute
    /// </summary>
    public class WarningCodeAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
