/*
 * Error levels Low 0, Moderate 1 and High 2; Low is the default.
 */
using Infrastructure.Common;

namespace Pharmacy.DataContract.Common
{
    public enum ErrorSeverity
    {
        Low = 0,
        Moderate = 1,
        High = 2
    }
}
