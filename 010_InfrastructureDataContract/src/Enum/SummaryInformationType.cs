/*
 * Kinds of summary information; implicit values run from Allergy = 0 to DeactivatedInsurance = 7
 * in declared order.
 */
namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Summary Information Type
    /// </summary>
    public enum SummaryInformationType
    {
	    Allergy,
        OtherRelatedProblem,
        MedicalCondition,
        DispensingOption,
        Insurance,
        Warning,
        Intolerance,
        DeactivatedInsurance
    }
}
