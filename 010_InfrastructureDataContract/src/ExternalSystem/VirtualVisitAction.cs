/*
 * Implicit values are Create 0, Cancel 1 and Reschedule 2; reordering changes them.
 */
namespace Infrastructure.DataContract.ExternalSystem
{
    public enum VirtualVisitAction
    {
        Create,
        Cancel,
        Reschedule
    }
}
