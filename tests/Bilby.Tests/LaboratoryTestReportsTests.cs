using System;
using System.Linq;
using System.Text;
using Syrafen.Shared.DSQ;
using Syrafen.Shared.DSQ.Labs;
using Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestReports;
using Xunit;

namespace Bilby.Tests
{
    /// <summary>
    /// The lab report reply: the CDA document travels base64-encoded behind MIME header lines.
    /// </summary>
    public class LaboratoryTestReportsTests
    {
        private const string ClinicalDocument =
            "<ClinicalDocument xmlns='urn:hl7-org:v3'>" +
            "<code code='LAB-HEM' displayName='Hématologie'/><effectiveTime value='20240115103000'/>" +
            "<custodian><assignedCustodian><representedCustodianOrganization><name>Laboratoire du CHU</name></representedCustodianOrganization></assignedCustodian></custodian>" +
            "<participant2><associatedEntity><associatedPerson><name><given>Marie</given><family>Tremblay</family></name></associatedPerson></associatedEntity></participant2>" +
            "<inFulfillmentOf><order classCode='ACT'><id root='2.16.124.10.101.1.60.1.1' extension='REQ-42'/></order></inFulfillmentOf>" +
            "<documentationOf><serviceEvent><effectiveTime><low value='20240114080000'/></effectiveTime></serviceEvent></documentationOf>" +
            "<component><structuredBody><component><section><title>Résultats</title><text mediaType='TEXT/PLAIN'>Hb 140 g/L</text></section></component></structuredBody></component>" +
            "</ClinicalDocument>";

        private static POCD_IN364001QC Reply(params string[] texts)
        {
            return new POCD_IN364001QC
            {
                controlActEvent = new POCD_IN364001QCQUQI_MT120006QCControlActEvent
                {
                    subject = texts.Select(t => new POCD_IN364001QCQUQI_MT120006QCSubject2
                    {
                        ClinicalDocumentMessage = new POCD_MT000002QCClinicalDocumentMetadata { statusCode = new CS { code = "completed" }, text = new ED { Text = new[] { t } } }
                    }).ToArray()
                }
            };
        }

        private static string MimeText()
        {
            var base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(ClinicalDocument));
            var lines = Enumerable.Range(0, (base64.Length + 75) / 76).Select(i => base64.Substring(i * 76, Math.Min(76, base64.Length - i * 76)));
            return "MIME-Version: 1.0\r\nContent-Type: application/xml; charset=\"UTF-8\"\r\nContent-Transfer-Encoding: base64\r\n" +
                   "Content-Disposition: inline\r\nContent-Description: CDA document\r\n\r\n" + string.Join("\r\n", lines) + "\r\n";
        }

        [Fact]
        public void Reply_IsDecodedIntoTheReport()
        {
            var report = Reply(MimeText()).ToDsqLaboratoryTestReport();

            Assert.Equal("completed", report.StatutRequete);
            Assert.Equal("LAB-HEM", report.Code);
            Assert.Equal("Hématologie", report.Description);
            Assert.Equal(new DateTime(2024, 1, 15, 10, 30, 0), report.EffectiveTime);
            Assert.Equal("REQ-42", report.IdRequete);
            Assert.Equal("Laboratoire du CHU", report.LaboratoryName);
            Assert.Equal("Tremblay", report.PrescriptorLastName);
            Assert.Equal("Marie", report.PrescriptorFirstName);
            Assert.Equal(new DateTime(2024, 1, 14, 8, 0, 0), report.DateHeurePrelevement);
            var document = Assert.Single(report.Documents);
            Assert.Equal("Résultats", document.Title);
            Assert.Equal("text/plain", document.MediaType);
            Assert.Equal("Hb 140 g/L", document.Donnees);
        }

        [Fact]
        public void Reply_WithSeveralDocuments_IsRefused()
        {
            Assert.Equal("More than one subject", Assert.Throws<DsqException>(() => Reply(MimeText(), MimeText()).ToDsqLaboratoryTestReport()).Message);
        }
    }
}
