/*
 * Queue priority ranked from Low 1 to High 3; 0 is unnamed.
 */
namespace Infrastructure.DataContract.ExternalSystem.Enum
{
    public enum EnumQueuePriority
    {
        Low = 1,
        Normal = 2,
        High = 3
    }
}
