using Infrastructure.DataContract.Attributes;
using System;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Each member is a separate bit, so several sort keys can be combined, for example
    /// DispenseDateDescending | RxNumberAscending = 2 + 64 = 66.
    /// </summary>
    [Flags]
    [EnumResource(typeof(Infrastructure.DataContract.Resources.Enum.SortingOptions))]
    public enum SortingOptions
    {
        None = 0,
        DispenseDateAscending = 1,
        DispenseDateDescending = 2,
        BrandNameAscending = 4,
        BrandNameDescending = 8,
        PrescriberAscending = 16,
        PrescriberDescending = 32,
        RxNumberAscending = 64,
        RxNumberDescending = 128,
        PrescriptionDateAscending = 256,
        PrescriptionDateDescending = 512,
        StatusAscending = 1024,
        StatusDescending = 2048
    }
}
