/*
 * Result of a file lookup; Exists, value 0, is the default.
 */
using System;

namespace Pharmacy.DataContract.File.Enum
{
    public enum FileStatus
    {
        Exists = 0,
        NotFound = 1,
        Error = 2
    }
}
