/*
 * Medical condition actions; Unknown is 0, Add 1, Delete 2.
 */
namespace Pharmacy.DataContract.TaskItem
{
    public enum MedicalConditionActionType
    {
        Unknown = 0,
        Add,
        Delete
    }
}
