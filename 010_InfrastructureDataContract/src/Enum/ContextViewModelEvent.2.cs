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
        All = 0xFFF
    }
}
