/*
 * Flags that say which events a view model property context raises. HandleDirtyFlag is 3, the None
 * and UpdateProperty bits together. Each named context adds one bit of its own to those two bits.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    public enum ContextViewModelEvent
    {
        Undefined = 0,

        None = 1,

        UpdateProperty = 2,

        HandleDirtyFlag = 3,
        /// <summary>
        /// 0xFFF covers bits 0 to 11 only, so Field and the later contexts, which use bits 12 to
        /// 22, are not contained in All.
        /// </summary>
        All = 0xFFF,

        // Contexts of the view models' property contexts, one bit each; each raises its properties' updates and
        // dirty flags on closing, as All does.
        AllEvents = 1 << 2 | HandleDirtyFlag,
        AllExceptCopyHeader = 1 << 3 | HandleDirtyFlag,
        AnyFromEvent = 1 << 4 | HandleDirtyFlag,
        BatchPrecheck = 1 << 5 | HandleDirtyFlag,
        /// <summary>
        /// For example, Business is 1 &lt;&lt; 6 | 3, which is 64 + 3 = 67.
        /// </summary>
        Business = 1 << 6 | HandleDirtyFlag,
        DataChanged = 1 << 7 | HandleDirtyFlag,
        DataContext = 1 << 8 | HandleDirtyFlag,
        /// <summary>
        /// No bit of its own. It equals HandleDirtyFlag (3), and bit 9 is left unused.
        /// </summary>
        DirtyFlagUpdate = HandleDirtyFlag,
        Earliest = 1 << 10 | HandleDirtyFlag,
        Event = 1 << 11 | HandleDirtyFlag,
        Field = 1 << 12 | HandleDirtyFlag,
        GetCollection = 1 << 13 | HandleDirtyFlag,
        LoadRxDrugData = 1 << 14 | HandleDirtyFlag,
        Method = 1 << 15 | HandleDirtyFlag,
        OnDemandDirtyState = 1 << 16 | HandleDirtyFlag,
        Property = 1 << 17 | HandleDirtyFlag,
        PropertyChanged = 1 << 18 | HandleDirtyFlag,
        RefreshState = 1 << 19 | HandleDirtyFlag,
        SaveOrComboChange = 1 << 20 | HandleDirtyFlag,
        SetModel = 1 << 21 | HandleDirtyFlag,
        SharedEvent = 1 << 22 | HandleDirtyFlag,
        Update = UpdateProperty
    }
}
