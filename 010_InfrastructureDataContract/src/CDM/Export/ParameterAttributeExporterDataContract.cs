using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract ParameterAttribute
    /// </summary>
    public class ParameterAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
