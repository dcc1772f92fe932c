/*
 * Stored file formats backed by sbyte, Bmp 0 through Pdf 4.
 */
namespace Pharmacy.DataContract.TorsaTro.Enum
{
    public enum TorsaTroFileStoreFormatCode : sbyte
    {
        Bmp,
        Gif,
        Jpeg,
        Png,
        Pdf
    }
}
