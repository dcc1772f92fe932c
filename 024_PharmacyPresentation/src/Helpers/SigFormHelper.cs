/*
 * Joins a decoded sig and a decoded indication into display text and applies the configured letter
 * case.
 */
using System;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Helpers
{
    public static class SigFormHelper
    {
        public static string RefreshSigForm(string decodedSig, string decodedIndication,SigFormConfiguration config)
        {
            // When both are empty the sig is returned unchanged, which may be null.
            if (String.IsNullOrEmpty(decodedSig) && String.IsNullOrEmpty(decodedIndication))
                return decodedSig;

            var result = String.Empty;
            if (!String.IsNullOrEmpty(decodedSig)) result = decodedSig;

            if (!String.IsNullOrEmpty(decodedIndication))
            {
                if (!String.IsNullOrEmpty(result))
                {
                    result += Environment.NewLine;
                }
                result += decodedIndication;
            }

            // Each " / " becomes a line break: sig "TAKE 1 / DAILY" with indication "PAIN" gives
            // three lines.
            result = result.Replace(" / ", Environment.NewLine);

            if(config == SigFormConfiguration.UpperCase)
            {
                return result.ToUpper();
            }
            if(config == SigFormConfiguration.LowerCase)
            {
                return result.ToLower();
            }
            return result;
        }
    }
}
