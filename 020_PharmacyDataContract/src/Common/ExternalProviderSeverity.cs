/*
 * Two-state outcome for an external provider; Managed, value 0, is the default.
 */
using Infrastructure.Common;

namespace Pharmacy.DataContract.Common
{
    public enum ExternalProviderSeverity
    {
        Managed = 0,
        Canceled = 1
    }
}
