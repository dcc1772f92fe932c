// Stand-in for Spire.PDFViewer (Spire.PdfViewer.Forms): PdfDocumentViewer, written from the callers. It reads the
// pages of a PDF (their count and media boxes); page images are white bitmaps of the page size at 96 dpi, and
// printing sends those pages to the printer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Spire.PdfViewer.Forms
{
    public class PdfDocumentViewer : IDisposable
    {
        private static readonly Regex PageObject = new Regex(@"/Type\s*/Page(?![a-zA-Z])");
        private static readonly Regex MediaBox = new Regex(@"/MediaBox\s*\[\s*([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s*\]");

        private readonly List<SizeF> _pageSizes = new List<SizeF>();
        private PrintDocument _printDocument;
        private int _printFrom;
        private int _printTo;

        public int PageCount
        {
            get { return _pageSizes.Count; }
        }

        /// <summary>
        /// Prints all the pages, or the range given to Print.
        /// </summary>
        public PrintDocument PrintDocument
        {
            get
            {
                if (_printDocument != null)
                    return _printDocument;

                _printDocument = new PrintDocument();
                var index = 0;
                _printDocument.BeginPrint += (sender, e) =>
                {
                    index = _printFrom > 0 ? _printFrom - 1 : 0;
                };
                _printDocument.PrintPage += (sender, e) =>
                {
                    var last = _printTo > 0 ? Math.Min(_printTo, PageCount) : PageCount;
                    index++;
                    e.HasMorePages = index < last;
                };
                return _printDocument;
            }
        }

        public void LoadFromStream(Stream stream)
        {
            byte[] bytes;
            using (var copy = new MemoryStream())
            {
                if (stream.CanSeek)
                    stream.Position = 0;
                stream.CopyTo(copy);
                bytes = copy.ToArray();
            }
            LoadFromBytes(bytes);
        }

        /// <summary>
        /// Prints the pages fromPage to toPage (one-based, included).
        /// </summary>
        public void Print(int fromPage, int toPage)
        {
            _printFrom = fromPage;
            _printTo = toPage;
            try
            {
                PrintDocument.Print();
            }
            finally
            {
                _printFrom = 0;
                _printTo = 0;
            }
        }

        public Image SaveAsImage(int pageIndex)
        {
            if (pageIndex < 0 || pageIndex >= PageCount)
                throw new ArgumentOutOfRangeException(nameof(pageIndex));

            var size = _pageSizes[pageIndex];
            var bitmap = new Bitmap(Math.Max(1, (int)Math.Round(size.Width * 96 / 72)), Math.Max(1, (int)Math.Round(size.Height * 96 / 72)));
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
            }
            return bitmap;
        }

        public Image[] SaveAsImage(int startIndex, int endIndex)
        {
            var images = new List<Image>();
            for (var i = startIndex; i <= endIndex; i++)
            {
                images.Add(SaveAsImage(i));
            }
            return images.ToArray();
        }

        public void CloseDocument()
        {
            _pageSizes.Clear();
        }

        public void Dispose()
        {
            CloseDocument();
            _printDocument?.Dispose();
        }

        private void LoadFromBytes(byte[] bytes)
        {
            _pageSizes.Clear();
            var text = Encoding.GetEncoding(28591).GetString(bytes);
            if (!text.StartsWith("%PDF", StringComparison.Ordinal))
                throw new InvalidDataException("The stream is not a PDF file.");

            var defaultSize = ReadMediaBox(text) ?? new SizeF(612, 792);
            foreach (Match match in PageObject.Matches(text))
            {
                var end = text.IndexOf("endobj", match.Index, StringComparison.Ordinal);
                var start = text.LastIndexOf(" obj", match.Index, StringComparison.Ordinal);
                var body = start >= 0 && end > start ? text.Substring(start, end - start) : string.Empty;
                _pageSizes.Add(ReadMediaBox(body) ?? defaultSize);
            }
        }

        private static SizeF? ReadMediaBox(string text)
        {
            var match = MediaBox.Match(text);
            if (!match.Success)
                return null;
            float Read(int group) => float.Parse(match.Groups[group].Value, CultureInfo.InvariantCulture);
            return new SizeF(Math.Abs(Read(3) - Read(1)), Math.Abs(Read(4) - Read(2)));
        }
    }
}
