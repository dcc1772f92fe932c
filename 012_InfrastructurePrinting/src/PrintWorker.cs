/*
 * Sends WPF canvases to the printer chosen in IPrintSettings through a PrintDialog. Its ticket
 * carries copies, orientation and, on request, a page-size layout pass. HTML jobs are delegated to
 * HtmlPrinter using the queue's name.
 */
using System.Drawing.Printing;
using Infrastructure.DataContract.Enum;
using Infrastructure.Printing.Interface;
using Pharmacy.DataContract.Printing;
using PrintQueue = System.Printing.PrintQueue;

namespace Infrastructure.Printing
{
    using System;
    using System.Printing;
    using System.Windows;
    using System.Windows.Controls;
    using PrintDialog = System.Windows.Controls.PrintDialog;

    public class PrintWorker : IPrintWorker
    {

        public void PrintCanvas(Canvas canvas, IPrintSettings printSettings, int numberOfCopies, PrintingOrientation? printingOrientation, bool preventPrintingToTheEdge = false)
        {
            var printDia = new PrintDialog()
            {
                PrintQueue = printSettings.PrimaryPrintQueue
            };
            // Counts below one are raised to one, so 0 or -3 print a single copy.
            printDia.PrintTicket.CopyCount = numberOfCopies < 1 ? 1 : numberOfCopies;
            // Without an orientation, the queue's default in the ticket stays in force.
            if (printingOrientation.HasValue)
            {
                printDia.PrintTicket.PageOrientation = (printingOrientation.Value == PrintingOrientation.Landscape)
                    ? System.Printing.PageOrientation.Landscape
                    : System.Printing.PageOrientation.Portrait;
            }

            if (preventPrintingToTheEdge)
            {
                PreventPrintingToTheEdge(printDia.PrintTicket, canvas);
            }

            // The canvas Tag, when set, becomes the print job description.
            printDia.PrintVisual(canvas, canvas.Tag != null ? canvas.Tag.ToString() : string.Empty);
        }

        /// <summary>
        /// The canvas is re-laid out to the full page only when the ticket is not borderless, the
        /// media is one of the listed Letter, Legal, Tabloid, A4 or A3 sizes, and width and height
        /// are positive. Other media leave its layout untouched.
        /// </summary>
        private void PreventPrintingToTheEdge(PrintTicket printTicket, Canvas canvas)
        {
            var media = printTicket.PageMediaSize;
            if (null != media && printTicket.PageBorderless != PageBorderless.Borderless)
            {
                var mediaSizeName = media.PageMediaSizeName;
                if (media.Width > 0 && media.Height > 0)
                {
                    switch (mediaSizeName)
                    {
                        case PageMediaSizeName.NorthAmericaLegal:
                        case PageMediaSizeName.NorthAmericaLegalExtra:
                        case PageMediaSizeName.NorthAmericaLetter:
                        case PageMediaSizeName.NorthAmericaLetterExtra:
                        case PageMediaSizeName.NorthAmericaLetterPlus:
                        case PageMediaSizeName.NorthAmericaTabloid:
                        case PageMediaSizeName.NorthAmericaTabloidExtra:
                        case PageMediaSizeName.ISOA4:
                        case PageMediaSizeName.ISOA4Extra:
                        case PageMediaSizeName.ISOA3:
                        case PageMediaSizeName.ISOA3Extra:
                            {
                                var size = new Size(media.Width.Value, media.Height.Value);
                                canvas.Measure(size);
                                // The page size is in 1/96-inch units, e.g. about 793.7 by 1122.5
                                // for A4. Arranging at 1,1 shifts the content one unit right and
                                // down.
                                canvas.Arrange(new Rect(1, 1, size.Width, size.Height));
                            }
                            break;
                    }
                }
            }
        }

        public void PrintHtml(string printableContent, IPrintSettings printerSettings, int numberOfCopies, PrintHtmlParamDataContract printParam, Infrastructure.DataContract.CDM.Enum.PdfPrintingMode pdfPrintingMode)
        {
            // The document goes to HtmlPrinter's shared instance by queue name; copies come from
            // printParam.NumberOfCopies there.
            HtmlPrinter.Instance.Print(printableContent, printerSettings.PrimaryPrintQueue.Name, printParam, pdfPrintingMode);
        }
   }
}
