/*
 * Payment states numbered 0 to 4, linked through EnumResourceAttribute to the resource type of the
 * same name. An unset value reads as Pending.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using System;
using Pharmacy.DataContract.Ressource.AR.Enum;

namespace Pharmacy.DataContract.AR.Enum
{
    [EnumResourceAttribute(typeof(Ressource.AR.Enum.ARPaymentStatus))]
    public enum ARPaymentStatus
    {
        Pending = 0,
        Posted = 1,
        Accepted = 2,
        Declined = 3,
        Error = 4
    }
}
