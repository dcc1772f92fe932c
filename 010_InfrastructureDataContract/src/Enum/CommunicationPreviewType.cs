/*
 * Picks whether a preview shows a claim request or its response.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum CommunicationPreviewType
    {
        ClaimRequest,
        ClaimResponse
    }
}
