/*
 * Ways a dispense is removed, numbered from 1. No member has the value 0.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.DispenseDeletionType))]
    public enum DispenseDeletionType : int
    {
        Delete = 1,

        Cancel = 2,
        RecallWorkflowFollowedByPrescriptionServiceDeletion = 3
    }
}
