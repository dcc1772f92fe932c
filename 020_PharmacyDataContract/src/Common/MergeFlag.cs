/*
 * Merge decision per item, numbered 0 to 5; None is the default.
 */
namespace Pharmacy.DataContract.Common
{
    public enum MergeFlag
    {
        None = 0,
        Add = 1,
        Keep = 2,
        Override = 3,
        Ignore = 4,
        Other = 5
    }
}
