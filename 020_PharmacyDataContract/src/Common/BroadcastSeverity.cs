/*
 * Broadcast levels numbered Low 0, Medium 1 and High 2; Low is the default.
 */
namespace Pharmacy.DataContract.Common
{
    public enum BroadcastSeverity
    {
        Low = 0,
        Medium = 1,
        High = 2
    }
}
