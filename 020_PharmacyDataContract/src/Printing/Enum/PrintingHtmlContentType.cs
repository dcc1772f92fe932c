/*
 * A single HTML content kind, valued 1; EnumMember sets its name for data contract serialization.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Pharmacy.DataContract.Printing.Enum
{
    public enum PrintingHtmlContentType
    {
        [EnumMember(Value = "CounsellingSheet")]
        CounsellingSheet = 1
    }
}
