using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    ///   Options de tri de plan de soins
    /// </summary>
    [Flags]
    [EnumResource(typeof(Resources.Enum.CarePlanSortingOptions))]
    public enum CarePlanSortingOptions
    {
        /// <summary>
        /// Marked as flags, but the two values are used as alternatives: 0 chronological, 1 newest
        /// first.
        /// </summary>
        Chronological = 0,
        MostRecentToOldest = 1
    }
}
