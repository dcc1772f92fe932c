using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Implicit values: Pdf = 0, Excel = 1, Word = 2, Image = 3.
    /// </summary>
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.SsrsReportFormat))]
    public enum SsrsReportFormat
    {
        Pdf,
        Excel,
        Word,
        Image
    }
}
