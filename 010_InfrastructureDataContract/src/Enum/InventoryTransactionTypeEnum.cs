/*
 * Transaction states starting at Generated = 1, so 0 names no member.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum InventoryTransactionTypeEnum
    {
        Generated = 1,
        Pending,
        Completed
    }
}
