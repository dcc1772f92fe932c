/*
 * Converts print settings between a PrintHtmlParamDataContract and a one-element XML string: a
 * Converter element with htmlWidth and Margins attributes. The Margins value holds four
 * comma-separated integers in left, right, top, bottom order. Parsing fills an existing contract,
 * and writing builds the string through an XmlWriter over a StringBuilder. The Copy override with
 * a string destination throws NotSupportedException, so CreateSourceInstance is the path that
 * yields a string.
 */
using System;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.DataContract.Converter
{
    public class PrintHtmlParamConverter : PharmacyConverterBaseWithoutEmptyCtor<String, PrintHtmlParamDataContract>
    {
        /// <summary>
        /// Element and attribute names are matched case-sensitively when parsing, so they must stay
        /// identical to what the writer emits.
        /// </summary>
        private const string ConverterElement = "Converter";
        private const string HtmlwidthAttribute = "htmlWidth";
        private const string MarginsAttribute = "Margins";

        #region Public methods

        public static void CopyTo(CultureInfo culture, string source, PrintHtmlParamDataContract destination)
        {
            using (var readerString = new StringReader(source))
            {
                var xmlReader = XmlReader.Create(readerString);
                // MoveToContent skips any declaration, comments or whitespace. If the first
                // content node is not an element named Converter, the destination is left
                // untouched.
                xmlReader.MoveToContent();

                if (xmlReader.NodeType != XmlNodeType.Element || xmlReader.Name != ConverterElement)
                {
                    return;
                }

                // Attributes may appear in any order, and unknown ones are ignored. An absent
                // attribute leaves its property as it was.
                if (xmlReader.MoveToFirstAttribute())
                {
                    do
                    {
                        if (xmlReader.Name == HtmlwidthAttribute)
                        {
                            SetHtmlWidth(destination, xmlReader.Value);
                        }
                        else if (xmlReader.Name == MarginsAttribute)
                        {
                            SetMargins(destination, xmlReader.Value);
                        }
                    } while (xmlReader.MoveToNextAttribute());
                }
            }
        }

        private static void SetMargins(PrintHtmlParamDataContract destination, string value)
        {
            // Empty entries are dropped before indexing, so "10,,20,30,40" reads as left 10, right
            // 20, top 30, bottom 40. An entry that does not parse becomes 0, because TryParse sets
            // its out value to 0 on failure.
            string[] marginValues = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var margins = new Margins();
            int margin;
            int.TryParse(marginValues[0], out margin);
            margins.Left = margin;
            int.TryParse(marginValues[1], out margin);
            margins.Right = margin;
            int.TryParse(marginValues[2], out margin);
            margins.Top = margin;
            int.TryParse(marginValues[3], out margin);
            margins.Bottom = margin;

            destination.Margins = margins;
        }

        private static void SetHtmlWidth(PrintHtmlParamDataContract destination, string value)
        {
            int htmlWidth;
            // A non-numeric width becomes 0 for the same reason.
            int.TryParse(value, out htmlWidth);
            destination.HtmlViewerWidth = htmlWidth;
        }

        private static string GetMargins(Margins margins)
        {
            // Produces the inverse of SetMargins: left 10, right 20, top 30, bottom 40 gives
            // "10,20,30,40".
            var marginString = new StringBuilder();
            marginString.Append(margins.Left);
            marginString.AppendFormat(",{0}", margins.Right);
            marginString.AppendFormat(",{0}", margins.Top);
            marginString.AppendFormat(",{0}", margins.Bottom);

            return marginString.ToString();
        }

        public static void CopyTo(CultureInfo culture, PrintHtmlParamDataContract source, out string destination)
        {
            var builder = new StringBuilder();
            destination = string.Empty;

            // OmitXmlDeclaration limits the output to the single element. The string is read only
            // after Flush, because the writer buffers its output until then.
            using (var writer = XmlWriter.Create(builder, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement(ConverterElement);
                writer.WriteAttributeString(HtmlwidthAttribute, source.HtmlViewerWidth.ToString());
                writer.WriteAttributeString(MarginsAttribute, GetMargins(source.Margins));
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
                destination = builder.ToString();
            }
        }

        #endregion

        #region PharmacyConverterBaseWithoutEmptyCtor<string,PrintHtmlParamDataContract> Members

        public override void Copy(CultureInfo culture, string source, PrintHtmlParamDataContract destination)
        {
            // A null destination goes to CreateDestinationInstance, which builds and fills a new
            // contract from the string. Otherwise the string is parsed into the given contract.
            if (destination == null)
            {
                CreateDestinationInstance(source);
            }
            else
            {
                CopyTo(culture, source, destination);
            }
        }

        public override void Copy(CultureInfo culture, PrintHtmlParamDataContract source, string destination)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Protected overridden methods

        protected override PrintHtmlParamDataContract CreateDestinationInstance(string source)
        {
            var rawData = new PrintHtmlParamDataContract();
            CopyTo(CultureInfo.CurrentCulture, source, rawData);
            return rawData;
        }

        protected override string CreateSourceInstance(PrintHtmlParamDataContract source)
        {
            string dest;
            CopyTo(CultureInfo.CurrentCulture, source, out dest);
            return dest;
        }

        #endregion
    }
}
