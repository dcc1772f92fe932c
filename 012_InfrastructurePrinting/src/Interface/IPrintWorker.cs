using System.Windows.Controls;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Printing;

namespace Infrastructure.Printing.Interface
{
    /// <summary>
    /// Sends canvases and HTML to a printer.
    /// </summary>
    public interface IPrintWorker
    {
        void PrintCanvas(Canvas canvas, IPrintSettings printSettings, int numberOfCopies, PrintingOrientation? printingOrientation, bool preventPrintingToTheEdge = false);

        void PrintHtml(string printableContent, IPrintSettings printerSettings, int numberOfCopies, PrintHtmlParamDataContract printParam, PdfPrintingMode pdfPrintingMode);
    }
}
