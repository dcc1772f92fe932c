// Stand-in for Telerik UI for WPF (Telerik.Windows.Documents.Model and .Layout): a flow document of sections,
// paragraphs and inlines, written from the callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Media.Imaging;
using Telerik.Windows.Documents.Layout;
using Telerik.Windows.Documents.Media;

namespace Telerik.Windows.Documents.Model
{
    public enum DocumentLayoutMode
    {
        Flow,
        Paged,
        FlowNoWrap
    }

    public enum PageOrientation
    {
        Portrait,
        Landscape,
        Rotate180,
        Rotate270
    }

    /// <summary>
    /// Base of the document parts.
    /// </summary>
    public abstract class DocumentElement
    {
        public DocumentElement Parent { get; internal set; }
    }

    /// <summary>
    /// A run of text or an object inside a paragraph.
    /// </summary>
    public abstract class Inline : DocumentElement
    {
        /// <summary>
        /// The text the inline stands for in plain text.
        /// </summary>
        internal abstract string PlainText { get; }
    }

    /// <summary>
    /// A run of text.
    /// </summary>
    public class Span : Inline
    {
        public Span()
            : this(string.Empty)
        {
        }

        public Span(string text)
        {
            Text = text ?? string.Empty;
            FontWeight = System.Windows.FontWeights.Normal;
        }

        public string Text { get; set; }

        /// <summary>The weight of the run's font (bold or normal).</summary>
        public System.Windows.FontWeight FontWeight { get; set; }

        internal override string PlainText
        {
            get { return Text; }
        }
    }

    /// <summary>
    /// A line break inside a paragraph.
    /// </summary>
    public class Break : Inline
    {
        internal override string PlainText
        {
            get { return "\n"; }
        }
    }

    /// <summary>
    /// An image inside a paragraph.
    /// </summary>
    public class ImageInline : Inline
    {
        public ImageInline()
        {
        }

        public ImageInline(WriteableBitmap writeableBitmap)
        {
            ImageSource = writeableBitmap;
        }

        public BitmapSource ImageSource { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        internal override string PlainText
        {
            get { return string.Empty; }
        }
    }

    /// <summary>
    /// The inlines of a paragraph; adding one sets its parent.
    /// </summary>
    public class InlineCollection : Collection<Inline>
    {
        private readonly Paragraph _owner;

        internal InlineCollection(Paragraph owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, Inline item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// A paragraph: inlines, line spacing and whether it is a list item.
    /// </summary>
    public class Paragraph : DocumentElement
    {
        public Paragraph()
        {
            Inlines = new InlineCollection(this);
            LineSpacing = 1;
        }

        public InlineCollection Inlines { get; private set; }

        public double LineSpacing { get; set; }

        public bool IsInList { get; set; }

        public bool IsEmpty
        {
            get { return Inlines.All(i => i is Span span && string.IsNullOrEmpty(span.Text)); }
        }

        /// <summary>
        /// The text of the paragraph (line breaks as "\n").
        /// </summary>
        internal string PlainText
        {
            get { return string.Concat(Inlines.Select(i => i.PlainText)); }
        }
    }

    /// <summary>
    /// The blocks (paragraphs) of a section.
    /// </summary>
    public class BlockCollection : Collection<Paragraph>
    {
        private readonly Section _owner;

        internal BlockCollection(Section owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, Paragraph item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// A section: a list of paragraphs.
    /// </summary>
    public class Section : DocumentElement
    {
        public Section()
        {
            Blocks = new BlockCollection(this);
        }

        public BlockCollection Blocks { get; private set; }
    }

    /// <summary>
    /// The sections of a document.
    /// </summary>
    public class SectionCollection : Collection<Section>
    {
        private readonly RadDocument _owner;

        internal SectionCollection(RadDocument owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, Section item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// A position in the document; here, the paragraph it is in.
    /// </summary>
    public class DocumentPosition
    {
        private readonly RadDocument _document;

        public DocumentPosition(RadDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// The box of the paragraph of the position (the last paragraph when nothing else is known).
        /// </summary>
        public ParagraphLayoutBox GetCurrentParagraphBox()
        {
            var paragraph = _document.EnumerateParagraphs().LastOrDefault();
            if (paragraph == null)
            {
                paragraph = new Paragraph();
                _document.EnsureSection().Blocks.Add(paragraph);
            }
            return new ParagraphLayoutBox(paragraph);
        }
    }

    /// <summary>
    /// The paragraphs selected in a document.
    /// </summary>
    public class DocumentSelection
    {
        private readonly List<Paragraph> _paragraphs = new List<Paragraph>();

        public bool IsEmpty
        {
            get { return _paragraphs.Count == 0; }
        }

        public IEnumerable<Paragraph> GetSelectedParagraphs()
        {
            return _paragraphs.ToList();
        }

        public void Clear()
        {
            _paragraphs.Clear();
        }

        public void AddParagraphToSelection(Paragraph paragraph)
        {
            if (!_paragraphs.Contains(paragraph))
                _paragraphs.Add(paragraph);
        }
    }

    /// <summary>
    /// A flow document: sections of paragraphs, page settings, selection and caret.
    /// </summary>
    public class RadDocument : DocumentElement
    {
        /// <summary>
        /// The size to measure a document with when it may grow without limit.
        /// </summary>
        public static readonly SizeF MAX_DOCUMENT_SIZE = new SizeF(float.MaxValue, float.MaxValue);

        public RadDocument()
        {
            Sections = new SectionCollection(this);
            Selection = new DocumentSelection();
            CaretPosition = new DocumentPosition(this);
            SectionDefaultPageSize = new System.Windows.Size(816, 1056);
            SectionDefaultPageMargin = new Padding(96);
            DocumentLayoutBox = new DocumentLayoutBox(this);
        }

        public SectionCollection Sections { get; private set; }

        public DocumentSelection Selection { get; private set; }

        public DocumentPosition CaretPosition { get; private set; }

        public DocumentLayoutMode LayoutMode { get; set; }

        public System.Windows.Size SectionDefaultPageSize { get; set; }

        public Padding SectionDefaultPageMargin { get; set; }

        public PageOrientation SectionDefaultPageOrientation { get; set; }

        public SizeF DesiredSize { get; private set; }

        public bool IsMeasured { get; private set; }

        public bool IsArranged { get; private set; }

        /// <summary>
        /// The pages of the document once measured.
        /// </summary>
        public DocumentLayoutBox DocumentLayoutBox { get; private set; }

        /// <summary>
        /// Lays the document out in pages of the default page size (by its lines of text).
        /// </summary>
        public void Measure(SizeF availableSize)
        {
            DocumentLayoutBox.Paginate();
            var width = (float)SectionDefaultPageSize.Width;
            var height = (float)SectionDefaultPageSize.Height * Math.Max(1, DocumentLayoutBox.ChildLayoutBoxes.Count);
            DesiredSize = new SizeF(Math.Min(width, availableSize.Width), Math.Min(height, availableSize.Height));
            IsMeasured = true;
        }

        public void Arrange(RectangleF rect)
        {
            IsArranged = true;
        }

        internal IEnumerable<Paragraph> EnumerateParagraphs()
        {
            return Sections.SelectMany(s => s.Blocks);
        }

        internal Section EnsureSection()
        {
            if (Sections.Count == 0)
                Sections.Add(new Section());
            return Sections[Sections.Count - 1];
        }

        /// <summary>
        /// The text of the document, one line per paragraph.
        /// </summary>
        internal string ToPlainText()
        {
            var builder = new StringBuilder();
            var first = true;
            foreach (var paragraph in EnumerateParagraphs())
            {
                if (!first)
                    builder.Append(Environment.NewLine);
                first = false;
                builder.Append(paragraph.PlainText.Replace("\n", Environment.NewLine));
            }
            return builder.ToString();
        }

        /// <summary>
        /// A document of one section, one paragraph per line of the text.
        /// </summary>
        internal static RadDocument FromLines(IEnumerable<string> lines)
        {
            var document = new RadDocument();
            var section = new Section();
            foreach (var line in lines)
            {
                var paragraph = new Paragraph();
                paragraph.Inlines.Add(new Span(line));
                section.Blocks.Add(paragraph);
            }
            if (section.Blocks.Count == 0)
                section.Blocks.Add(new Paragraph());
            document.Sections.Add(section);
            return document;
        }
    }

    /// <summary>
    /// A piece of a document (its sections and paragraphs) to insert elsewhere.
    /// </summary>
    public class DocumentFragment
    {
        public DocumentFragment(RadDocument document)
        {
            Document = document;
        }

        internal RadDocument Document { get; private set; }
    }

    /// <summary>
    /// Where a hyperlink of the document leads.
    /// </summary>
    public class HyperlinkInfo
    {
        public string NavigateUri { get; set; }
    }
}

namespace Telerik.Windows.Documents.Layout
{
    using Telerik.Windows.Documents.Model;

    /// <summary>
    /// Margins of a page.
    /// </summary>
    public struct Padding
    {
        public Padding(int all)
            : this(all, all, all, all)
        {
        }

        public Padding(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }

        /// <summary>
        /// The margin when all four are the same, else -1; setting it sets all four.
        /// </summary>
        public int All
        {
            get { return Left == Top && Top == Right && Right == Bottom ? Left : -1; }
            set
            {
                Left = value;
                Top = value;
                Right = value;
                Bottom = value;
            }
        }
    }

    /// <summary>
    /// A box of the layout, with its child boxes.
    /// </summary>
    public class LayoutBox
    {
        public LayoutBox()
        {
            ChildLayoutBoxes = new List<LayoutBox>();
        }

        public List<LayoutBox> ChildLayoutBoxes { get; private set; }
    }

    /// <summary>
    /// The box of a paragraph.
    /// </summary>
    public class ParagraphLayoutBox : LayoutBox
    {
        public ParagraphLayoutBox(Paragraph associatedParagraph)
        {
            AssociatedParagraph = associatedParagraph;
        }

        public Paragraph AssociatedParagraph { get; private set; }
    }

    /// <summary>
    /// The box of a page.
    /// </summary>
    public class SectionLayoutBox : LayoutBox
    {
    }

    /// <summary>
    /// The layout of a document: one child box per page.
    /// </summary>
    public class DocumentLayoutBox : LayoutBox
    {
        private const double LineHeight = 18;
        private readonly RadDocument _document;

        public DocumentLayoutBox(RadDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// Splits the paragraphs in pages: each line takes one line height of the page's height less its margins.
        /// </summary>
        internal void Paginate()
        {
            ChildLayoutBoxes.Clear();
            var margin = _document.SectionDefaultPageMargin;
            var usableHeight = Math.Max(LineHeight, _document.SectionDefaultPageSize.Height - margin.Top - margin.Bottom);
            var linesPerPage = Math.Max(1, (int)(usableHeight / LineHeight));

            var page = new SectionLayoutBox();
            var lines = 0;
            foreach (var paragraph in _document.EnumerateParagraphs())
            {
                var paragraphLines = Math.Max(1, paragraph.PlainText.Split('\n').Length);
                if (lines > 0 && lines + paragraphLines > linesPerPage)
                {
                    ChildLayoutBoxes.Add(page);
                    page = new SectionLayoutBox();
                    lines = 0;
                }
                page.ChildLayoutBoxes.Add(new ParagraphLayoutBox(paragraph));
                lines += paragraphLines;
            }
            ChildLayoutBoxes.Add(page);
        }
    }
}
