/*
 * Kinds of dispensing option with explicit numbers 0 to 7, Undefined being the zero default.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum DispensingOptionType
    {
        Undefined = 0,
        SpecialCondition = 1,
        SubstitutionMethod = 2,
        PackagingMethod = 3,
        Service = 4,
        DispensingOptionCompliancePack = 5,
        Pharmacy = 6,
        MedicationImage = 7
    }
}
