using System.Linq;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Extensions for the Printing Data contract.
    /// </summary>
    public static class PrintingDataContractExtensions
    {
        /// <summary>
        /// Determines whether there is content to print in the printing data.
        /// </summary>
        /// <param name="printingData">The printing data.</param>
        /// <returns>
        ///   <c>true</c> if contains content to print; otherwise, <c>false</c>.
        /// </returns>
        public static bool HasContentToPrint(this PrintingDataContract printingData)
        {
            // False for null data. True when either the printable contents or the PDF bytes hold
            // at least one item; a null or empty collection counts as no content.
            return null != printingData && ((null != printingData.PrintableContents && printingData.PrintableContents.Any()) || (null != printingData.BinaryPdfContents && printingData.BinaryPdfContents.Any()));
        }
    }
}
