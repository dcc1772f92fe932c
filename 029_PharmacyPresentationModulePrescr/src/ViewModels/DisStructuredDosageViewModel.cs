/*
 * Turns one structured dosage contract into three display strings: a dosage rate range, an
 * interval range and a frequency. Each number is followed directly by the unit text from
 * ObservationUnitConverter, with no space between them. DisDosageInstructionItemViewModel creates
 * one instance per structured dosage and assigns the contract once.
 */
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Converter;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Formats one structured dosage row. The display properties read the backing field after
    /// initialising it through the property, so an empty contract is used if none was assigned.
    /// </summary>
    public class DisStructuredDosageViewModel
    {
        /// <summary>
        /// Stays null until it is assigned or first read.
        /// </summary>
        private StructuredDosage _dosageStructureInformation;
        public StructuredDosage DosageStructureInformation
        {
            get
            {
                if (_dosageStructureInformation == null)
                {
                    _dosageStructureInformation = new StructuredDosage();
                }
                return _dosageStructureInformation;
            }
            set
            {
                _dosageStructureInformation = value;
            }
        }
        /// <summary>
        /// Example: with low and high both set, the result is low plus unit, " - ", high plus unit.
        /// With only low set it is "&gt; " plus low; with only high it is "&lt; " plus high; with
        /// neither it is an empty string.
        /// </summary>
        public string DosageRate
        {
            get
            {
                string result = "";
                _dosageStructureInformation = DosageStructureInformation;
                if (!string.IsNullOrEmpty(_dosageStructureInformation.DosageRateLowValue) && !string.IsNullOrEmpty(_dosageStructureInformation.DosageRateHighValue))
                {
                    result = _dosageStructureInformation.DosageRateLowValue + ObservationUnitConverter.GetLocalizeText(_dosageStructureInformation.DosageRateLowUnit) + " - " + _dosageStructureInformation.DosageRateHighValue + ObservationUnitConverter.GetLocalizeText(_dosageStructureInformation.DosageRateHighUnit);
                }
                else if (!string.IsNullOrEmpty(_dosageStructureInformation.DosageRateLowValue))
                {
                    result = "> " + _dosageStructureInformation.DosageRateLowValue + ObservationUnitConverter.GetLocalizeText(_dosageStructureInformation.DosageRateLowUnit);
                }
                else if (!string.IsNullOrEmpty(_dosageStructureInformation.DosageRateHighValue))
                {
                    result = "< " + _dosageStructureInformation.DosageRateHighValue + ObservationUnitConverter.GetLocalizeText(_dosageStructureInformation.DosageRateHighUnit);
                }
                return result;
            }
        }
        /// <summary>
        /// Applies the same range rules as DosageRate to the interval low and high values and their
        /// units.
        /// </summary>
        public string Interval
        {
            get
            {
                string result = "";
                _dosageStructureInformation = DosageStructureInformation;
                if (!string.IsNullOrEmpty(_dosageStructureInformation.IntervalLowValue) && !string.IsNullOrEmpty(_dosageStructureInformation.IntervalHighValue))
                {
                    result = _dosageStructureInformation.IntervalLowValue + ObservationUnitConverter.GetLocalizeText(_dosageStructureInformation.IntervalLowUnit) + " - " + _dosageStructureInformation.IntervalHighValue + ObservationUnitConverter.GetLocalizeText(_dosageStructureInformation.IntervalHighUnit);
                }
                else if (!string.IsNullOrEmpty(_dosageStructureInformation.IntervalLowValue))
                {
                    result = "> " + _dosageStructureInformation.IntervalLowValue + ObservationUnitConverter.GetLocalizeText(_dosageStructureInformation.IntervalLowUnit);
                }
                else if (!string.IsNullOrEmpty(_dosageStructureInformation.IntervalHighValue))
                {
                    result = "< " + _dosageStructureInformation.IntervalHighValue + ObservationUnitConverter.GetLocalizeText(_dosageStructureInformation.IntervalHighUnit);
                }
                return result;
            }
        }
        /// <summary>
        /// Concatenates the numerator, " / " and the denominator, then always appends the
        /// denominator unit text.
        /// </summary>
        public string Frequence
        {
            get
            {
                string result = "";
                _dosageStructureInformation = DosageStructureInformation;
                if (!string.IsNullOrEmpty(_dosageStructureInformation.FrequencyNumerator))
                {
                    result = _dosageStructureInformation.FrequencyNumerator;
                }
                // A denominator without a numerator gives a result that starts with " / ".
                if (!string.IsNullOrEmpty(_dosageStructureInformation.FrequencyDenominator))
                {
                    result = result + " / " + _dosageStructureInformation.FrequencyDenominator;
                }
                // The unit is appended even when both numbers are empty, so the result can be the
                // unit text alone.
                result += ObservationUnitConverter.GetLocalizeText(_dosageStructureInformation.FrequencyDenominatorUnit);
                return result;
            }
        }
    }
}
