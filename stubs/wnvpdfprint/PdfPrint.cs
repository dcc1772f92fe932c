// Stand-in for Winnovative PDF Print (Winnovative.PdfPrint): PdfPrint, written from the callers. It sends one printed
// page per PDF page in the range to the printer of PrinterSettings; the pages are not drawn (no PDF renderer here).
using System;
using System.Drawing.Printing;
using System.Text;
using System.Text.RegularExpressions;

namespace Winnovative.PdfPrint
{
    public class PdfPrint
    {
        private static readonly Regex PageObject = new Regex(@"/Type\s*/Page(?![a-zA-Z])");

        public PdfPrint()
        {
            PrinterSettings = new PrinterSettings();
            DefaultPageSettings = new PageSettings(PrinterSettings);
        }

        public string LicenseKey { get; set; }

        public bool ShowStatusDialog { get; set; }

        public PrinterSettings PrinterSettings { get; private set; }

        public PageSettings DefaultPageSettings { get; private set; }

        public void Print(byte[] pdfBytes)
        {
            Print(pdfBytes, 1, CountPages(pdfBytes));
        }

        /// <summary>
        /// Prints the pages fromPage to toPage (one-based, included).
        /// </summary>
        public void Print(byte[] pdfBytes, int fromPage, int toPage)
        {
            var pageCount = CountPages(pdfBytes);
            var first = Math.Max(1, fromPage);
            var last = Math.Min(pageCount, toPage);
            if (last < first)
                return;

            var current = first;
            using (var document = new PrintDocument { PrinterSettings = PrinterSettings, DefaultPageSettings = DefaultPageSettings })
            {
                document.PrintPage += (sender, e) =>
                {
                    current++;
                    e.HasMorePages = current <= last;
                };
                document.Print();
            }
        }

        private static int CountPages(byte[] pdfBytes)
        {
            if (pdfBytes == null)
                throw new ArgumentNullException(nameof(pdfBytes));
            return Math.Max(1, PageObject.Matches(Encoding.GetEncoding(28591).GetString(pdfBytes)).Count);
        }
    }
}
