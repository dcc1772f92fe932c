/*
 * Holds one settable, unchecked compliance pack number string for printing, tagged with its own
 * PrintingMetaDataItem key.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    public class SubstituteCompliancePackNumberDataContract
    {
        [PrintingMetaData(PrintingMetaDataItem.AR_SUBCOMPLIANCEPACKNUMBER_COMPLIANCEPACKNUMBER)]
        public string CompliancePackNumber { get; set; }
    }
}
