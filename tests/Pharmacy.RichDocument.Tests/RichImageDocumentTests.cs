using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Pharmacy.RichDocument.Tests
{
    public class RichImageDocumentTests
    {
        private static MemoryStream Png(int width, int height)
        {
            var stream = new MemoryStream();
            using (var bitmap = new Bitmap(width, height))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                    graphics.Clear(Color.SteelBlue);
                bitmap.Save(stream, ImageFormat.Png);
            }
            // Left at the end, as CanvasToPng leaves its streams.
            return stream;
        }

        [Fact]
        public void PngToPdf_GivesOneLetterPagePerImage()
        {
            var pdf = RichImageDocument.PngToPdf(new List<MemoryStream> { Png(1700, 2200), Png(2200, 1700) });

            using (var document = PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Import))
            {
                Assert.Equal(2, document.PageCount);
                Assert.Equal(612, document.Pages[1].Width.Point, 1);
                Assert.Equal(792, document.Pages[1].Height.Point, 1);
            }
        }

        [Fact]
        public void PngToAttachment_GivesAPdfAttachmentNamedAfterTheImage()
        {
            var attachment = RichImageDocument.PngToAttachment(new List<MemoryStream> { Png(850, 1100) }, "Scan 3");

            Assert.Equal("Scan 3.pdf", attachment.Name);
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(attachment.ContentStream, 0, 4));
        }
    }
}
