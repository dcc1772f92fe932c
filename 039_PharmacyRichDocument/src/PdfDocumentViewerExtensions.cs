/*
 * Removes pages from a PDF that render as nearly all white. Spire's viewer renders each page to an
 * image and ContainsColorPixels tests it. PdfSharp then deletes the matching pages from a second
 * copy of the bytes, which is saved and returned. When no page qualifies, the input array is
 * returned unchanged.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Spire.PdfViewer.Forms;

namespace Pharmacy.RichDocument
{
    public static class PdfDocumentViewerExtensions
    {
        public static byte[] RemoveAllBlankPages(this byte[] pdfDocument)
        {
            using (MemoryStream memoryStream = new MemoryStream(pdfDocument))
            {
                using (PdfDocumentViewer pdfViewer = new PdfDocumentViewer())
                {
                    pdfViewer.LoadFromStream(memoryStream);
                    var blackPageList = GetListOfBlackPageIndex(pdfViewer);
                    if (blackPageList != null && blackPageList.Any())
                    {
                        // PdfSharp opens its own stream over the original bytes; the viewer is
                        // only used to pick the indexes to delete.
                        using (var pdfSharpDocument = PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(pdfDocument)))
                        {
                            // Deleting from the highest index down keeps the remaining lower
                            // indexes pointing at the same pages.
                            foreach (var pageIndex in blackPageList.OrderByDescending(i => i).ToArray())
                            {
                                // At least one page is always kept: once only one remains, further
                                // blank indexes are skipped.
                                if (pdfSharpDocument.PageCount > 1)
                                    pdfSharpDocument.Pages.RemoveAt(pageIndex);
                            }
                            using (MemoryStream newPdfDocument = new MemoryStream())
                            {
                                pdfSharpDocument.Save(newPdfDocument);
                                pdfDocument = newPdfDocument.ToArray();
                                newPdfDocument.Close();
                            }
                            pdfSharpDocument.Close();
                        }
                    }
                    pdfViewer.CloseDocument();

                }
                memoryStream.Close();
            }
            return pdfDocument;
        }

        /// <summary>
        /// Counts pixels whose red, green and blue are not all above 250 and returns true as soon
        /// as the count reaches 11. An image with no pixels, or with 10 or fewer such pixels,
        /// returns false.
        /// </summary>
        public static bool ContainsColorPixels(Image img)
        {
            int colorPixelFound = 0;
            using (Bitmap bmp = new Bitmap(img))
            {
                // column runs over the width and row over the height, and GetPixel takes the
                // column first.
                for (int column = 0; column < img.Width; column++)
                {
                    for (int row = 0; row < img.Height; row++)
                    {
                        Color pixel = bmp.GetPixel(column, row);
                        if (!(pixel.B > 250 && pixel.G > 250 && pixel.R > 250))
                            colorPixelFound++;
                        if (colorPixelFound > 10) // after 10 pixels stop check, no need to verify the rest
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns zero-based indexes of pages whose rendered image fails ContainsColorPixels, or
        /// an empty array for a null viewer or a document without pages.
        /// </summary>
        private static int[] GetListOfBlackPageIndex(PdfDocumentViewer pdfViewer)
        {
            if (pdfViewer == null || pdfViewer.PageCount == 0)
                return new int[] { };

            // PDF viewer page index always start from 0
            int lastPageID = pdfViewer.PageCount - 1;
            System.Collections.Generic.List<int> blackPageList = new System.Collections.Generic.List<int>();
            for (int pageIndex = 0; pageIndex <= lastPageID; pageIndex++)
            {
                using (Image bmp = pdfViewer.SaveAsImage(pageIndex))
                {
                    if (!ContainsColorPixels(bmp))
                        blackPageList.Add(pageIndex);
                }

            }
            return blackPageList.ToArray();
        }
    }
}
