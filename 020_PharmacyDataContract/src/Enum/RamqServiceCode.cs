/*
 * Service codes numbered 0 to 5; CodeO is the default and KeepPreviousCode is last.
 */
namespace Pharmacy.DataContract.Enum
{
    public enum RamqServiceCode
    {
        CodeO = 0,
        CodeN = 1,
        Code6 = 2,
        CodeP = 3,
        CodeG = 4,
        KeepPreviousCode = 5
    }
}
