/*
 * Short-backed file kind; Image, value 0, is the default.
 */
using System;

namespace Pharmacy.DataContract.File.Enum
{
    public enum FileType : short
    {
        Image = 0,
        Document = 1,
        NotDefine = 2
    }
}
