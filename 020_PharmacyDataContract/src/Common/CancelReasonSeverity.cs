using Infrastructure.Common;

namespace Pharmacy.DataContract.Common
{
    /// <summary>
    /// Managed is zero and is the default severity.
    /// </summary>
    public enum CancelReasonSeverity
    {
        Managed = 0,
        Canceled = 1,
        /// <summary>
        /// Notification levels of a cancel reason: a reason must be given, or it is for information.
        /// </summary>
        Mandatory = 2,
        Information = 3
    }
}
