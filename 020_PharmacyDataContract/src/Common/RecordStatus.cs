/*
 * Byte-backed record state linked through EnumResourceAttribute to its resource type. The values
 * jump (1, 20, 50 to 53), so only these numbers are members, and Active, 0, is the default.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Common;

namespace Pharmacy.DataContract.Common
{
    [EnumResourceAttribute(typeof(Ressource.Common.RecordStatus))]
    public enum RecordStatus : byte
    {
        Active = 0,
        Cancelled = 1,
        Moved = 20,
        Deleted = 50,
        Unknown = 51,
        Pending = 52,
        Scheduled = 53
    }
}
