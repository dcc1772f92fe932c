/*
 * Unlike the other action enums here, it has Update, at value 2.
 */
namespace Pharmacy.DataContract.TaskItem
{
    public enum PhoneActionType
    {
        Unknown = 0,
        Add,
        Update,
        Delete
    }
}
