/*
 * Shapes a consent form for XML export under the root ConsentForm. Name and Text are nested string
 * contracts. Version, allowed states, duration, category and the deleted and reset flags are
 * strings written as given, and any left null are omitted.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("ConsentForm")]
    public class ConsentFormExporterDataContract : BaseExporterDataContract
    {
        public string Type { get; set; }
        public StringExporterDataContract Name { get; set; }
        public StringExporterDataContract Text { get; set; }
        public string Version { get; set; }
        public string AllowedStates { get; set; }
        public string AllowOnBehalf { get; set; }
        public string Duration { get; set; }
        public string Category { get; set; }
        public string Deleted { get; set; }
        public string ResetToDefault { get; set; }
    }

    public class ConsentFormAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
