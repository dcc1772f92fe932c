using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Format de la date dans l'emballage des compliances 
    /// </summary>
    [EnumResource(typeof(Resources.Enum.CompliancePackDateFormat))]
    public enum CompliancePackDateFormat
    {
        /// <summary>
        /// Each name is the date pattern itself, and the code is fixed from 0.
        /// </summary>
        yyMMdd = 0,

        ddMMyy = 1,

        ddMMMorMMMdd = 2,

        Numeric = 3,

        Alphanumeric = 4,

        Month = 5
    }
}
