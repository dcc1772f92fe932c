/*
 * Declares the ListItem export root and its empty attribute reference type; both carry only base
 * class content.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("ListItem")]
    public class ListItemExporterDataContract : BaseExporterDataContract
    {
    }

    public class ListItemAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
