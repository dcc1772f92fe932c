using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Format des cellules dans l'emballage des compliances 
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CompliancePackCellFormat))]
    public enum CompliancePackCellFormat
    {
        /// <summary>
        /// The codes are explicit: Standard is 0, the default, and Accessibility is 1.
        /// </summary>
        Standard = 0,

        Accessibility = 1
    }
}
