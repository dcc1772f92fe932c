/*
 * Per-detail output status; numbers differ from OutputStatus, e.g. Delivered is 8 here but 6
 * there, so convert by name.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.OutputDetailStatus))]
    public enum OutputDetailStatus
    {
        Empty = 0,
        Prepared = 1,
        Accepted = 2,
        Obsolete = 3,
        Rejected = 4,
        Done = 5,
        Queued = 6,
        Error = 7,
        Delivered = 8
    }
}
