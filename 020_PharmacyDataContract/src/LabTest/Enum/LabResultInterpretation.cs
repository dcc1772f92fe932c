/*
 * Reading of a lab result; Unknown, value 0, is the default.
 */
namespace Pharmacy.DataContract.LabTest.Enum
{
    public enum LabResultInterpretation
    {
        Unknown = 0,
        Normal = 1,
        High = 2,
        Low = 3
    }
}
