// Stand-in for Winnovative HTML to PDF (Winnovative): the converter and its options, written from the callers.
// A plain renderer: the text of the HTML (block elements as lines) is written in Helvetica on the pages.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Winnovative
{
    public enum PdfPageOrientation
    {
        Portrait,
        Landscape
    }

    public enum TriggeringMode
    {
        Auto,
        Manual,
        Delay
    }

    /// <summary>
    /// A page size in points.
    /// </summary>
    public class PdfPageSize
    {
        public static readonly PdfPageSize Letter = new PdfPageSize(612, 792);
        public static readonly PdfPageSize Legal = new PdfPageSize(612, 1008);
        public static readonly PdfPageSize A4 = new PdfPageSize(595, 842);

        public PdfPageSize(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; private set; }

        public float Height { get; private set; }
    }

    /// <summary>
    /// The layout of the PDF: page size and orientation, margins (points) and fitting.
    /// </summary>
    public class PdfDocumentOptions
    {
        public PdfPageSize PdfPageSize { get; set; } = PdfPageSize.A4;

        public PdfPageOrientation PdfPageOrientation { get; set; }

        public float LeftMargin { get; set; }

        public float RightMargin { get; set; }

        public float TopMargin { get; set; }

        public float BottomMargin { get; set; }

        public bool FitWidth { get; set; } = true;

        public bool FitHeight { get; set; }

        public bool StretchToFit { get; set; }
    }

    /// <summary>
    /// Converts HTML (a string or the page at an address) to PDF bytes.
    /// </summary>
    public class HtmlToPdfConverter
    {
        private const float FontSize = 10;
        private const float LineHeight = 13;
        private static readonly Regex DroppedContent = new Regex(@"<(head|style|script|title)\b[^>]*>.*?</\1\s*>|<!--.*?-->|<!DOCTYPE[^>]*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex BlockEnd = new Regex(@"</(p|div|li|h[1-6]|tr|table|ul|ol|blockquote)\s*>|<br\s*/?>", RegexOptions.IgnoreCase);
        private static readonly Regex Tag = new Regex(@"<[^>]*>");

        public HtmlToPdfConverter()
        {
            PdfDocumentOptions = new PdfDocumentOptions();
            HttpRequestHeaders = new NameValueCollection();
            HttpRequestCookies = new NameValueCollection();
        }

        public string LicenseKey { get; set; }

        public string MediaType { get; set; }

        public TriggeringMode TriggeringMode { get; set; }

        /// <summary>
        /// Seconds to wait before the conversion when TriggeringMode is Delay.
        /// </summary>
        public int ConversionDelay { get; set; }

        public int HtmlViewerWidth { get; set; } = 1024;

        public bool ClipHtmlView { get; set; }

        public bool PersistentHttpRequestHeaders { get; set; }

        public NameValueCollection HttpRequestHeaders { get; private set; }

        public NameValueCollection HttpRequestCookies { get; private set; }

        public PdfDocumentOptions PdfDocumentOptions { get; private set; }

        public byte[] ConvertHtml(string htmlString, string baseUrl)
        {
            if (htmlString == null)
                throw new ArgumentNullException(nameof(htmlString));
            return WritePdf(ExtractLines(htmlString));
        }

        /// <summary>
        /// Downloads the page (with the request headers and cookies) and converts it.
        /// </summary>
        public byte[] ConvertUrl(string url)
        {
            string html;
            using (var client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                foreach (string name in HttpRequestHeaders)
                {
                    client.Headers.Add(name, HttpRequestHeaders[name]);
                }
                if (HttpRequestCookies.Count > 0)
                    client.Headers.Add(HttpRequestHeader.Cookie, string.Join("; ", HttpRequestCookies.AllKeys.Select(k => k + "=" + HttpRequestCookies[k])));
                if (TriggeringMode == TriggeringMode.Delay && ConversionDelay > 0)
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(ConversionDelay));
                html = client.DownloadString(url);
            }

            if (!PersistentHttpRequestHeaders)
                HttpRequestHeaders.Clear();
            return ConvertHtml(html, url);
        }

        private static List<string> ExtractLines(string html)
        {
            var text = DroppedContent.Replace(html, string.Empty);
            text = Regex.Replace(text, @"\s*[\r\n]+\s*", " ");
            text = BlockEnd.Replace(text, "\n");
            text = Tag.Replace(text, string.Empty);
            return text.Split('\n').Select(l => WebUtility.HtmlDecode(l).Replace('\u00a0', ' ').Trim()).ToList();
        }

        private byte[] WritePdf(List<string> lines)
        {
            var options = PdfDocumentOptions;
            var landscape = options.PdfPageOrientation == PdfPageOrientation.Landscape;
            var width = landscape ? options.PdfPageSize.Height : options.PdfPageSize.Width;
            var height = landscape ? options.PdfPageSize.Width : options.PdfPageSize.Height;
            var usable = Math.Max(LineHeight, height - options.TopMargin - options.BottomMargin);
            var linesPerPage = Math.Max(1, (int)(usable / LineHeight));

            var pages = new List<List<string>>();
            for (var i = 0; i < Math.Max(1, lines.Count); i += linesPerPage)
            {
                pages.Add(lines.Skip(i).Take(linesPerPage).ToList());
            }

            var latin = Encoding.GetEncoding(1252);
            var objects = new List<string>();
            var pageIds = new List<int>();
            // 1: catalog, 2: pages, 3: font; then a content and a page object per page.
            objects.Add(null);
            objects.Add(null);
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT /F1 " + Number(FontSize) + " Tf " + Number(options.LeftMargin + 20) + " " + Number(height - options.TopMargin - 20 - FontSize) + " Td " + Number(LineHeight) + " TL ");
                foreach (var line in page)
                {
                    content.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T* ");
                }
                content.Append("ET");
                var data = content.ToString();
                objects.Add("<< /Length " + latin.GetByteCount(data) + " >>\nstream\n" + data + "\nendstream");
                var contentId = objects.Count;
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + Number(width) + " " + Number(height) + "] /Contents " + contentId + " 0 R /Resources << /Font << /F1 3 0 R >> >> >>");
                pageIds.Add(objects.Count);
            }
            objects[0] = "<< /Type /Catalog /Pages 2 0 R >>";
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", pageIds.Select(id => id + " 0 R")) + "] /Count " + pageIds.Count + " >>";

            using (var output = new MemoryStream())
            {
                var offsets = new List<long>();
                void Put(string text)
                {
                    var bytes = latin.GetBytes(text);
                    output.Write(bytes, 0, bytes.Length);
                }

                Put("%PDF-1.4\n");
                for (var i = 0; i < objects.Count; i++)
                {
                    offsets.Add(output.Position);
                    Put((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                }
                var xref = output.Position;
                Put("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (var offset in offsets)
                {
                    Put(offset.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
                }
                Put("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                return output.ToArray();
            }
        }

        private static string Number(float value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
