/*
 * Kind of data operation; Create is 0, the default.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum OperationType
    {
        Create,
        Update,
        Delete
    }
}
