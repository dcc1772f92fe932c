using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// The PDF printing mode
    /// </summary>
    [EnumResource(typeof(PdfPrintingModeRes))]
    public enum PdfPrintingMode
    {
        /// <summary>
        /// Use the pdf.NET library with SpirePdf. Support HTML images that uses alpha channel in png files.
        /// </summary>
        SpirePdf,

        /// <summary>
        /// Uses the pdf.NET library with wininnovative. Does not support HTML images that uses alpha channel in png files. But uses less memory for other documents.
        /// </summary>
        Wininnovative,

         /// <summary>
        /// Use the Telerik library. Support HTML images that uses alpha channel in png files.
        /// </summary>
        Telerik,

        /// <summary>
        /// No printing mode was read from a device.
        /// </summary>
        None

    }
}
