/*
 * When labels preview automatically; members are bit values, with None as zero.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum LabelAutomaticPreviewType
    {
        None = 0,
        OnNewRefilledAndModifiedPrescriptions = 1 << 0,
    }
}
