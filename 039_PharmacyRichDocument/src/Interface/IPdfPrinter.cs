using Infrastructure.DataContract.CDM.Enum;

namespace Pharmacy.RichDocument.Interface
{
    /// <summary>
    /// Prints PDF content on a printer.
    /// </summary>
    public interface IPdfPrinter
    {
        /// <summary>
        /// Prints the pages of the page range ("3-6,8"; empty for all pages) in the given printing mode.
        /// </summary>
        void Print(byte[] pdfContent, string printerName, int numberOfCopies, string pageRange, PdfPrintingMode pdfPrintingMode);
    }
}
