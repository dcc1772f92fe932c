/*
 * Declares an empty CompoundingDetail root type and an empty attribute contract that carries only
 * base class content.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("CompoundingDetail")]
    public class CompoundingDetailExporterDataContract
    {
    }

    public class CompoundingDetailAttributeExporterDataContract : BaseExporterDataContract
    { 
    }
}
