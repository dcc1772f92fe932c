/*
 * Converts stored text between plain text, full HTML, lean HTML fragments and RTF using Telerik's
 * format providers. GetDataType classifies the input: a leading "<!DOCTYPE html" gives Html, a
 * leading "{\rtf" gives Rtf, any tag-like match gives LeanHtml, and anything else gives PlainTxt.
 * Each To* method returns input that already has the target type unchanged. Otherwise GetDocument
 * imports it into a RadDocument and the target provider exports it.
 */
using System;
using System.Text.RegularExpressions;
using Infrastructure.DataContract.Enum;
using Pharmacy.Common.Resources;
using Telerik.Windows.Documents.FormatProviders.Html;
using Telerik.Windows.Documents.FormatProviders.Rtf;
using Telerik.Windows.Documents.FormatProviders.Txt;
using Telerik.Windows.Documents.Model;

namespace Pharmacy.Presentation.Common
{
  public static class FileDataConverter
  {
    public static string ToPlainText(string data)
    {
      // Null is not guarded here, so StartsWith in GetDataType throws on it; ToRtf behaves the
      // same way.
      var inputDataType = GetDataType(data);
      if (inputDataType == EnumFileType.PlainTxt)
      {
        return data;
      }
      var textFormatProvider = new TxtFormatProvider();
      var document = GetDocument(data, inputDataType);
      return textFormatProvider.Export(document);
    }

    public static string ToHtml(string data)
    {
      // Null becomes an empty string before type detection, which would otherwise dereference it.
      if (data == null) return string.Empty;

      var inputDataType = GetDataType(data);
      if (inputDataType == EnumFileType.Html)
      {
        return data;
      }
      var htmlFormatProvider = new HtmlFormatProvider();
      htmlFormatProvider.ExportSettings.StylesExportMode = StylesExportMode.Inline;
      var document = GetDocument(data, inputDataType);
      return htmlFormatProvider.Export(document);
    }

    /// <summary>
    /// Exports only a fragment with inline styles, no style repository and font styles written as
    /// tags; this compact form is what ToLeanHtml returns and compares.
    /// </summary>
    private static string GetLeanHtml(RadDocument document)
    {
      var htmlFormatProvider = new HtmlFormatProvider();
      htmlFormatProvider.ExportSettings.DocumentExportLevel = DocumentExportLevel.Fragment;
      htmlFormatProvider.ExportSettings.StylesExportMode = StylesExportMode.Inline;
      htmlFormatProvider.ExportSettings.StyleRepositoryExportMode = StyleRepositoryExportMode.DontExportStyles;
      htmlFormatProvider.ExportSettings.ExportFontStylesAsTags = true;
      return htmlFormatProvider.Export(document);
    }

    private static int _maxSizeToLeanAsText = 2048;

    public static string ToLeanHtml(string data)
    {
      // Null, empty or whitespace-only input comes back unchanged, and so does plain text.
      if (string.IsNullOrWhiteSpace(data)) return data;
      var inputDataType = GetDataType(data);
      if (inputDataType == EnumFileType.PlainTxt) return data;
      var rawX = GetLeanHtml(GetDocument(data, inputDataType));
      // A full HTML document shorter than 2048 characters gets a round trip: its text is
      // extracted, rebuilt as HTML and lean-exported. If that equals the lean export of the
      // original, the formatting added nothing and the plain text is returned. LeanHtml input
      // never takes this path.
      if(inputDataType == EnumFileType.Html && data.Length < _maxSizeToLeanAsText)
      {
        var txt = ToPlainText(data);
        var nx = GetLeanHtml(GetDocument(ToHtml(txt), EnumFileType.Html));
        if(rawX == nx) return txt;
      }
      return rawX;
    }

    public static string ToRtf(string data)
    {
      var inputDataType = GetDataType(data);
      if (inputDataType == EnumFileType.Rtf)
      {
        return data;
      }
      var rtfFormatProvider = new RtfFormatProvider();
      var document = GetDocument(data, inputDataType);
      return rtfFormatProvider.Export(document);
    }

    private static bool ContainsHtml(string data)
    {
      // Matches any opening, closing or self-closing tag with optional attributes, such as <p>,
      // </b> or <br/>. A single match is enough, so text like "dose <5mg>" is classed as LeanHtml
      // too.
      var regex = new Regex("</?\\w+((\\s+\\w+(\\s*=\\s*(?:\".*?\"|'.*?'|[^'\">\\s]+))?)+\\s*|\\s*)/?>");
      return regex.Matches(data).Count > 0;
    }

    public static EnumFileType GetDataType(string data)
    {
      // The prefix checks are case-sensitive and allow no leading whitespace, so "<!doctype html"
      // falls through to the tag test and becomes LeanHtml.
      if (data.StartsWith("<!DOCTYPE html"))
      {
        return EnumFileType.Html;
      }
      if (data.StartsWith("{\\rtf"))
      {
        return EnumFileType.Rtf;
      }
      return ContainsHtml(data) ? EnumFileType.LeanHtml : EnumFileType.PlainTxt;
    }

    private static RadDocument GetDocument(string data, EnumFileType inputDataType)
    {
      switch (inputDataType)
      {
        case EnumFileType.Html:
          return new HtmlFormatProvider().Import(data);
        case EnumFileType.LeanHtml:
          var htmlFormatProvider = new HtmlFormatProvider();
          // Only fragments get UseDefaultStylesheetForFontProperties; full documents are imported
          // with the provider's default settings.
          htmlFormatProvider.ImportSettings.UseDefaultStylesheetForFontProperties = true;
          return htmlFormatProvider.Import(data);
        case EnumFileType.Rtf:
          return new RtfFormatProvider().Import(data);
        case EnumFileType.PlainTxt:
          return new TxtFormatProvider().Import(data);
        default:
          // Any other EnumFileType value throws with the localized invalid file type message.
          throw new Exception(Global.InvalidFileType);
      }
    }
  }
}
