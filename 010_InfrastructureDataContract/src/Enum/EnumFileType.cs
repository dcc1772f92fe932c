/*
 * Output file formats, implicitly numbered 0 for PlainTxt through 4 for Pdf.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum EnumFileType
    {
        PlainTxt,
        Html,
        LeanHtml,
        Rtf,
        Pdf,
    }
}
