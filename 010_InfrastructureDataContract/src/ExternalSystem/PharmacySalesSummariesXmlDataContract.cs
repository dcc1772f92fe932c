/*
 * XmlSerializer shape with an "Export" root holding ReportSales. ReportSales holds one Summary
 * plus a list whose items are written as "ThirdParty" elements.
 */
namespace Infrastructure.DataContract.ExternalSystem
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("Export")]
    public class PharmacySalesSummariesXmlDataContract
    {
        public ReportSales ReportSales { get; set; }
    }

    public class ReportSales
    {
        public PharmacySummaryXmlDataContract Summary { get; set; }

        [XmlArrayItem("ThirdParty")]
        public List<PharmacySalesSummaryThirdPartyXmlDataContract> ThirdPartyDetails { get; set; }
    }
}
