/*
 * Builds IPrintSettings for a named printer and picks a preview background by template type. The
 * label templates share one packed PNG resource, and other types get none. Printer lookup failures
 * from the printing system become a null result.
 */
using System.Reflection;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.Printing.Interface;

namespace Infrastructure.Printing
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    public class PrintSettingsManager : IPrintSettingsManager
    {
        private const string LabelBackgroundResource = @"Resources/Images/LabelBackground.png";

        public ImageSource GetPreviewBackground(PrintingTemplateType templateType)
        {
            switch (templateType)
            {
                case PrintingTemplateType.Label:
                case PrintingTemplateType.SmallLabelTemplate:
                case PrintingTemplateType.FlatLabelTemplate:
                case PrintingTemplateType.ClassicLabelTemplate:
                case PrintingTemplateType.StandardLabelTemplate:
                case PrintingTemplateType.AdvancedLabelTemplate:
                case PrintingTemplateType.TubeLabelTemplate:
                case PrintingTemplateType.InfusionLabelTemplate:                
                    return GetImageSourceFromResource(Assembly.GetExecutingAssembly().GetName().Name, LabelBackgroundResource);
            }

            return null;


        }

        public IPrintSettings GetPrinterSettings(string printServerPath, string printerName, PrintingTemplateType templateType)
        {
            // Either value missing means no printer can be addressed, so null is returned without
            // touching the print system.
            if (string.IsNullOrEmpty(printServerPath) || string.IsNullOrEmpty(printerName))
            {
                return null;
            }
            IPrintSettings settings = null;
            try
            {
                // A PrintServerException or PrintQueueException from the lookup leaves settings
                // null.
                settings = new PrintSettings(printServerPath, printerName) {PrintPreviewBackground = GetPreviewBackground(templateType)};
            }
            catch (System.Printing.PrintServerException serverEx)
            {
            }
            catch (System.Printing.PrintQueueException queueEx)
            {
            }
            return settings;
        }
         

        private static ImageSource GetImageSourceFromResource(string assemblyName, string resourceName)
        {
            // The pack URI scheme is registered once a WPF Application exists. Creating one here
            // lets the Uri below parse when no Application has been created in the process.
            if (!UriParser.IsKnownScheme("pack"))
            {
                new Application();
            }
            return System.Windows.Media.Imaging.BitmapFrame.Create(new Uri("pack://application:,,,/" + assemblyName + ";component/" + resourceName, UriKind.RelativeOrAbsolute));
        }
    }
}
