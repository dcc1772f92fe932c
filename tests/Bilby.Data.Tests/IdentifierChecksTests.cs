using Syrafen.Shared.Common;
using Syrafen.Shared.DSQ.BusinessObjects;
using Xunit;

namespace Bilby.Data.Tests
{
    /// <summary>
    /// RAMQ number and postal code checks, and the lab status text read from Messages.
    /// </summary>
    public class IdentifierChecksTests
    {
        [Fact]
        public void RamqNumber_IsStrippedFormattedAndDecoded()
        {
            var ramq = new RAMQNumber("tres 6562-2512");

            Assert.True(ramq.IsValid);
            Assert.Equal("TRES65622512", ramq.Stripped);
            Assert.Equal("TRES 6562 2512", ramq.Formatted);
            Assert.Equal(65, ramq.Annee);
            // 50 is added to the month for women: 62 is December.
            Assert.Equal(12, ramq.Mois);
            Assert.Equal(25, ramq.Jour);
            Assert.False(ramq.EstSexeMasculin);
            Assert.True(new RAMQNumber("TRES 6512 2512").EstSexeMasculin);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("TRES 6512 251")]
        [InlineData("TRE1 6512 2512")]
        [InlineData("TRES 65X2 2512")]
        public void RamqNumber_RejectsBadInput(string number)
        {
            var ramq = new RAMQNumber(number);

            Assert.False(ramq.IsValid);
            Assert.Null(ramq.Formatted);
        }

        [Theory]
        [InlineData("h2x-1y4", true, "H2X 1Y4")]
        [InlineData("G1R 4P5", true, "G1R 4P5")]
        [InlineData("D2X 1Y4", false, null)]
        [InlineData("H2X 1Y", false, null)]
        [InlineData("H2X 1YY", false, null)]
        [InlineData("", false, null)]
        public void CodePostal_ValidatesAndFormats(string value, bool isValid, string formatted)
        {
            var codePostal = new CodePostal(value);

            Assert.Equal(isValid, codePostal.IsValid);
            Assert.Equal(formatted, codePostal.Formatted);
        }

        [Fact]
        public void LabStatus_IsReadFromMessages()
        {
            Assert.Equal("final", new DsqLaboratoryTestList { StatutRequete = " completed " }.StatutRequeteSelonLangue);
            Assert.Equal("partiel", new DsqLaboratoryTestList { StatutRequete = "active" }.StatutRequeteSelonLangue);
            Assert.Equal("en cours", new DsqLaboratoryTestList { Code = "SURGP", StatutRequete = "completed" }.StatutRequeteSelonLangue);
        }
    }
}
