using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract WorkStationAttribute
    /// </summary>
    public class WorkStationAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
