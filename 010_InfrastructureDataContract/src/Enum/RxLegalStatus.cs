/*
 * Legal status values 0 to 9 on a short base, labelled through RxLegalStatusRes; they are single
 * values, not flags.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(RxLegalStatusRes))]
    public enum RxLegalStatus : short
    {
        None = 0,
        Narcotic = 1,
        Controlled = 2,
        TargetedSubstance = 3,
        I = 4,
        II = 5,
        NarcoticControlled = 6,
        SuperControlled = 7,
        Abrogated = 8,
        Discontinued = 9
    }
}
