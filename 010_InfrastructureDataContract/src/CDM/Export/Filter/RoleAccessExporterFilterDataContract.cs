/*
 * Role access filter narrowed to one role, whose identifier is written as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class RoleAccessExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public Guid RoleUniqueId{ get; set; }
    }
}
