/*
 * Numbers product classes 0 to 7 without gaps. Unknown is 0, so a default or unset value reads as
 * Unknown.
 */
namespace Infrastructure.DataContract.Commerce.Enum
{
    public enum ProductClass : int
    {
        Unknown = 0,
        GeneralPublic = 1,
        PrescriptionRequired = 2,
        TargetedSubstance = 3,
        Controlled = 4,
        ReportableControlled = 5,
        Narcotic = 6,
        ReportableNarcotic = 7
    }
}
