// Stand-in for MigraDoc rendering (MigraDoc.Rendering): PdfDocumentRenderer, written from the callers. A plain
// renderer: each section gets as many pages of its size as its lines need; the text is not drawn.
using System;
using System.Linq;
using MigraDoc.DocumentObjectModel;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace MigraDoc.Rendering
{
    public class PdfDocumentRenderer
    {
        public Document Document { get; set; }

        /// <summary>
        /// The PDF made by RenderDocument.
        /// </summary>
        public PdfDocument PdfDocument { get; private set; }

        public void RenderDocument()
        {
            if (Document == null)
                throw new InvalidOperationException("The renderer has no document.");

            PdfDocument = new PdfDocument();
            foreach (var section in Document.Sections)
            {
                section.PageSetup.GetPageSize(out var width, out var height);
                var usable = height - section.PageSetup.TopMargin.Point - section.PageSetup.BottomMargin.Point;
                var lines = 0;
                var linesPerPage = 1;
                foreach (var paragraph in section.Paragraphs)
                {
                    var lineHeight = Math.Max(1, paragraph.Format.Font.Size.Point * 1.2);
                    linesPerPage = Math.Max(linesPerPage, (int)(usable / lineHeight));
                    lines += paragraph.Text.Split('\n').Length;
                }

                var pages = Math.Max(1, (lines + linesPerPage - 1) / linesPerPage);
                for (var i = 0; i < pages; i++)
                {
                    var page = PdfDocument.AddPage();
                    page.Width = XUnit.FromPoint(width);
                    page.Height = XUnit.FromPoint(height);
                }
            }
        }
    }
}
