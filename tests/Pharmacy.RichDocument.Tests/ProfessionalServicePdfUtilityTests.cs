using System;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using PdfSharp.Snippets.Font;
using Xunit;

namespace Pharmacy.RichDocument.Tests
{
    public class ProfessionalServicePdfUtilityTests
    {
        static ProfessionalServicePdfUtilityTests()
        {
            // Arial is not installed here: PDFsharp's own fail-safe resolver supplies its bundled font.
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new FailsafeFontResolver();
        }

        /// <summary>
        /// The date as the report writes it: two bytes per character, the Arial glyph index of each.
        /// </summary>
        private static string GlyphString(DateTime date)
        {
            return string.Concat(date.ToString("yyyy-MM-dd").Select(c => "\0" + (char)(c == '-' ? 16 : c - '0' + 19)));
        }

        private static string ToHex(string glyphs)
        {
            return string.Concat(glyphs.Select(c => ((int)c).ToString("X2")));
        }

        private static byte[] WriteReport(DateTime serviceDate)
        {
            using (var document = new PdfDocument())
            {
                var page = document.AddPage();
                using (var graphics = XGraphics.FromPdfPage(page))
                {
                    graphics.DrawString("Service", new XFont("Arial", 9), XBrushes.Black, 10, 10);
                }
                var fontName = page.Resources.Elements.GetDictionary("/Font").Elements.Keys.First();
                var content = page.Contents.AppendContent();
                content.CreateStream(Encoding.ASCII.GetBytes(
                    "BT " + fontName + " 9 Tf 72 700 Td <" + ToHex(GlyphString(serviceDate)) + "> Tj ET"));
                using (var stream = new MemoryStream())
                {
                    document.Save(stream);
                    return stream.ToArray();
                }
            }
        }

        [Fact]
        public void ReplaceServiceDate_RewritesTheDateOnPageOneInTheAddedFont()
        {
            var oldDate = new DateTime(2023, 4, 5);
            var newDate = new DateTime(2024, 11, 30);
            var original = WriteReport(oldDate);

            var result = ProfessionalServicePdfUtility.ReplaceServiceDate(original, oldDate, newDate);

            using (var document = PdfReader.Open(new MemoryStream(result), PdfDocumentOpenMode.Import))
            {
                var page = document.Pages[0];
                var operators = ContentReader.ReadContent(page).OfType<COperator>().ToList();
                var texts = operators.Where(o => o.OpCode.OpCodeName == OpCodeName.Tj)
                    .SelectMany(o => o.Operands.OfType<CString>()).Select(s => s.Value).ToList();
                Assert.Contains(texts, t => t.Contains(GlyphString(newDate)));
                Assert.DoesNotContain(texts, t => t.Contains(GlyphString(oldDate)));

                // The Tf before the date now names the Arial font that the utility added to the page.
                var dateIndex = operators.FindIndex(o => o.OpCode.OpCodeName == OpCodeName.Tj
                    && o.Operands.OfType<CString>().Any(s => s.Value.Contains(GlyphString(newDate))));
                var fontSwitch = operators.Take(dateIndex).Last(o => o.OpCode.OpCodeName == OpCodeName.Tf);
                var fontsBefore = PdfReader.Open(new MemoryStream(original), PdfDocumentOpenMode.Import)
                    .Pages[0].Resources.Elements.GetDictionary("/Font").Elements.Keys;
                Assert.DoesNotContain(fontSwitch.Operands.OfType<CName>().Single().Name, fontsBefore);
            }
        }
    }
}
