// Stand-in for Spire.PDF (Spire.Pdf, Spire.Pdf.Graphics): pages with images drawn on them and their printing,
// written from the callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using Spire.Pdf.Graphics;

namespace Spire.Pdf.Graphics
{
    /// <summary>
    /// Page sizes in points.
    /// </summary>
    public static class PdfPageSize
    {
        public static readonly SizeF Letter = new SizeF(612, 792);
        public static readonly SizeF Legal = new SizeF(612, 1008);
        public static readonly SizeF A4 = new SizeF(595, 842);
    }

    /// <summary>
    /// The margins of a page, in points.
    /// </summary>
    public class PdfMargins
    {
        public PdfMargins(float margin)
        {
            Left = Top = Right = Bottom = margin;
        }

        public float Left { get; set; }

        public float Top { get; set; }

        public float Right { get; set; }

        public float Bottom { get; set; }
    }

    /// <summary>
    /// An image to draw on a page: its bitmap and its size in points.
    /// </summary>
    public class PdfImage : IDisposable
    {
        private PdfImage(Image image)
        {
            Image = image;
            PhysicalDimension = new SizeF(image.Width * 72f / image.HorizontalResolution, image.Height * 72f / image.VerticalResolution);
        }

        public Image Image { get; private set; }

        public SizeF PhysicalDimension { get; private set; }

        public static PdfImage FromStream(Stream stream)
        {
            // The bitmap is copied so that it does not depend on the stream once that is closed.
            using (var source = Image.FromStream(stream))
            {
                var copy = new Bitmap(source);
                copy.SetResolution(source.HorizontalResolution, source.VerticalResolution);
                return new PdfImage(copy);
            }
        }

        public void Dispose()
        {
            Image.Dispose();
        }
    }

    /// <summary>
    /// The drawing surface of a page: the images drawn on it, where, in points.
    /// </summary>
    public class PdfCanvas
    {
        private readonly List<KeyValuePair<PdfImage, RectangleF>> _images = new List<KeyValuePair<PdfImage, RectangleF>>();

        internal PdfCanvas(SizeF clientSize)
        {
            ClientSize = clientSize;
        }

        public SizeF ClientSize { get; private set; }

        internal IEnumerable<KeyValuePair<PdfImage, RectangleF>> Images
        {
            get { return _images; }
        }

        public void DrawImage(PdfImage image, float x, float y, float width, float height)
        {
            _images.Add(new KeyValuePair<PdfImage, RectangleF>(image, new RectangleF(x, y, width, height)));
        }
    }
}

namespace Spire.Pdf
{
    /// <summary>
    /// A page: its size, margins and canvas.
    /// </summary>
    public class PdfPageBase
    {
        internal PdfPageBase(SizeF size, PdfMargins margins)
        {
            Size = size;
            Margins = margins;
            Canvas = new PdfCanvas(new SizeF(size.Width - margins.Left - margins.Right, size.Height - margins.Top - margins.Bottom));
        }

        public SizeF Size { get; private set; }

        public PdfMargins Margins { get; private set; }

        public PdfCanvas Canvas { get; private set; }
    }

    public class PdfPageCollection : List<PdfPageBase>
    {
        public PdfPageBase Add(SizeF size, PdfMargins margins)
        {
            var page = new PdfPageBase(size, margins);
            Add(page);
            return page;
        }
    }

    /// <summary>
    /// A document of pages; PrintDocument prints each page with its images.
    /// </summary>
    public class PdfDocument : IDisposable
    {
        private PrintDocument _printDocument;

        public PdfDocument()
        {
            Pages = new PdfPageCollection();
        }

        public PdfPageCollection Pages { get; private set; }

        /// <summary>
        /// Prints the pages in order, each image scaled from points to the printer's hundredths of an inch.
        /// </summary>
        public PrintDocument PrintDocument
        {
            get
            {
                if (_printDocument != null)
                    return _printDocument;

                _printDocument = new PrintDocument();
                var index = 0;
                _printDocument.BeginPrint += (sender, e) => index = 0;
                _printDocument.PrintPage += (sender, e) =>
                {
                    if (index < Pages.Count)
                    {
                        var page = Pages[index];
                        foreach (var drawn in page.Canvas.Images)
                        {
                            var r = drawn.Value;
                            var scale = 100f / 72f;
                            e.Graphics.DrawImage(drawn.Key.Image, (page.Margins.Left + r.X) * scale, (page.Margins.Top + r.Y) * scale, r.Width * scale, r.Height * scale);
                        }
                    }
                    index++;
                    e.HasMorePages = index < Pages.Count;
                };
                return _printDocument;
            }
        }

        public void Close()
        {
            _printDocument?.Dispose();
            _printDocument = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
