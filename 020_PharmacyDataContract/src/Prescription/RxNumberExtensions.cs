using System;

namespace Pharmacy.DataContract.Prescription
{
    public static class RxNumberExtensions
    {
        /// <summary>
        /// Zero-pads to eight digits, e.g. 1234 becomes "00001234"; longer values are not
        /// truncated. Null gives an empty string.
        /// </summary>
        public static String To8DigitsString(this RxNumber rxNumber)
        {
            if (rxNumber == null)
                return string.Empty;

            return String.Format("{0:00000000}", rxNumber.Value);
        }

        /// <summary>
        /// The same eight-digit form for a transaction number; null gives an empty string.
        /// </summary>
        public static String To8DigitsString(this TxNumber txNumber)
        {
            if (txNumber == null)
                return string.Empty;

            return String.Format("{0:00000000}", txNumber.Value);
        }
    }
}
