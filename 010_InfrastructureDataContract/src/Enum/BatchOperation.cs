/*
 * Numbers batch operations 0–5, tied to its resource class. GenerateCompliancePack is 0, so it is
 * the default.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.BatchOperation))]
    public enum BatchOperation
    {
        GenerateCompliancePack = 0,
        Refill = 1,
        SendToDispenser = 2,
        Print = 3,
        SendNotification = 4,
        GenerateReport = 5
    }
}
