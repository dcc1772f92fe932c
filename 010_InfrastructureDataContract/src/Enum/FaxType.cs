using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Values are explicit, so a new fax type takes the next unused number, 6.
    /// </summary>
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.FaxType))]
    public enum FaxType
    {
        NoFax = 0,
        UsbFax = 1,
        SrFax = 2,
        AllInOnePrinter = 3,
        ConcordFax = 4,
        DirectFromClipboard = 5
    }
}
