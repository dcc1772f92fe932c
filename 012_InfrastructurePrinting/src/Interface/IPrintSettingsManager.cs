using System.Windows.Media;
using Infrastructure.DataContract.CDM.Enum;

namespace Infrastructure.Printing.Interface
{
    /// <summary>
    /// Finds the printer settings and preview background of a template.
    /// </summary>
    public interface IPrintSettingsManager
    {
        ImageSource GetPreviewBackground(PrintingTemplateType templateType);

        /// <summary>
        /// Returns null when the server or printer is not given or cannot be reached.
        /// </summary>
        IPrintSettings GetPrinterSettings(string printServerPath, string printerName, PrintingTemplateType templateType);
    }
}
