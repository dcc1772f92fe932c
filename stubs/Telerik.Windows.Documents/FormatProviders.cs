// Stand-in for Telerik UI for WPF (Telerik.Windows.Documents.FormatProviders.*): plain text, HTML, RTF and PDF
// import and export of the flow document, written from the callers. Text and paragraphs are kept; styles are not.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Telerik.Windows.Documents.Model;

namespace Telerik.Windows.Documents.FormatProviders
{
    /// <summary>
    /// Reads and writes a document in one format.
    /// </summary>
    public interface IDocumentFormatProvider
    {
        string Name { get; }

        IEnumerable<string> SupportedExtensions { get; }

        bool CanImport { get; }

        bool CanExport { get; }

        RadDocument Import(Stream input);

        void Export(RadDocument document, Stream output);
    }

    /// <summary>
    /// A format written as text: the stream forms go through the string forms in UTF-8.
    /// </summary>
    public abstract class TextBasedFormatProvider : IDocumentFormatProvider
    {
        public abstract string Name { get; }

        public abstract IEnumerable<string> SupportedExtensions { get; }

        public bool CanImport
        {
            get { return true; }
        }

        public bool CanExport
        {
            get { return true; }
        }

        public abstract RadDocument Import(string input);

        public abstract string Export(RadDocument document);

        public RadDocument Import(Stream input)
        {
            using (var reader = new StreamReader(input, Encoding.UTF8, true, 1024, true))
            {
                return Import(reader.ReadToEnd());
            }
        }

        public void Export(RadDocument document, Stream output)
        {
            var bytes = new UTF8Encoding(false).GetBytes(Export(document));
            output.Write(bytes, 0, bytes.Length);
        }

        internal static IEnumerable<string> SplitLines(string text)
        {
            return (text ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
        }
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Txt
{
    /// <summary>
    /// Plain text: one paragraph per line.
    /// </summary>
    public class TxtFormatProvider : TextBasedFormatProvider
    {
        public override string Name
        {
            get { return "TxtFormatProvider"; }
        }

        public override IEnumerable<string> SupportedExtensions
        {
            get { return new[] { ".txt" }; }
        }

        public override RadDocument Import(string input)
        {
            return RadDocument.FromLines(SplitLines(input));
        }

        public override string Export(RadDocument document)
        {
            return document.ToPlainText();
        }
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Html
{
    public enum DocumentExportLevel
    {
        Document,
        Fragment
    }

    public enum StylesExportMode
    {
        Classes,
        Inline
    }

    public enum StyleRepositoryExportMode
    {
        ExportStylesAsCssClasses,
        DontExportStyles
    }

    public class HtmlExportSettings
    {
        public DocumentExportLevel DocumentExportLevel { get; set; }

        public StylesExportMode StylesExportMode { get; set; }

        public StyleRepositoryExportMode StyleRepositoryExportMode { get; set; }

        public bool ExportFontStylesAsTags { get; set; }

        public string Title { get; set; } = "Untitled";
    }

    public class HtmlImportSettings
    {
        public bool UseDefaultStylesheetForFontProperties { get; set; }
    }

    /// <summary>
    /// HTML: block elements and line breaks make paragraphs, the other tags are dropped, entities are decoded.
    /// </summary>
    public class HtmlFormatProvider : TextBasedFormatProvider
    {
        private static readonly Regex DroppedContent = new Regex(@"<(head|style|script|title)\b[^>]*>.*?</\1\s*>|<!--.*?-->|<!DOCTYPE[^>]*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex BlockEnd = new Regex(@"</(p|div|li|h[1-6]|tr|table|ul|ol|blockquote)\s*>|<br\s*/?>", RegexOptions.IgnoreCase);
        private static readonly Regex Tag = new Regex(@"<[^>]*>");

        public HtmlFormatProvider()
        {
            ExportSettings = new HtmlExportSettings();
            ImportSettings = new HtmlImportSettings();
        }

        public HtmlExportSettings ExportSettings { get; set; }

        public HtmlImportSettings ImportSettings { get; set; }

        public override string Name
        {
            get { return "HtmlFormatProvider"; }
        }

        public override IEnumerable<string> SupportedExtensions
        {
            get { return new[] { ".html", ".htm" }; }
        }

        public override RadDocument Import(string input)
        {
            var text = DroppedContent.Replace(input ?? string.Empty, string.Empty);
            text = Regex.Replace(text, @"\s*[\r\n]+\s*", " ");
            text = BlockEnd.Replace(text, "\n");
            text = Tag.Replace(text, string.Empty);

            var lines = text.Split('\n').Select(line => WebUtility.HtmlDecode(line).Replace('\u00a0', ' ').Trim()).ToList();
            while (lines.Count > 1 && lines[lines.Count - 1].Length == 0)
                lines.RemoveAt(lines.Count - 1);
            return RadDocument.FromLines(lines);
        }

        public override string Export(RadDocument document)
        {
            var inline = ExportSettings.StylesExportMode == StylesExportMode.Inline;
            var body = new StringBuilder();
            foreach (var paragraph in document.Sections.SelectMany(s => s.Blocks))
            {
                body.Append(inline ? "<p style=\"margin: 0px 0px 0px 0px;\">" : "<p>");
                foreach (var item in paragraph.Inlines)
                {
                    if (item is Span span)
                    {
                        body.Append(span.FontWeight == System.Windows.FontWeights.Bold ? "<span style=\"font-weight: bold;\">" : "<span>")
                            .Append(WebUtility.HtmlEncode(span.Text)).Append("</span>");
                    }
                    else if (item is Break)
                    {
                        body.Append("<br />");
                    }
                }
                if (paragraph.IsEmpty)
                    body.Append("&nbsp;");
                body.Append("</p>");
            }

            if (ExportSettings.DocumentExportLevel == DocumentExportLevel.Fragment)
                return body.ToString();

            return "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">"
                   + "<html xmlns=\"http://www.w3.org/1999/xhtml\"><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /><title>"
                   + WebUtility.HtmlEncode(ExportSettings.Title) + "</title></head><body>" + body + "</body></html>";
        }
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Rtf
{
    /// <summary>
    /// RTF: \par ends a paragraph, \line breaks a line, the destination groups (fonts, colors, styles, info) are skipped.
    /// </summary>
    public class RtfFormatProvider : TextBasedFormatProvider
    {
        private static readonly HashSet<string> SkippedDestinations = new HashSet<string> { "fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "footer", "listtable", "listoverridetable", "generator" };

        public override string Name
        {
            get { return "RtfFormatProvider"; }
        }

        public override IEnumerable<string> SupportedExtensions
        {
            get { return new[] { ".rtf" }; }
        }

        public override RadDocument Import(string input)
        {
            var lines = new List<string>();
            var current = new StringBuilder();
            var skipDepth = new Stack<bool>();
            var skipping = false;
            var text = input ?? string.Empty;

            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (c == '{')
                {
                    skipDepth.Push(skipping);
                }
                else if (c == '}')
                {
                    skipping = skipDepth.Count > 0 && skipDepth.Pop();
                }
                else if (c == '\\')
                {
                    if (i + 1 >= text.Length)
                        break;
                    var next = text[i + 1];
                    if (next == '\\' || next == '{' || next == '}')
                    {
                        if (!skipping)
                            current.Append(next);
                        i++;
                    }
                    else if (next == '\'')
                    {
                        if (i + 3 < text.Length && !skipping)
                            current.Append(Encoding.GetEncoding(1252).GetString(new[] { byte.Parse(text.Substring(i + 2, 2), NumberStyles.HexNumber) }));
                        i += 3;
                    }
                    else if (next == '*')
                    {
                        skipping = true;
                        i++;
                    }
                    else if (char.IsLetter(next))
                    {
                        var start = i + 1;
                        var end = start;
                        while (end < text.Length && char.IsLetter(text[end]))
                            end++;
                        var word = text.Substring(start, end - start);
                        var numberStart = end;
                        if (end < text.Length && (text[end] == '-' || char.IsDigit(text[end])))
                        {
                            end++;
                            while (end < text.Length && char.IsDigit(text[end]))
                                end++;
                        }
                        var parameter = text.Substring(numberStart, end - numberStart);
                        if (end < text.Length && text[end] == ' ')
                            end++;
                        i = end - 1;

                        if (SkippedDestinations.Contains(word))
                            skipping = true;
                        else if (skipping)
                            continue;
                        else if (word == "par")
                        {
                            lines.Add(current.ToString());
                            current.Clear();
                        }
                        else if (word == "line")
                            current.Append('\n');
                        else if (word == "tab")
                            current.Append('\t');
                        else if (word == "u" && int.TryParse(parameter, out var code))
                        {
                            current.Append((char)(code < 0 ? code + 65536 : code));
                            if (i + 1 < text.Length && text[i + 1] == '?')
                                i++;
                        }
                    }
                    else
                    {
                        i++;
                    }
                }
                else if (c != '\r' && c != '\n' && !skipping)
                {
                    current.Append(c);
                }
            }

            if (current.Length > 0 || lines.Count == 0)
                lines.Add(current.ToString());
            return RadDocument.FromLines(lines.SelectMany(l => l.Split('\n')));
        }

        public override string Export(RadDocument document)
        {
            var builder = new StringBuilder(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0 Verdana;}}\f0\fs20 ");
            var first = true;
            foreach (var paragraph in document.Sections.SelectMany(s => s.Blocks))
            {
                if (!first)
                    builder.Append(@"\par ");
                first = false;
                foreach (var ch in paragraph.PlainText)
                {
                    if (ch == '\\' || ch == '{' || ch == '}')
                        builder.Append('\\').Append(ch);
                    else if (ch == '\n')
                        builder.Append(@"\line ");
                    else if (ch > 127)
                        builder.Append(@"\u").Append((int)ch).Append('?');
                    else
                        builder.Append(ch);
                }
            }
            return builder.Append('}').ToString();
        }
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Pdf
{
    /// <summary>
    /// PDF export of the flow document: its pages (by the document's layout) as lines of Helvetica text.
    /// </summary>
    public class PdfFormatProvider : IDocumentFormatProvider
    {
        private const double FontSize = 10;
        private const double LineHeight = 18;

        public string Name
        {
            get { return "PdfFormatProvider"; }
        }

        public IEnumerable<string> SupportedExtensions
        {
            get { return new[] { ".pdf" }; }
        }

        public bool CanImport
        {
            get { return false; }
        }

        public bool CanExport
        {
            get { return true; }
        }

        public RadDocument Import(Stream input)
        {
            throw new NotSupportedException("PDF import of flow documents is not supported.");
        }

        public byte[] Export(RadDocument document)
        {
            using (var stream = new MemoryStream())
            {
                Export(document, stream);
                return stream.ToArray();
            }
        }

        public void Export(RadDocument document, Stream output)
        {
            if (document == null)
                throw new ArgumentNullException(nameof(document));
            if (!document.IsMeasured)
                document.Measure(RadDocument.MAX_DOCUMENT_SIZE);
            else
                document.DocumentLayoutBox.Paginate();

            var size = document.SectionDefaultPageSize;
            var landscape = document.SectionDefaultPageOrientation == PageOrientation.Landscape || document.SectionDefaultPageOrientation == PageOrientation.Rotate270;
            var width = (landscape ? size.Height : size.Width) * 0.75;
            var height = (landscape ? size.Width : size.Height) * 0.75;
            var margin = document.SectionDefaultPageMargin;

            var pages = document.DocumentLayoutBox.ChildLayoutBoxes
                .Select(page => page.ChildLayoutBoxes.OfType<Layout.ParagraphLayoutBox>().SelectMany(p => p.AssociatedParagraph.PlainText.Split('\n')).ToList())
                .ToList();

            var writer = new PdfWriter();
            var pageIds = new List<int>();
            var fontId = writer.Reserve();
            var pagesId = writer.Reserve();
            foreach (var lines in pages)
            {
                var content = new StringBuilder("BT /F1 " + Number(FontSize) + " Tf ");
                var y = height - margin.Top * 0.75 - FontSize;
                content.Append(Number(margin.Left * 0.75)).Append(' ').Append(Number(y)).Append(" Td ").Append(Number(LineHeight * 0.75)).Append(" TL ");
                foreach (var line in lines)
                {
                    content.Append('(').Append(Escape(line)).Append(") Tj T* ");
                }
                content.Append("ET");
                var contentId = writer.AddStream(content.ToString());
                pageIds.Add(writer.Add("<< /Type /Page /Parent " + pagesId + " 0 R /MediaBox [0 0 " + Number(width) + " " + Number(height) + "] /Contents " + contentId + " 0 R /Resources << /Font << /F1 " + fontId + " 0 R >> >> >>"));
            }
            writer.Set(fontId, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            writer.Set(pagesId, "<< /Type /Pages /Kids [" + string.Join(" ", pageIds.Select(id => id + " 0 R")) + "] /Count " + pageIds.Count + " >>");
            var catalogId = writer.Add("<< /Type /Catalog /Pages " + pagesId + " 0 R >>");
            writer.Write(output, catalogId);
        }

        private static string Number(double value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)").Replace("\t", "    ");
        }

        /// <summary>
        /// Collects numbered objects and writes them with their cross-reference table.
        /// </summary>
        private class PdfWriter
        {
            private readonly List<byte[]> _objects = new List<byte[]>();
            private static readonly Encoding Latin = Encoding.GetEncoding(1252);

            public int Reserve()
            {
                _objects.Add(null);
                return _objects.Count;
            }

            public void Set(int id, string body)
            {
                _objects[id - 1] = Latin.GetBytes(body);
            }

            public int Add(string body)
            {
                var id = Reserve();
                Set(id, body);
                return id;
            }

            public int AddStream(string content)
            {
                var data = Latin.GetBytes(content);
                var id = Reserve();
                var head = Latin.GetBytes("<< /Length " + data.Length + " >>\nstream\n");
                var tail = Latin.GetBytes("\nendstream");
                _objects[id - 1] = head.Concat(data).Concat(tail).ToArray();
                return id;
            }

            public void Write(Stream output, int rootId)
            {
                var offsets = new List<long>();
                var position = 0L;

                void Put(byte[] bytes)
                {
                    output.Write(bytes, 0, bytes.Length);
                    position += bytes.Length;
                }

                Put(Latin.GetBytes("%PDF-1.4\n"));
                for (var i = 0; i < _objects.Count; i++)
                {
                    offsets.Add(position);
                    Put(Latin.GetBytes((i + 1) + " 0 obj\n"));
                    Put(_objects[i]);
                    Put(Latin.GetBytes("\nendobj\n"));
                }

                var xref = position;
                var table = new StringBuilder("xref\n0 " + (_objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (var offset in offsets)
                {
                    table.Append(offset.ToString("0000000000", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
                }
                table.Append("trailer\n<< /Size " + (_objects.Count + 1) + " /Root " + rootId + " 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                Put(Latin.GetBytes(table.ToString()));
            }
        }
    }
}
