/*
 * Swaps one date for another inside the text of a PDF's first page in two passes over the bytes.
 * AddArialFontToPdfDocument records the page's font resource names, draws a space in Arial with
 * the extra characters added, and saves. ChangeServiceDateToPdf reopens the result and takes the
 * font name that was not there before. It rewrites each text-show string containing the old date
 * in its encoded form and points the preceding font selection at that new font. The font names
 * must be captured before the draw, or no new name would be found.
 */
using System;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using PdfSharp.Drawing;

namespace Pharmacy.RichDocument
{
    public static class ProfessionalServicePdfUtility
    {
        /// <summary>
        /// Replace the service date of PDF.
        /// </summary>
        /// <param name="pdf">The byte of PDF.</param>
        /// <param name="oldServiceDate">Old service date.</param>
        /// <param name="newServiceDate">New service date.</param>
        /// <returns>Returns the byte of new PDF.</returns>
        public static byte[] ReplaceServiceDate(byte[] pdf, DateTime oldServiceDate, DateTime newServiceDate)
        {
            // The empty array is only an initial value; the first pass always assigns it through
            // the out parameter.
            string[] documentFonts = new string[] { };
            //add additional fonts
            pdf = AddArialFontToPdfDocument(pdf, out documentFonts);
            pdf = ChangeServiceDateToPdf(pdf, documentFonts, oldServiceDate, newServiceDate);
            return pdf;
        }

        /// <summary>
        /// Maps each character that can appear in a formatted date or time to the string written in
        /// its place. A new dictionary is built on each read, so BuildPdfDateString rebuilds it for
        /// every character.
        /// </summary>
        private static Dictionary<char, string> NumericPdfChars
        {
            get
            {
                Dictionary<char, string> numericPdfChars = new Dictionary<char, string>();
                numericPdfChars.Add('0', ((char)19).ToString());
                numericPdfChars.Add('1', ((char)20).ToString());
                numericPdfChars.Add('2', ((char)21).ToString());
                numericPdfChars.Add('3', ((char)22).ToString());
                numericPdfChars.Add('4', ((char)23).ToString());
                numericPdfChars.Add('5', ((char)24).ToString());
                numericPdfChars.Add('6', ((char)25).ToString());
                numericPdfChars.Add('7', ((char)26).ToString());
                numericPdfChars.Add('8', ((char)27).ToString());
                numericPdfChars.Add('9', ((char)28).ToString());
                numericPdfChars.Add('-', ((char)16).ToString());
                numericPdfChars.Add(' ', ((char)3).ToString());
                numericPdfChars.Add(':', ((char)29).ToString());
                return numericPdfChars;
            }
        }

        /// <summary>
        /// Each character of the yyyy-MM-dd text becomes (char)0 followed by its mapped string, so
        /// the 10-character date yields a 20-character string. Only keys of NumericPdfChars may
        /// appear, or the lookup throws.
        /// </summary>
        private static string BuildPdfDateString(DateTime date)
        {
            string strDate = string.Empty;
            string dateString = date.ToString("yyyy-MM-dd");
            foreach (var chr in dateString)
            {
                strDate += (char)0 + NumericPdfChars[chr];
            }
            return strDate;
        }

        /// <summary>
        /// Returns the keys of the page's /Resources /Font dictionary, stopping at the first /Font
        /// entry. A null page, a missing entry or a value that is not a PdfDictionary gives an
        /// empty array.
        /// </summary>
        private static string[] GetFontNames(PdfPage page)
        {
            if (page == null)
                return new string[] { };
            foreach (var el in page.Elements)
            {
                if (el.Key == "/Resources" && el.Value != null && el.Value is PdfDictionary)
                {
                    var elementDict = (PdfDictionary)el.Value;
                    foreach (var dict in elementDict)
                    {
                        if (dict.Key == "/Font" && dict.Value != null && dict.Value is PdfDictionary)
                        {
                            var fontDict = (PdfDictionary)dict.Value;
                            return fontDict.Select(i => i.Key).ToArray();
                        }
                    }
                }
            }
            return new string[] { };
        }

        private static byte[] AddArialFontToPdfDocument(byte[] pdf, out string[] documentFonts)
        {
            documentFonts = new string[] { };
            using (var stream = new MemoryStream(pdf))
            {


                using (PdfDocument pdfDocument = PdfReader.Open(stream))
                {
                    var options = new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.None);
                    var font = new XFont("Arial", 9, XFontStyleEx.Regular, options);
                    // Passes the map's 13 key characters to AddCharacters for this font; this
                    // happens before the page-count check below.
                    pdfDocument.AddCharacters(font, string.Join("", NumericPdfChars.Select(i => i.Key.ToString()).ToArray()));
                    if (pdfDocument.PageCount == 0)
                        throw new Exception("Empty PDF document.");
                    PdfPage pdfPage = pdfDocument.Pages[0];
                    // Captured before the draw below, so the Arial resource the draw adds shows up
                    // as the difference in the second pass.
                    documentFonts = GetFontNames(pdfPage);
                    using (var xGraphics = XGraphics.FromPdfPage(pdfPage))
                    {
                        // Draws a single space into a zero-size rectangle at the origin, leaving
                        // no visible mark but using the font on page one.
                        xGraphics.DrawString(" ", font, XBrushes.Black, new XRect(0, 0, 0, 0));
                    }

                    using (MemoryStream outStream = new MemoryStream())
                    {
                        pdfDocument.Save(outStream);
                        return outStream.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Renames every name operand of a font-selection (Tf) operator. It does nothing when there
        /// is no such operator or the new name is empty, which leaves the original font in place.
        /// </summary>
        private static void ChangeFontName(COperator op, string newFontName)
        {
            if (op != null && op.OpCode != null && (op.OpCode.OpCodeName == OpCodeName.Tf))
            {
                if (string.IsNullOrEmpty(newFontName))
                    return;
                foreach (var opr in op.Operands)
                {
                    if (opr is CName)
                    {
                        CName cShow = (CName)opr;
                        cShow.Name = newFontName;
                    }
                }
            }
        }

        /// <summary>
        /// Only single-string show operators (Tj) are checked; the local variable holds the encoded
        /// form of the date being searched for.
        /// </summary>
        private static bool IsDateFound(COperator op, DateTime date)
        {
            if (op != null && op.OpCode != null && (op.OpCode.OpCodeName == OpCodeName.Tj))
            {
                string newDateString = BuildPdfDateString(date);
                foreach (var opr in op.Operands)
                {
                    if (opr is CString)
                    {
                        CString cString = (CString)opr;
                        if (string.IsNullOrEmpty(cString.Value) == false && cString.Value.Contains(newDateString))
                            return true;
                    }
                }
            }
            return false;
        }

        private static void ChangeDate(COperator op, DateTime oldDate, DateTime newDate)
        {
            if (op != null && op.OpCode != null && (op.OpCode.OpCodeName == OpCodeName.Tj))
            {
                foreach (var opr in op.Operands)
                {
                    if (opr is CString)
                    {
                        CString cString = (CString)opr;
                        string oldDateString = BuildPdfDateString(oldDate);
                        string newDateString = BuildPdfDateString(newDate);
                        // Replaces every occurrence of the encoded old date in the string and
                        // leaves any other text untouched.
                        cString.Value = cString.Value.Replace(oldDateString, newDateString);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first name on the page after the first pass that was not there before. It
        /// returns an empty string when no name is new or either list is null.
        /// </summary>
        private static string GetNewFontName(string[] oldFontNames, string[] newFontNames)
        {
            if (newFontNames != null && oldFontNames != null)
            {
                var difference = newFontNames.Except(oldFontNames).ToArray();
                if (difference != null && difference.Any())
                    return difference.First();
            }
            return string.Empty;

        }
        private static byte[] ChangeServiceDateToPdf(
        byte[] pdf, string[] oldFontNames, DateTime serviceDate, DateTime newServiceDate)
        {
            using (var stream = new MemoryStream(pdf))
            {
                using (PdfDocument pdfDocument = PdfReader.Open(stream))
                {
                    // Holds the most recent Tf seen in content order. A matched date changes the
                    // font of that whole Tf, so any other text shown under it also switches font.
                    COperator cFontChangeOperator = null;
                    if (pdfDocument.PageCount == 0)
                        throw new Exception("Empty PDF document.");
                    PdfPage pdfPage = pdfDocument.Pages[0];
                    string newFont = GetNewFontName(oldFontNames, GetFontNames(pdfPage));
                    // Only the first page is parsed and rewritten; dates on later pages are left
                    // as they are.
                    CSequence cSequence = ContentReader.ReadContent(pdfPage);

                    foreach (var listItem in cSequence)
                        if (listItem is COperator)
                        {
                            COperator op = (COperator)listItem;
                            if (op != null && op.OpCode != null && (op.OpCode.OpCodeName == OpCodeName.Tj))
                            {
                                if (IsDateFound(op, serviceDate))
                                {
                                    ChangeDate(op, serviceDate, newServiceDate);
                                    ChangeFontName(cFontChangeOperator, newFont);
                                }
                            }
                            else if (op != null && op.OpCode != null && op.OpCode.OpCodeName == OpCodeName.Tf)
                            {
                                cFontChangeOperator = op;
                            }
                        }
                    // Writes the edited operator sequence back as the page's content, replacing
                    // its existing content streams.
                    pdfPage.Contents.ReplaceContent(cSequence);
                    using (MemoryStream outStream = new MemoryStream())
                    {
                        pdfDocument.Save(outStream);
                        return outStream.ToArray();
                    }
                }
            }
        }
    }
}
