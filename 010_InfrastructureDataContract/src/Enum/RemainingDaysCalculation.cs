using Infrastructure.DataContract.Attributes;
using RemainingDaysCalculationRes = Infrastructure.DataContract.Resources.Enum.RemainingDaysCalculation;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represent how the remaining days should be calculated when refilling
    /// </summary>
    [EnumResource(typeof(RemainingDaysCalculationRes))]
    public enum RemainingDaysCalculation
    {
        /// <summary>
        /// Set the days supply to the remaining days amount when refilling
        /// </summary>
        ResetToDaysSupplyWhenRefilling = 0,

        /// <summary>
        /// Add days supply to the remaining days amount when refilling.
        /// </summary>
        AddDaysSupplyWhenRefilling = 1
    }
}
