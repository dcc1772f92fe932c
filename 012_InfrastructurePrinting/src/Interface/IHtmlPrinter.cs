using Infrastructure.DataContract.CDM.Enum;
using Pharmacy.DataContract.Printing;

namespace Infrastructure.Printing.Interface
{
    /// <summary>
    /// Prints HTML content or a URL on a printer.
    /// </summary>
    public interface IHtmlPrinter
    {
        void Print(string htmlContent, string printerName, PrintHtmlParamDataContract param, PdfPrintingMode pdfPrintingMode);
    }
}
