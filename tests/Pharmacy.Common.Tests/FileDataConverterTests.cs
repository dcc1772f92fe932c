namespace Pharmacy.Common.Tests
{
    using Infrastructure.DataContract.Enum;
    using Pharmacy.Common.Converter;
    using Xunit;

    /// <summary>
    /// Format detection of stored content and its rewrite for the reporting server.
    /// </summary>
    public class FileDataConverterTests
    {
        [Theory]
        [InlineData("<!DOCTYPE html><html><body>x</body></html>", EnumFileType.Html)]
        [InlineData("{\\rtf1\\ansi x}", EnumFileType.Rtf)]
        [InlineData("Take <b>two</b> daily", EnumFileType.LeanHtml)]
        [InlineData(" <!DOCTYPE html><p>x</p>", EnumFileType.LeanHtml)]
        [InlineData("Take 2 < 3 daily", EnumFileType.PlainTxt)]
        public void GetDataType_DetectsTheFormatInOrder(string data, EnumFileType expected)
        {
            Assert.Equal(expected, FileDataConverter.GetDataType(data));
        }

        [Fact]
        public void ToSsrsSupportedFormat_RewritesPixelFontsFontFamiliesAndStruckText()
        {
            string html = "<p style=\"font-size: 16px\"><span style=\"font-family: 'Segoe UI'\">a</span><span style=\"text-decoration: line-through;\">old</span></p>";

            string result = FileDataConverter.ToSsrsSupportedFormat(html);

            Assert.Equal("<p style=\"font-size: 12.00pt;\"><span style=\"font-family: Segoe UI\">a</span><span style=\"\"><S>old</S></span></p>", result);
        }
    }
}
