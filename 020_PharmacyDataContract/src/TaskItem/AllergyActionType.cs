/*
 * Add and Delete are implicitly 1 and 2; Accept and CarryForward are fixed.
 */
namespace Pharmacy.DataContract.TaskItem
{
    public enum AllergyActionType
    {
        Unknown = 0,
        Add,
        Delete,
        Accept = 3,
        CarryForward = 4
    }
}
