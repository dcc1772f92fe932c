/*
 * Chooses Sync or Async queueing; values start at 1, leaving 0 unnamed.
 */
namespace Infrastructure.DataContract.ExternalSystem.Enum
{
    public enum QueueingMode
    {
        Sync = 1,
        Async = 2,
    }
}
