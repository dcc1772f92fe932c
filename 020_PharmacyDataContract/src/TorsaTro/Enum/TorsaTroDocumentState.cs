/*
 * Document states as short values, ToUpload 0 through Declined 5.
 */
namespace Pharmacy.DataContract.TorsaTro.Enum
{
    public enum TorsaTroDocumentState : short
    {
        ToUpload,
        Ready,
        Downloaded,
        Accepted,
        Processed,
        Declined
    }
}
