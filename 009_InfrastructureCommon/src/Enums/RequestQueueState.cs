/*
 * State kept on a RequestQueue: Idle or Processing.
 */
namespace Infrastructure.Common.Enums
{
    public enum RequestQueueState
    {
        Idle,
        Processing
    }
}
