using System.Collections.Generic;
using ZXing;
using ZXing.OneD;

namespace Infrastructure.Printing.Barcode
{
    /// <summary>
    /// Code 128 in code set C: digit pairs, a modulo 103 check character and the stop pattern.
    /// </summary>
    internal class Code128C : BarcodeCommon
    {
        public Code128C(string input)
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
                if (Raw_Data.Length == 0 || Raw_Data.Length % 2 != 0 || !IsNumeric(Raw_Data))
                    Error("EC128C-1: Code set C needs an even number of digits.");

                return new Code128Writer().encode(Raw_Data, new Dictionary<EncodeHintType, object> { { EncodeHintType.FORCE_CODE_SET, "C" } });
            }
        }
    }
}
