using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract EstablishmentTypeAttribute
    /// </summary>
    public class EstablishmentTypeAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
