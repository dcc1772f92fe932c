using Infrastructure.Common;

namespace Pharmacy.DataContract.Common
{
    /// <summary>
    /// Managed is zero and is the default severity.
    /// </summary>
    public enum CancelReasonSeverity
    {
        Managed = 0,
        Canceled = 1
    }
}
