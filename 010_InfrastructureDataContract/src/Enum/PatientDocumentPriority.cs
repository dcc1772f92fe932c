/*
 * Document priorities P1 to P3 numbered 1 to 3, with None as 0.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PatientDocumentPriority))]
    public enum PatientDocumentPriority
    {
        None = 0,
        P1 = 1,
        P2 = 2,
        P3 = 3
    }
}
