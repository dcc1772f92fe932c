using System;

namespace Infrastructure.Server.DataHelpers
{
    [Flags]
    public enum DataContractComparerType
    {
        None = 0,
        Create = 1,
        Update = 2,
        Delete = 4,
        Refill = 8,
        MoveRx = 16,
        Extract = 32,
        Restore = 64,
    }
}
