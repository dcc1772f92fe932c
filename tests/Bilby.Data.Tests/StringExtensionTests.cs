using Syrafen.Shared.Common;
using Xunit;

namespace Bilby.Data.Tests
{
    /// <summary>
    /// Strings quoted for a script literal.
    /// </summary>
    public class StringExtensionTests
    {
        [Fact]
        public void JavascriptQuote_EscapesBackslashes()
        {
            Assert.Equal(@"'C:\\dossier\\'", @"C:\dossier\".JavascriptQuote());
            Assert.Equal(@"'l\'an\n'", "l'an\n".JavascriptQuote());
        }
    }
}
