using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Printing.Data;
using Infrastructure.DataContract.Messaging.MailDataContract;
using Spire.PdfViewer.Forms;

namespace Pharmacy.RichDocument
{
    /// <summary>
    /// Turns PDF documents into page images and page images into PDF documents.
    /// </summary>
    public static class RichImageDocument
    {
        /// <summary>
        /// Renders every page of the PDF as an image, first page first; the caller disposes them.
        /// </summary>
        public static IEnumerable<Image> ConvertPdf(byte[] pdfContent)
        {
            using (MemoryStream stream = new MemoryStream(pdfContent))
            {
                using (PdfDocumentViewer pdfViewer = new PdfDocumentViewer())
                {
                    pdfViewer.LoadFromStream(stream);
                    try
                    {
                        return pdfViewer.PageCount == 0 ? new Image[0] : pdfViewer.SaveAsImage(0, pdfViewer.PageCount - 1);
                    }
                    finally
                    {
                        pdfViewer.CloseDocument();
                    }
                }
            }
        }

        /// <summary>
        /// Makes a PDF with one Letter page per image, each image fitted to its page from the top
        /// left corner, keeping its aspect.
        /// </summary>
        public static byte[] PngToPdf(List<MemoryStream> pngStreams)
        {
            using (PdfDocument document = new PdfDocument())
            {
                foreach (var pngStream in pngStreams)
                {
                    // CanvasToPng returns its stream positioned at the end, so the image is read
                    // from a copy of the whole buffer.
                    using (XImage image = XImage.FromStream(new MemoryStream(pngStream.ToArray())))
                    {
                        PdfPage page = document.AddPage();
                        page.Size = PdfSharp.PageSize.Letter;
                        double fitRate = Math.Max(image.PointWidth / page.Width.Point, image.PointHeight / page.Height.Point);
                        using (XGraphics graphics = XGraphics.FromPdfPage(page))
                        {
                            graphics.DrawImage(image, 0, 0, image.PointWidth / fitRate, image.PointHeight / fitRate);
                        }
                    }
                }
                using (MemoryStream outStream = new MemoryStream())
                {
                    document.Save(outStream);
                    return outStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Makes a PDF attachment of the images, one page each, named after the image with a .pdf
        /// extension.
        /// </summary>
        public static AttachmentDataContract PngToAttachment(List<MemoryStream> pngStreams, string name)
        {
            using (MemoryStream pdfStream = new MemoryStream(PngToPdf(pngStreams)))
            {
                return new AttachmentDataContract(pdfStream, name + ".pdf");
            }
        }

        /// <summary>
        /// The fax as sent: the cover page that the server makes from the details, then the pages of the attachment
        /// (a PDF), in one PDF attachment named as the attachment.
        /// </summary>
        public static AttachmentDataContract GetCompleteFaxDocument(IPrescriptionServiceSimpleClient client, AttachmentDataContract attachment, FaxCoverPageDetailsDataContract faxCoverPageDetails)
        {
            var coverPage = client.GetFaxCoverPage(faxCoverPageDetails);
            using (PdfDocument document = new PdfDocument())
            {
                foreach (var content in coverPage.BinaryPdfContents)
                {
                    AddPages(document, content.BinaryPdfContents);
                }
                AddPages(document, attachment.ContentStream);

                using (MemoryStream outStream = new MemoryStream())
                {
                    document.Save(outStream, false);
                    outStream.Position = 0;
                    return new AttachmentDataContract(outStream, attachment.Name);
                }
            }
        }

        private static void AddPages(PdfDocument document, byte[] pdfContent)
        {
            using (PdfDocument source = PdfReader.Open(new MemoryStream(pdfContent), PdfDocumentOpenMode.Import))
            {
                foreach (PdfPage page in source.Pages)
                {
                    document.AddPage(page);
                }
            }
        }
    }
}
