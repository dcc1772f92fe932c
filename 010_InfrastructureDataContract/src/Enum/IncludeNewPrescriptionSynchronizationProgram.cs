/*
 * Whether a new prescription joins the synchronization program: notify at 0, the default, or
 * always or never include it, at 1 and 2.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.IncludeNewPrescriptionSynchronizationProgram))]
    public enum IncludeNewPrescriptionSynchronizationProgram
    {
        DisplayNotification = 0,
        AlwaysIncludeSynchronizationProgram = 1,
        NeverIncludeSynchronizationProgram = 2
    }
}
