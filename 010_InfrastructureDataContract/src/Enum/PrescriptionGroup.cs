/*
 * Where prescriptions come from: Local 0, DIS 1, or LocalDIS 2 for both.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PrescriptionGroup))]
    public enum PrescriptionGroup
    {
        Local = 0,
        DIS = 1,
        LocalDIS = 2
    }
}
