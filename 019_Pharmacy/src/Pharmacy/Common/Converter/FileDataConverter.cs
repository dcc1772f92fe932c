/*
 * Converts rich-text strings between plain text, HTML, RTF and PDF using the Telerik document
 * format providers. Each converter detects the input kind with GetDataType, imports the string
 * into a RadDocument through GetDocument, and exports it with the provider for the target format.
 * Input already in the target kind is returned unchanged, except for PDF. PDF export runs on a
 * separate STA thread after the page size and margins are adjusted from a FileConverterParameter.
 * ToSsrsSupportedFormat rewrites HTML styling with regular expressions.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using Infrastructure.DataContract.Enum;
using Telerik.Windows.Documents.FormatProviders.Html;
using Telerik.Windows.Documents.FormatProviders.Pdf;
using Telerik.Windows.Documents.FormatProviders.Rtf;
using Telerik.Windows.Documents.FormatProviders.Txt;
using Telerik.Windows.Documents.Layout;
using Telerik.Windows.Documents.Model;
using Pharmacy.Common.Resources;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace Pharmacy.Common.Converter
{
    /// <summary>
    /// Page options for ToPdf. The two fractions scale the default page height and width, 0.7 and
    /// 0.9 by default. FullPage instead stretches the height over every laid-out page.
    /// </summary>
    public class FileConverterParameter
    {
        public FileConverterParameter()
        {
            PercentageHeight = 0.7f;
            PercentageWidth = 0.9f;
            FullPage = false;
        }
        public float PercentageHeight { get; set; }
        public float PercentageWidth { get; set; }
        public bool FullPage { get; set; }
    }

    public static class FileDataConverter
    {
        /// <summary>
        /// Character limit below which ToLeanHtml tries the plain-text round trip for full HTML
        /// documents.
        /// </summary>
        private static int _maxSizeToLeanAsText = 2048;

        /// <summary>
        /// A null param is replaced by defaults before any page settings are applied.
        /// </summary>
        public static byte[] ToPdf(string data, FileConverterParameter param = null)
        {
            var inputDataType = GetDataType(data);
            var document = GetDocument(data, inputDataType);
            var provider = new PdfFormatProvider();
            byte[] exportPdf = null;
            param = param == null ? new FileConverterParameter() : param;
            // With FullPage the height is multiplied by the page count; otherwise the percentages
            // scale the default page size.
            if (param.FullPage)
                FormatPdfPageSettings(provider, document, param);
            else
                ApplyPageSettings(document, param);
            // The export runs on a new single-threaded-apartment thread, and Join blocks until it
            // ends, so exportPdf is assigned before it is returned.
            var thread = new Thread(() =>
            {
                exportPdf = provider.Export(document);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            return exportPdf;
        }

        /// <summary>
        /// The result of this first export is discarded; only its effect on the document matters
        /// before ApplyPageSettings reads DocumentLayoutBox.
        /// </summary>
        static void FormatPdfPageSettings(PdfFormatProvider provider, RadDocument document, FileConverterParameter param)
        { 
            var thread = new Thread(() =>
            {
                provider.Export(document);
                
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            ApplyPageSettings(document, param);
        }
        static void ApplyPageSettings(RadDocument document, FileConverterParameter param = null)
        {
            // SectionDefaultPageSize is a System.Windows.Size struct, so the copy is changed and
            // then written back.
            var pageSize = document.SectionDefaultPageSize;
            param = param == null ? new FileConverterParameter() : param;
            // With FullPage the height is multiplied by the number of layout child boxes; three
            // boxes triple it, and the width stays unchanged.
            if (param.FullPage)
                pageSize.Height *= document.DocumentLayoutBox.ChildLayoutBoxes.Count; 
            else
            {
                // With defaults, a 1000 by 800 page becomes 900 wide and 560 high.
                pageSize.Height *= param.PercentageHeight;
                pageSize.Width *= param.PercentageWidth;
            }

            document.SectionDefaultPageSize = pageSize;
            var margin = document.SectionDefaultPageMargin;
            // Margins shrink to 5 on every side.
            margin.All = 5;
            document.SectionDefaultPageMargin = margin;
        }

        public static string ToPlainText(string data)
        {
            var inputDataType = GetDataType(data);
            // Plain text is returned as is, without a document round trip.
            if (inputDataType == EnumFileType.PlainTxt)
                return data;

            var document = GetDocument(data, inputDataType);
            var provider = new TxtFormatProvider();
            return provider.Export(document);
        }

        public static string ToHtml(string data)
        {
            // Unlike the other converters, null yields an empty string here.
            if (data == null)
                return string.Empty;

            var inputDataType = GetDataType(data);
            if (inputDataType == EnumFileType.Html)
                return data;

            var document = GetDocument(data, inputDataType);
            var provider = new HtmlFormatProvider();
            provider.ExportSettings.StylesExportMode = StylesExportMode.Inline;
            return provider.Export(document);
        }

        /// <summary>
        /// Exports only an HTML fragment, without the full document wrapper. Styles are written
        /// inline, no style repository is emitted, and font styles are exported as tags.
        /// </summary>
        private static string GetLeanHtml(RadDocument document)
        {
            var provider = new HtmlFormatProvider();
            provider.ExportSettings.DocumentExportLevel = Telerik.Windows.Documents.FormatProviders.Html.DocumentExportLevel.Fragment;
            provider.ExportSettings.StylesExportMode = StylesExportMode.Inline;
            provider.ExportSettings.StyleRepositoryExportMode = StyleRepositoryExportMode.DontExportStyles;
            provider.ExportSettings.ExportFontStylesAsTags = true;
            return provider.Export(document);
        }

        public static string ToLeanHtml(string data)
        {
            // Null, empty and whitespace-only input is returned unchanged.
            if (string.IsNullOrWhiteSpace(data))
                return data;

            var inputDataType = GetDataType(data);

            if (inputDataType == EnumFileType.PlainTxt)
                return data;

            var leanHtml = GetLeanHtml(GetDocument(data, inputDataType));

            // For full HTML documents under 2048 characters, the text is stripped, rebuilt as HTML
            // and made lean again. If that equals the lean form of the original, the markup added
            // nothing beyond text, so plain text is returned. RTF, tag-bearing text and longer
            // HTML get the lean HTML.
            if (inputDataType == EnumFileType.Html && data.Length < _maxSizeToLeanAsText)
            {
                var plainText = ToPlainText(data);
                var leanHtmlFromPlainText = GetLeanHtml(GetDocument(ToHtml(plainText), EnumFileType.Html));
                if (leanHtml == leanHtmlFromPlainText)
                    return plainText;
            }

            return leanHtml;
        }

        public static string ToRtf(string data)
        {
            var inputDataType = GetDataType(data);
            if (inputDataType == EnumFileType.Rtf)
                return data;

            var document = GetDocument(data, inputDataType);
            var provider = new RtfFormatProvider();
            return provider.Export(document);
        }

        private static bool ContainsHtml(string data)
        {
            // Matches any opening, closing or self-closing tag with optional attributes, so one
            // "<b>" is enough. Text such as "a < b" does not match, because a word character must
            // follow "<".
            var regEx = new Regex("</?\\w+((\\s+\\w+(\\s*=\\s*(?:\".*?\"|'.*?'|[^'\">\\s]+))?)+\\s*|\\s*)/?>");
            return regEx.Matches(data).Count > 0;
        }

        /// <summary>
        /// The checks are case-sensitive prefix tests, so leading whitespace or "&lt;!doctype"
        /// falls through to the tag test. Only four kinds are ever returned.
        /// </summary>
        public static EnumFileType GetDataType(string data)
        {
            if (data.StartsWith("<!DOCTYPE html"))
                return EnumFileType.Html;

            if (data.StartsWith("{\\rtf"))
                return EnumFileType.Rtf;

            return ContainsHtml(data) ? EnumFileType.LeanHtml : EnumFileType.PlainTxt;
        }

        public static string ToSsrsSupportedFormat(string data)
        {
            // Plain text is first turned into HTML. Each regex alternative is its own group, which
            // SsrsHtmlMatchEval tells apart.
            string replacedString = Regex.Replace(GetDataType(data) == EnumFileType.PlainTxt ? ToHtml(data) : data, "(font-size:[ ]*[0-9]+[.]?[0-9]*px)|(font-family:[ ]*'[a-zA-Z0-9 ]*')|(text-decoration:[ ]*line-through;\">[a-zA-Z0-9 ]*<)", SsrsHtmlMatchEval);
            return replacedString;
        }

        static string SsrsHtmlMatchEval(Match match)
        {
            // Pixels become points at 0.75 per pixel, so "font-size: 16px" becomes "font-size:
            // 12.00pt;". An unparsable number leaves the match unchanged.
            if (match.Groups[1].Success)
            {
                NumberStyles styles = NumberStyles.Float;
                string[] res = match.ToString().Split(':');
                Decimal fontDecimal;
                var isValid = Decimal.TryParse(res[1].Replace("px", string.Empty), styles, CultureInfo.InvariantCulture, out fontDecimal);
                if (isValid)
                {
                    res[1] = (Decimal.Round(fontDecimal * 0.75M, 2)).ToString("0.00", CultureInfo.InvariantCulture) + "pt";
                    return res[0] + ": " + res[1] + ";";
                }
                else
                    return match.ToString();
            }
            else if (match.Groups[2].Success)
                return Regex.Replace(match.ToString(), "'", string.Empty);
            else if (match.Groups[3].Success)
            {
                // For text-decoration: line-through;">abc<, the piece after '>' is "abc<". Its
                // last character is removed, giving "\"><S>abc</S><", so the style declaration is
                // replaced by an S tag.
                string[] res = match.ToString().Split('>');
                return "\"><S>" + res[1].Remove(res[1].Length - 1, 1) + "</S><";
            }
            else
                return match.ToString();
        }

        static RadDocument GetDocument(string data, EnumFileType inputDataType)
        {
            switch (inputDataType)
            {
                case EnumFileType.Html:
                    var htmlFormatProvider = new HtmlFormatProvider();
                    return htmlFormatProvider.Import(data);
                // Both HTML kinds use the HTML provider, but tag-only input takes its font
                // properties from the default stylesheet.
                case EnumFileType.LeanHtml:
                    var leanHtmlFormatProvider = new HtmlFormatProvider();
                    leanHtmlFormatProvider.ImportSettings.UseDefaultStylesheetForFontProperties = true;
                    return leanHtmlFormatProvider.Import(data);
                case EnumFileType.Rtf:
                    var rtfFormatProvider = new RtfFormatProvider();
                    return rtfFormatProvider.Import(data);
                case EnumFileType.PlainTxt:
                    var txtFormatProvider = new TxtFormatProvider();
                    return txtFormatProvider.Import(data);
                default:
                    // The default case is reached only by values GetDataType never returns.
                    throw new Exception(Global.InvalidFileType);
            }
        }
    }
}
