/*
 * Order item states; Unknown is 0, so an unset status reads as Unknown.
 */
namespace Infrastructure.DataContract.ExternalSystem.Enum
{
    public enum OrderItemStatus
    {
        Unknown = 0,
        InCart = 1,
        Pending = 2,
        Processed = 3,
        Rejected = 4,
    }
}
