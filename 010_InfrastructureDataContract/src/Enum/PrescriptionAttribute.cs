using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PrescriptionAttribute))]
    public enum PrescriptionAttribute : short
    {
        Signed = 0,
        Verbal = 1,
        OverTheCounter = 2,
        ReferenceRx = 3,
        AdministrativeService = 4,
        Preparation = 5,
        Restricted = 6,
        Restrained = 7,
        Inactive = 8
    }
}
