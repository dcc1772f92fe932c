/*
 * Pack configuration detail filter with a flag for including personalized data and a last sync
 * time; both values are written as XML attributes.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class PackConfigurationDetailExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public bool IncludePersonalized { get; set; }
        [XmlAttribute]
        public DateTime LastSyncTime { get; set; }
    }
}
