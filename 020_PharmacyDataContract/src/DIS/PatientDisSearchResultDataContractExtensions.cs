/*
 * Extension method that reports whether a patient DIS search result's text score parses to a
 * decimal of at least 0.9.
 */
using System.Globalization;

namespace Pharmacy.DataContract.DIS
{
    public static class PatientDisSearchResultDataContractExtensions
    {
        public static bool IsScoreValid(this PatientDisSearchResultDataContract patientDisSearchResult)
        {
            if (patientDisSearchResult == null || string.IsNullOrEmpty(patientDisSearchResult.Score))
                return false;
            if (!decimal.TryParse(patientDisSearchResult.Score,NumberStyles.Number, CultureInfo.InvariantCulture, out var score))
                return false;
            // A null, empty or unparsable score returns false before this point; "0.9" passes and
            // "0.89" fails.
            return score >= 0.9m;
        }
    }
}
