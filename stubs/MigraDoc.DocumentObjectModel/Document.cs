// Stand-in for MigraDoc (MigraDoc.DocumentObjectModel): document, sections, page setup and paragraphs, written
// from the callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MigraDoc.DocumentObjectModel
{
    public enum PageFormat
    {
        A4,
        A5,
        Letter,
        Legal
    }

    /// <summary>
    /// A length in points.
    /// </summary>
    public struct Unit
    {
        public Unit(double point)
        {
            Point = point;
        }

        public double Point { get; private set; }

        public static implicit operator Unit(double point)
        {
            return new Unit(point);
        }

        public static implicit operator Unit(int point)
        {
            return new Unit(point);
        }

        public override string ToString()
        {
            return Point.ToString(CultureInfo.InvariantCulture) + "pt";
        }
    }

    public class Font
    {
        public Font(string name, Unit size)
        {
            Name = name;
            Size = size;
        }

        public string Name { get; set; }

        public Unit Size { get; set; }
    }

    public class ParagraphFormat
    {
        public Font Font { get; set; } = new Font("Arial", 10);
    }

    /// <summary>
    /// The page size and margins of a section.
    /// </summary>
    public class PageSetup
    {
        public PageFormat PageFormat { get; set; } = PageFormat.A4;

        public Unit LeftMargin { get; set; } = 70.87;

        public Unit RightMargin { get; set; } = 70.87;

        public Unit TopMargin { get; set; } = 70.87;

        public Unit BottomMargin { get; set; } = 70.87;

        /// <summary>
        /// The page's width and height in points.
        /// </summary>
        public void GetPageSize(out double width, out double height)
        {
            switch (PageFormat)
            {
                case PageFormat.Letter:
                    width = 612;
                    height = 792;
                    break;
                case PageFormat.Legal:
                    width = 612;
                    height = 1008;
                    break;
                case PageFormat.A5:
                    width = 420;
                    height = 595;
                    break;
                default:
                    width = 595;
                    height = 842;
                    break;
            }
        }
    }

    /// <summary>
    /// A paragraph: its format and its text.
    /// </summary>
    public class Paragraph
    {
        private readonly StringBuilder _text = new StringBuilder();

        public ParagraphFormat Format { get; set; } = new ParagraphFormat();

        public string Text
        {
            get { return _text.ToString(); }
        }

        public void AddFormattedText(string text)
        {
            _text.Append(text);
        }

        public void AddText(string text)
        {
            _text.Append(text);
        }
    }

    /// <summary>
    /// A section: its page setup and paragraphs.
    /// </summary>
    public class Section
    {
        public PageSetup PageSetup { get; set; } = new PageSetup();

        public List<Paragraph> Paragraphs { get; } = new List<Paragraph>();

        public Paragraph AddParagraph()
        {
            var paragraph = new Paragraph();
            Paragraphs.Add(paragraph);
            return paragraph;
        }
    }

    /// <summary>
    /// A document of sections.
    /// </summary>
    public class Document
    {
        public bool UseCmykColor { get; set; }

        public List<Section> Sections { get; } = new List<Section>();

        public Section AddSection()
        {
            var section = new Section();
            Sections.Add(section);
            return section;
        }
    }
}
