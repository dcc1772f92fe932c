/*
 * Patient answer stored as a byte; Accepted is 0, so an unset byte reads as Accepted.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PatientResponse))]
    public enum PatientResponse : byte
    {
        Accepted = 0,
        Refused = 1,
        NotSpecified = 2
    }
}
