using System;
using System.IO;
using System.Xml.Serialization;
using Syrafen.Shared.DSQ.Labs;
using Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestResultsCumul;
using Xunit;

namespace Bilby.Tests
{
    /// <summary>
    /// The cumulative lab results: a reply is read back into the list that BilbyObject returns.
    /// </summary>
    public class LaboratoryTestResultsCumulTests
    {
        private const string Reply =
            "<POLB_IN354000QCResponse xmlns='urn:hl7-org:v3' xmlns:hl7='urn:hl7-org:v3' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>" +
            "<LabCumulResp xmlns='urn:dsq-gouv-qc-ca:src-lab'><controlActEvent>" +
            "<queryAck><resultTotalQuantity xmlns='urn:hl7-org:v3' value='2'/><resultCurrentQuantity xmlns='urn:hl7-org:v3' value='2'/><resultRemainingQuantity xmlns='urn:hl7-org:v3' value='0'/></queryAck>" +
            "<subject><result><orderId root='2.16.124' extension='REQ-7'/><orderTestCode code='GLU' displayName='Glucose'/><laboratory>CHUM</laboratory>" +
            "<effectiveTime value='20240115103000'/><chapterName>Biochimie</chapterName><chapterSortKey>01</chapterSortKey>" +
            "<code code='GLUC' displayName='Glucose à jeun'><originalText xmlns='urn:hl7-org:v3'>Glycémie</originalText></code>" +
            "<value xsi:type='hl7:PQ' value='5.2' unit='mmol/L'/><rangeLow value='3.6' unit='mmol/L'/><rangeHigh value='6.1' unit='mmol/L'/></result></subject>" +
            "<subject><result><orderId extension='REQ-8'/><value xsi:type='hl7:ST'>Négatif</value><rangeText>Négatif</rangeText></result></subject>" +
            "</controlActEvent></LabCumulResp></POLB_IN354000QCResponse>";

        [Fact]
        public void Reply_IsReadBackIntoTheCumulativeResults()
        {
            POLB_IN354000QCResponse reply;
            using (var reader = new StringReader(Reply))
            {
                reply = (POLB_IN354000QCResponse)new XmlSerializer(typeof(POLB_IN354000QCResponse)).Deserialize(reader);
            }

            var results = reply.Item.ToDsqLaboratoryTestList();

            Assert.Equal(2, results.Count);
            Assert.Equal("REQ-7", results[0].OrderId);
            Assert.Equal("GLU", results[0].OrderTestCode);
            Assert.Equal("CHUM", results[0].LabOrgName);
            Assert.Equal(new DateTime(2024, 1, 15, 10, 30, 0), results[0].EffectiveTime);
            Assert.Equal("Glycémie", results[0].CodeOriginalText);
            Assert.Equal("PQ / 5.2 /  / mmol/L", results[0].Value.ToString());
            Assert.Equal(6.1m, results[0].RangeHigh.Value);
            // A text result keeps its string and no quantity.
            Assert.Equal("Négatif", results[1].Value.ValueString);
            Assert.Equal("ST", results[1].RangeString.Type);
            Assert.Null(results[1].RangeLow);
        }
    }
}
