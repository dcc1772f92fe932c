using System;
using System.IO;
using System.Security.Cryptography.Xml;
using System.ServiceModel.Channels;
using System.Xml;
using System.Xml.Serialization;
using Syrafen.Shared.DSQ;
using Syrafen.Shared.DSQ.Labs;
using Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestList;
using Syrafen.Shared.DSQ.MessageHelper;
using Xunit;

namespace Bilby.Tests
{
    /// <summary>
    /// The lab test list: the request is built and signed as the endpoint sends it, and a reply is read back.
    /// </summary>
    public class LaboratoryTestListTests
    {
        [Fact]
        public void Request_IsBuiltAndSignedBeforeSending()
        {
            var context = DsqTestContext.Create();
            var request = LaboratoryTestList.GenereInfoEntree(context, 50, new DateTime(2024, 1, 1), new DateTime(2024, 1, 31, 23, 59, 0));

            var body = new XmlDocument();
            using (var writer = body.CreateNavigator().AppendChild())
            {
                new XmlSerializer(typeof(POLB_IN354000QC)).Serialize(writer, request);
            }
            // The body goes out in a DSQMessage whose Body carries the Id the signature refers to.
            var envelope = new StringWriter();
            using (var writer = XmlWriter.Create(envelope))
            {
                new DSQMessage(MessageVersion.Soap11, "urn:hl7-org:v3:QueryLaboratoryTestResults", body, "Signature_E").WriteMessage(writer);
            }
            var signature = Syrafen.Shared.DSQ.MessageHelper.Signature.SigneXmlSignatureE(envelope.ToString());

            var sent = new XmlDocument();
            sent.LoadXml(envelope.ToString());
            var ns = new XmlNamespaceManager(sent.NameTable);
            ns.AddNamespace("s", "http://schemas.xmlsoap.org/soap/envelope/");
            ns.AddNamespace("hl7", "urn:hl7-org:v3");

            var sentBody = (XmlElement)sent.SelectSingleNode("/s:Envelope/s:Body", ns);
            Assert.Equal(request.id.root, sentBody.SelectSingleNode("hl7:POLB_IN354000QC/hl7:controlActEvent/hl7:queryByParameter/hl7:queryId/@root", ns).Value);
            Assert.Equal("3000000003", sentBody.SelectSingleNode("hl7:POLB_IN354000QC/hl7:controlActEvent/hl7:queryByParameter/hl7:parameterList/hl7:patientID/hl7:value/@extension", ns).Value);
            Assert.Equal("20240101000000", sentBody.SelectSingleNode("hl7:POLB_IN354000QC//hl7:specimenCollectedDateTimeRange/hl7:value/hl7:low/@value", ns).Value);
            Assert.Equal("12345", sentBody.SelectSingleNode("hl7:POLB_IN354000QC//hl7:asHealthCareProvider/hl7:id/@extension", ns).Value);

            // The body signature checks out against the certificate it was made with.
            var signedXml = new SignedXml(sent);
            signedXml.LoadXml(signature);
            Assert.Equal("#Signature_E", ((Reference)signedXml.SignedInfo.References[0]).Uri);
            Assert.True(signedXml.CheckSignature(DSQCertificate.ObjectCertificate, true));

            // Any change to the body after signing breaks the signature.
            sentBody.SelectSingleNode("hl7:POLB_IN354000QC/hl7:controlActEvent/hl7:queryByParameter/hl7:parameterList/hl7:patientID/hl7:value/@extension", ns).Value = "3000000004";
            signedXml = new SignedXml(sent);
            signedXml.LoadXml(signature);
            Assert.False(signedXml.CheckSignature(DSQCertificate.ObjectCertificate, true));
        }

        private const string Reply =
            "<POLB_IN364000QC xmlns='urn:hl7-org:v3' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' ITSVersion='XML_1.0'>" +
            "<controlActEvent><subject><observationReport>" +
            "<statusCode code='completed'/><effectiveTime value='20240115103000'/>" +
            "<inFulfillmentOf><placerGroup><id root='2.16.124.10.101.1.60.1.1' extension='REQ-42'/>" +
            "<subjectOf2><controlActEvent><author><assignedEntity><assignedPerson><name><family>Tremblay</family><given>Marie</given></name></assignedPerson></assignedEntity></author></controlActEvent></subjectOf2>" +
            "</placerGroup></inFulfillmentOf>" +
            "<component1><observationReport><code code='LAB' codeSystem='2.16.840.1.113883.2.20.3.82'/><title>Hématologie</title>" +
            "<specimen><specimen><productOf><specimenCollectionProcedureEvent><effectiveTime><low value='20240114080000'/></effectiveTime></specimenCollectionProcedureEvent></productOf></specimen></specimen>" +
            "<inFulfillmentOf><batteryRequest><code code='FSC' displayName='Formule sanguine'/></batteryRequest></inFulfillmentOf>" +
            "<pertinentInformation2><supportingClinicalObservationEvent><value xsi:type='INT' value='0'/></supportingClinicalObservationEvent></pertinentInformation2>" +
            "<pertinentInformation2><supportingClinicalObservationEvent><value xsi:type='INT' value='1'/></supportingClinicalObservationEvent></pertinentInformation2>" +
            "</observationReport></component1>" +
            "<component1><observationReport><code code='X' codeSystem='9.9'/>" +
            "<inFulfillmentOf><batteryRequest><code code='AUTRE'/></batteryRequest></inFulfillmentOf>" +
            "</observationReport></component1>" +
            "</observationReport></subject>" +
            "<queryAck><resultTotalQuantity value='1'/><resultCurrentQuantity value='1'/><resultRemainingQuantity value='0'/></queryAck>" +
            "<queryByParameter><queryId root='Q-1'/></queryByParameter>" +
            "</controlActEvent></POLB_IN364000QC>";

        [Fact]
        public void Reply_IsReadBackIntoTheTestList()
        {
            POLB_IN364000QC reply;
            using (var reader = new StringReader(Reply))
            {
                reply = (POLB_IN364000QC)new XmlSerializer(typeof(POLB_IN364000QC)).Deserialize(reader);
            }

            var tests = reply.ToDsqLaboratoryTestList();

            // The component outside the clinical-document code system gives no entry.
            var test = Assert.Single(tests);
            Assert.Equal("FSC", test.Code);
            Assert.Equal("Formule sanguine", test.Description);
            Assert.Equal("Hématologie", test.MotsClesDocumentClinique);
            Assert.Equal("completed", test.StatutRequete);
            Assert.Equal(new DateTime(2024, 1, 15, 10, 30, 0), test.EffectiveTime);
            Assert.Equal(new DateTime(2024, 1, 14, 8, 0, 0), test.DateHeurePrelevement);
            Assert.Equal("REQ-42", test.IdRequete);
            Assert.Equal("2.16.124.10.101.1.60.1.1", test.RootIdRequete);
            Assert.Equal("Tremblay", test.PrescriptorLastName);
            Assert.Equal("Marie", test.PrescriptorFirstName);
            // One abnormal observation marks the entry, whatever the others say.
            Assert.True(test.IndicateurAnormalite);
            Assert.Equal("Q-1", reply.controlActEvent.queryByParameter.queryId.root);
        }

        [Fact]
        public void ReplyWithIssues_ThrowsTheIssueText()
        {
            var context = DsqTestContext.Create();
            var reply = Message.CreateMessage(MessageVersion.Soap11, "*", new XmlTextReader(new StringReader(
                "<POLB_IN364000QC xmlns='urn:hl7-org:v3'><acknowledgement><acknowledgementDetail><code code='VALIDAT'/><text>NIU inconnu</text><location>patientID</location></acknowledgementDetail>" +
                "<acknowledgementDetail><code code='E001'/><text>Requête refusée</text></acknowledgementDetail></acknowledgement></POLB_IN364000QC>")));
            var inspector = new DSQMessageInspector { Interaction = Syrafen.Shared.DSQ.MessageHelper.Signature.InteractionsDsq.DL_POLB_IN364000QC_QueryLaboratoryTestList, Context = context };

            var exception = Assert.Throws<DsqException>(() => inspector.AfterReceiveReply(ref reply, null));

            Assert.Equal("VALIDAT - NIU inconnu\r\nlocation: patientID\r\nE001 - Requête refusée", exception.Message);
        }
    }
}
