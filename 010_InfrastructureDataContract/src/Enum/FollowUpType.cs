/*
 * Follow-up kinds with explicit values, from Unassigned at 0 through ClinicalService at 7; the
 * next unused number is 8.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.FollowUpType))]
    public enum FollowUpType
    {
        Unassigned = 0,
        Other = 1,
        TherapeuticEfficiency = 2,
        SecondaryEffect = 3,
        Observance = 4,
        PrescriberCall = 5,
        AuthorizationValidity = 6
        ,ClinicalService = 7
    }
}
