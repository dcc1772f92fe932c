/*
 * Pairs a named printing preference with an optional compliance pack format and a template. Unlike
 * its neighbours, it carries no serialization attributes.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.DataContract.Group
{
    public class PrintingPreferenceFormatDataContract
    {
        public CompliancePackPrintingFormat? CompliancePackFormat { get; set; }

        public string PrintingPreferenceName { get; set; }

        public PrintCompliancePackParamDataContract PrintingTemplate { get; set; }
    }
}
