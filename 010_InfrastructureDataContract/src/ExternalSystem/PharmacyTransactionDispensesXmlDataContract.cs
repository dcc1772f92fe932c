/*
 * Root of the export document: XmlRoot names it Export, each dispense is written as a Dispense
 * element, and the transfer statistics are included alongside.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    [XmlRoot("Export")]
    public class PharmacyTransactionDispensesXmlDataContract
    {
        [XmlArrayItem("Dispense")]
        public List<PharmacyDispenseXmlDataContract> Dispenses { get; set; }
        public StatisticsXmlDataContract Statistics { get; set; }
    }
}
