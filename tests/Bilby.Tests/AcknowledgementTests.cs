using Syrafen.Shared.DSQ.Interractions;
using Xunit;

namespace Bilby.Tests
{
    /// <summary>
    /// The acknowledgement of a DSQ reply and the issues it lists.
    /// </summary>
    public class AcknowledgementTests
    {
        [Fact]
        public void LabAcknowledgement_ListsItsDetails()
        {
            var document = new HL7V3Document(
                "<LabCumulResp xmlns='urn:dsq-gouv-qc-ca:src-lab'><acknowledgement><typeCode code='AE'/>" +
                "<acknowledgementDetail><code code='NOPAT'/><text>Patient inconnu</text></acknowledgementDetail>" +
                "</acknowledgement></LabCumulResp>");

            Assert.Single(Acknowledgement.Parse(document).ParseDetectedIssues());
        }
    }
}
