/*
 * Coverage plan actions; Unknown is 0, Add 1, Delete 2.
 */
namespace Pharmacy.DataContract.TaskItem
{
    public enum CoveragePlanActionType
    {
        Unknown = 0,
        Add,
        Delete
    }
}
