using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract EstablishmentType
    /// </summary>
    [XmlRoot("EstablishmentType")]
    public class EstablishmentTypeExporterDataContract : BaseExporterDataContract
    {
    }
}
