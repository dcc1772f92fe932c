using System.Collections.Generic;

namespace Pharmacy.DataContract.Patient.Enum
{
    /// <summary>
    /// Gives a sort rank to refill statuses: active first, then suspended, then canceled.
    /// </summary>
    public static class PreAuthorizedRefillStatusExtensions
    {
        /// <summary>
        /// Declined and Draft have no entry, so looking them up by key throws.
        /// </summary>
        public static Dictionary<PreAuthorizedRefillStatus, int> PreAuthorizedRefillStatusOrder = new Dictionary<PreAuthorizedRefillStatus, int>
        {
            { PreAuthorizedRefillStatus.Enrolled, 1 },
            { PreAuthorizedRefillStatus.Paused, 2 },
            { PreAuthorizedRefillStatus.Stopped, 3 }
        };
    }
}
