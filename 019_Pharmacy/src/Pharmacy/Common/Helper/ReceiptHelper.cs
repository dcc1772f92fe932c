using Infrastructure.Common.Extension;
using System.Linq;

namespace Pharmacy.Common.Helper;
/// <summary>
/// Defines a collection of methods related to the Receipt.
/// </summary>
public static class ReceiptHelper
{
    /// <summary>
    /// Only strings of exactly this length count as receipt barcodes; any other length is rejected
    /// before parsing.
    /// </summary>
    private const int ReceiptBarcodeLength = 19;

    /// <summary>
    /// Gets whether a given string is a receipt number barcode.
    /// </summary>
    public static bool IsReceiptBarcode(string s, out long receiptNumber)
    {
        receiptNumber = 0;
        if (string.IsNullOrWhiteSpace(s) || s.Length != ReceiptBarcodeLength)
        {
            return false;
        }

        // Only the first eight characters carry the receipt number; the rest of the barcode is not
        // read here.
        return long.TryParse(s.Take(8), out receiptNumber);
    }

    /// <summary>
    /// Gets whether a given string is a receipt number barcode.
    /// </summary>
    public static bool IsReceiptBarcode(string s)
    {
        return IsReceiptBarcode(s, out _);
    }
}
