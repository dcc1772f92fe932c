using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract EstablishmentAttribute
    /// </summary>
    public class EstablishmentAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
