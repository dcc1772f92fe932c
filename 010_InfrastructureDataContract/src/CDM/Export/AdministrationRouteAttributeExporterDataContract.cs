using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract AdministrationRouteAttribute
    /// </summary>
    public class AdministrationRouteAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
