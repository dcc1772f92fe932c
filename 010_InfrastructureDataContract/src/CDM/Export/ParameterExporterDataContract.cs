using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract Parameter
    /// </summary>
    [XmlRoot("Parameter")]
    public class ParameterExporterDataContract : BaseExporterDataContract
    {
    }
}
