/*
 * Provider-neutral job states that both fax wrappers report through OutgoingJobChanged.
 */
namespace Pharmacy.FaxAgent.Fax
{
    public enum FaxStatus
    {
        Pending,
        Success,
        Failed,
        Canceled,
        Unknown
    }
}
