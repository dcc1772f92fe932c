/*
 * Two payment card actions; CaptureCard is 0 and is therefore the default.
 */
namespace Infrastructure.DataContract.ExternalSystem.Enum
{
    public enum ManagePaymentCardAction
    {
        CaptureCard = 0,
        CancelCaptureCard = 1,
    }
}
