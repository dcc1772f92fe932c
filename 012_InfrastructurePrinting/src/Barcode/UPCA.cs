using System.Linq;
using ZXing.OneD;

namespace Infrastructure.Printing.Barcode
{
    /// <summary>
    /// UPC-A: 11 data digits and their check digit, drawn as 95 modules.
    /// </summary>
    internal class UPCA : BarcodeCommon
    {
        public UPCA(string input)
        {
            Raw_Data = input;
        }

        /// <summary>
        /// The modules from left to right, true for a bar.
        /// </summary>
        public bool[] EncodedValue
        {
            get
            {
                if (Raw_Data.Length != 11 && Raw_Data.Length != 12)
                    Error("EUPCA-1: Data length invalid. (Length must be 11 or 12)");
                if (!IsNumeric(Raw_Data))
                    Error("EUPCA-2: Numeric Data Only");

                // The check digit is computed from the first 11 digits; a twelfth digit is replaced by it.
                var digits = Raw_Data.Substring(0, 11);
                var sum = digits.Select((c, i) => (c - '0') * (i % 2 == 0 ? 3 : 1)).Sum();
                Raw_Data = digits + (10 - sum % 10) % 10;

                // A UPC-A symbol is the EAN-13 symbol of the same digits behind a leading zero.
                return new EAN13Writer().encode("0" + Raw_Data);
            }
        }
    }
}
