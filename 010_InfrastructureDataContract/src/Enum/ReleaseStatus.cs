/*
 * Eight release states numbered 0 to 7 on a Byte base type, so each fits in one byte; WalkIn is
 * the zero default.
 */
using System;
using Infrastructure.DataContract.Attributes;
using ReleaseStatusRes = Infrastructure.DataContract.Resources.Enum.ReleaseStatus;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(ReleaseStatusRes))]
    public enum ReleaseStatus : Byte
    {
        WalkIn = 0,
        WillPass = 1,
        Delivery = 2,
        ToBeDelivered = 3,
        ToBeDispatched = 4,
        Fully = 5,
        NotReleased = 6,
        PartialAskedForDelivery = 7
    }
}
