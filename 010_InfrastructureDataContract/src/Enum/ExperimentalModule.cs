using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Bit flags, so any set of features can be turned on at once; for example, Feature1 | Feature3
    /// is 0x5. A new feature should take the next power of two, which is 0x40.
    /// </summary>
    [Flags]
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.ExperimentalModule))]
    public enum ExperimentalModule
    {
        None = 0x000,
        Feature1 = 0x001,
        Feature2 = 0x002,
        Feature3 = 0x004,
        Feature4 = 0x008,
        Feature5 = 0x10,
        Feature6 = 0x20,
        /// <summary>
        /// Flags the shell's navigation menu checks (pre-authorized refill platform and its EP list).
        /// </summary>
        PreAuthRefillPlatform = 0x40,
        EP = 0x80,

        /// <summary>
        /// The dashboard refreshes the pre-authorized refill list when their total count changes.
        /// </summary>
        DashboardNextPreAuthorizedRefill = 0x100
    }
}
