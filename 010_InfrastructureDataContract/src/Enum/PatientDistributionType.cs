/*
 * Ways to break down a patient distribution, numbered 1 to 7, so value 0 matches no named member.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PatientDistributionType))]
    public enum PatientDistributionType
    {
        AgeRange = 1,
        Gender = 2,
        ThirdParty = 3,
        PostalCode = 4,
        InactivePatient = 5,
        NewPatient = 6,
        DistributionMethod = 7
    }
}
