/*
 * Province export and its reference form; neither adds any members to the shared base.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("Province")]
    public class ProvinceExporterDataContract : BaseExporterDataContract
    {
    }

    public class ProvinceAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
