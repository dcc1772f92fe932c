/*
 * Declares an empty CompoundingType root type and an empty attribute contract that carries only
 * base class content.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("CompoundingType")]
    public class CompoundingTypeExporterDataContract
    {
    }

    public class CompoundingTypeAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
