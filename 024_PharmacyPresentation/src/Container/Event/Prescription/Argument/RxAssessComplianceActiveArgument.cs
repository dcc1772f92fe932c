/*
 * Holds a nullable compliance-assessment flag, where null means unset, and the duration period
 * used for calculation.
 */
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class RxAssessComplianceActiveArgument
    {
        public bool? RxAssessCompliance { get; set; }
        public DurationPeriod CalculationDurationPeriod { get; set; }

    }
}
