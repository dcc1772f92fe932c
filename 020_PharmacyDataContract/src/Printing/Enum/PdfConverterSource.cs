/*
 * Url is 1 and String is 2, so the default 0 matches no member.
 */
namespace Pharmacy.DataContract.Printing.Enum
{
    public enum PdfConverterSource
    {
        Url = 1,
        String
    }
}
