using System;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// The type is marked Flags but HandleDirtyFlag is 3, which equals None | UpdateProperty. All =
    /// 0xFFF covers bits 0 to 11.
    /// </summary>
    [Flags]
    public enum ContextViewModelEvent
    {
        /// <summary>
        /// Undefined is 0 and is separate from None, which is 1.
        /// </summary>
        Undefined = 0,

        None = 1,

        UpdateProperty = 2,

        HandleDirtyFlag = 3,
        All = 0xFFF,

        // Contexts of the view models' property contexts, one bit each.
        AllEvents = 1 << 2,
        AllExceptCopyHeader = 1 << 3,
        AnyFromEvent = 1 << 4,
        BatchPrecheck = 1 << 5,
        Business = 1 << 6,
        DataChanged = 1 << 7,
        DataContext = 1 << 8,
        DirtyFlagUpdate = 1 << 9,
        Earliest = 1 << 10,
        Event = 1 << 11,
        Field = 1 << 12,
        GetCollection = 1 << 13,
        LoadRxDrugData = 1 << 14,
        Method = 1 << 15,
        OnDemandDirtyState = 1 << 16,
        Property = 1 << 17,
        PropertyChanged = 1 << 18,
        RefreshState = 1 << 19,
        SaveOrComboChange = 1 << 20,
        SetModel = 1 << 21,
        SharedEvent = 1 << 22,
        Update = 1 << 23
    }
}
