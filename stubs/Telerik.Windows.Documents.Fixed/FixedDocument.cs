// Stand-in for Telerik UI for WPF (Telerik.Windows.Documents.Fixed.Model and .FormatProviders): a PDF read as a
// list of pages with their sizes, written from the callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using Telerik.Windows.Documents.Fixed.Model;

namespace Telerik.Windows.Documents.Fixed.Model
{
    /// <summary>
    /// A page of a fixed document: its size in device-independent pixels.
    /// </summary>
    public class RadFixedPage
    {
        public RadFixedPage()
            : this(new Size(816, 1056))
        {
        }

        public RadFixedPage(Size size)
        {
            Size = size;
        }

        public Size Size { get; set; }

        public double ActualWidth
        {
            get { return Size.Width; }
        }

        public double ActualHeight
        {
            get { return Size.Height; }
        }

        public int PageNo { get; internal set; }
    }

    /// <summary>
    /// A fixed document: its pages.
    /// </summary>
    public class RadFixedDocument
    {
        public RadFixedDocument()
        {
            Pages = new List<RadFixedPage>();
        }

        public List<RadFixedPage> Pages { get; private set; }
    }
}

namespace Telerik.Windows.Documents.Fixed.FormatProviders
{
    /// <summary>
    /// Whether a document is read at once or page by page as it is shown.
    /// </summary>
    public class FormatProviderSettings
    {
        public static readonly FormatProviderSettings ReadAllAtOnce = new FormatProviderSettings(ReadingMode.AllAtOnce);
        public static readonly FormatProviderSettings ReadOnDemand = new FormatProviderSettings(ReadingMode.OnDemand);

        public FormatProviderSettings(ReadingMode readingMode)
        {
            ReadingMode = readingMode;
        }

        public ReadingMode ReadingMode { get; private set; }
    }

    public enum ReadingMode
    {
        AllAtOnce,
        OnDemand
    }
}

namespace Telerik.Windows.Documents.Fixed.FormatProviders.Pdf
{
    /// <summary>
    /// Reads a PDF into its pages: one page per page object, sized by its media box (or its parent's, or Letter).
    /// </summary>
    public class PdfFormatProvider
    {
        private static readonly Regex PageObject = new Regex(@"/Type\s*/Page(?![a-zA-Z])", RegexOptions.Compiled);
        private static readonly Regex MediaBox = new Regex(@"/MediaBox\s*\[\s*([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s*\]", RegexOptions.Compiled);
        private static readonly Regex ObjectStart = new Regex(@"\d+\s+\d+\s+obj\b", RegexOptions.Compiled);

        private readonly Stream _input;

        public PdfFormatProvider()
        {
        }

        public PdfFormatProvider(Stream input, FormatProviderSettings settings)
        {
            _input = input ?? throw new ArgumentNullException(nameof(input));
            Settings = settings;
        }

        public FormatProviderSettings Settings { get; private set; }

        public RadFixedDocument Import()
        {
            if (_input == null)
                throw new InvalidOperationException("The provider was made without an input stream.");
            return Import(_input);
        }

        public RadFixedDocument Import(Stream input)
        {
            if (input == null)
                throw new ArgumentNullException(nameof(input));

            byte[] bytes;
            using (var copy = new MemoryStream())
            {
                if (input.CanSeek)
                    input.Position = 0;
                input.CopyTo(copy);
                bytes = copy.ToArray();
            }

            var text = Encoding.GetEncoding(28591).GetString(bytes);
            if (!text.StartsWith("%PDF", StringComparison.Ordinal))
                throw new InvalidDataException("The stream is not a PDF file.");

            var defaultSize = ReadMediaBox(text) ?? new Size(816, 1056);
            var document = new RadFixedDocument();
            foreach (Match match in PageObject.Matches(text))
            {
                var objectStart = LastObjectStart(text, match.Index);
                var objectEnd = text.IndexOf("endobj", match.Index, StringComparison.Ordinal);
                var body = objectEnd > objectStart ? text.Substring(objectStart, objectEnd - objectStart) : string.Empty;
                var page = new RadFixedPage(ReadMediaBox(body) ?? defaultSize) { PageNo = document.Pages.Count + 1 };
                document.Pages.Add(page);
            }
            return document;
        }

        private static int LastObjectStart(string text, int index)
        {
            var start = 0;
            foreach (Match match in ObjectStart.Matches(text.Substring(0, index)))
            {
                start = match.Index;
            }
            return start;
        }

        /// <summary>
        /// The size of the first media box of the text, in pixels (points times 96/72).
        /// </summary>
        private static Size? ReadMediaBox(string text)
        {
            var match = MediaBox.Match(text);
            if (!match.Success)
                return null;

            double Read(int group) => double.Parse(match.Groups[group].Value, CultureInfo.InvariantCulture);
            var width = Math.Abs(Read(3) - Read(1)) * 96 / 72;
            var height = Math.Abs(Read(4) - Read(2)) * 96 / 72;
            return new Size(width, height);
        }
    }
}
