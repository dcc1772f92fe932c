/*
 * Mobile permission values 1 to 6, one per right, with None at zero; labels come from
 * RoleAccessMobileRes.
 */
using Infrastructure.DataContract.Attributes;
using RoleAccessMobileRes = Infrastructure.DataContract.Resources.Enum.RoleAccessMobile;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(RoleAccessMobileRes))]
    public enum RoleAccessMobile
    {
        None = 0,
        CompliancePackContentContainerValidation = 1,
        CompliancePackFillStation = 2,
        PatientConsultation = 3,
        RxContentContainerValidation = 4,
        RxFillStation = 5,
        RxVigilance = 6
    }
}
