/*
 * Special programs stored as a short; 5 is skipped, so the values are 0 to 4 and 6.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum StandardSpecialProgram : short
    {
        SexuallyTransmittedInfections = 0,
        Tuberculosis = 1,
        ExceptionMedication = 2,
        CompoundTypeB = 3,
        NonSmoking = 4,        
        QuebecImmunizationProgram = 6
    }
}
