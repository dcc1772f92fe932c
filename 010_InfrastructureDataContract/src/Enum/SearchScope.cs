/*
 * Combinable search scope bits; All (0x7FFFFFFF) sets every non-sign bit, so it includes Product
 * and Manufacturer.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    public enum SearchScope
    {
        Product = 0x00000001,
        Manufacturer = 0x00000002,
        All = 0x7FFFFFFF
    }
}
