using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract TenantAttribute
    /// </summary>
    public class TenantAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
