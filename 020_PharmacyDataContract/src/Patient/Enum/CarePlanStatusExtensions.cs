using System.Collections.Generic;

namespace Pharmacy.DataContract.Patient.Enum
{
    /// <summary>
    /// Gives a sort rank to each care plan status; lower numbers sort first, so to-do plans come
    /// before discarded ones.
    /// </summary>
    public static class CarePlanStatusExtensions
    {
        /// <summary>
        /// A status that is missing from this map has no rank, so any lookup on it by key throws.
        /// </summary>
        public static Dictionary<CarePlanStatus, int> CarePlanStatusOrder = new Dictionary<CarePlanStatus, int>
        {
            { CarePlanStatus.ToDo, 1 },
            { CarePlanStatus.InProgress, 2 },
            { CarePlanStatus.OnHold, 3 },
            { CarePlanStatus.Completed, 4 },
            { CarePlanStatus.Discarded, 5 }
        };
    }
}
