using System.ComponentModel;
using Syrafen.Shared.Common;
using Xunit;

namespace Bilby.Data.Tests
{
    /// <summary>
    /// Strings quoted for a script literal, and enum members found by their description.
    /// </summary>
    public class StringExtensionTests
    {
        public enum Colour
        {
            [Description("Rouge")]
            Red = 1,
            [Description("Vert")]
            Green = 2
        }

        [Fact]
        public void JavascriptQuote_EscapesBackslashes()
        {
            Assert.Equal(@"'C:\\dossier\\'", @"C:\dossier\".JavascriptQuote());
            Assert.Equal(@"'l\'an\n'", "l'an\n".JavascriptQuote());
        }

        [Fact]
        public void GetEnumValue_GivesTheDefaultForAnUnknownDescription()
        {
            Assert.Equal(Colour.Green, "Vert".GetEnumValue<Colour>());
            Assert.Equal(default(Colour), "Bleu".GetEnumValue<Colour>());
        }
    }
}
