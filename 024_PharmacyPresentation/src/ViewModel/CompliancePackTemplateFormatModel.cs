/*
 * Wraps either a saved compliance-pack printing preference (a template) or a built-in printing
 * format as one item for a combo box that supports separators, with TemplateFormatType recording
 * which of the two it holds. Each constructor sets UniqueId and the display Text and fills only
 * its matching payload property, leaving the other null.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ComboBoxSeparator;
using Pharmacy.DataContract.Printing;
using System;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Helper;

namespace Pharmacy.Presentation.ViewModel
{  
    public class CompliancePackTemplateFormatModel : IComboBoxSeparator
    {
        public CompliancePackTemplateFormatType TemplateFormatType { get; private set; }
        public String Text { get; set; }
        public PrintCompliancePackParamDataContract Template { get; set; }
        public CompliancePackPrintingFormat? Format { get; set; }
        public Guid UniqueId { get; set; }
        public bool IsSeparator { get; set; }

        /// <summary>
        /// Leaves TemplateFormatType at its default value and every other property unset, for
        /// callers that fill the item themselves, such as separator entries.
        /// </summary>
        public CompliancePackTemplateFormatModel() { }

        public CompliancePackTemplateFormatModel(PrintCompliancePackParamDataContract printCompliancePackParam)
        {
            // A non-null parameter must carry a PrintingPreferenceUniqueId, because .Value is read
            // from it directly. A null parameter gets a fresh random Guid and a null Text.
            UniqueId = printCompliancePackParam != null ? printCompliancePackParam.PrintingPreferenceUniqueId.Value : Guid.NewGuid();
            TemplateFormatType = CompliancePackTemplateFormatType.Template;
            Template = printCompliancePackParam;
            Text = printCompliancePackParam?.PrintingPreferenceName;
        }

        public CompliancePackTemplateFormatModel(EnumViewModel<CompliancePackPrintingFormat> compliancePackPrintingFormat)
        {
            // The id comes from the enum's numeric value passed through ToGuid. A null wrapper
            // falls back to a new random Guid, and Format and Text then stay null.
            UniqueId = compliancePackPrintingFormat != null ? ((long)compliancePackPrintingFormat.Value).ToGuid() : Guid.NewGuid();
            TemplateFormatType = CompliancePackTemplateFormatType.Format;
            Format = compliancePackPrintingFormat?.Value;
            Text = compliancePackPrintingFormat?.Text;
        }

    }
}
