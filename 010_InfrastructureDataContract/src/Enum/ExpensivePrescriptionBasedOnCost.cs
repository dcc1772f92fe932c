/*
 * Cost bases for judging a prescription expensive: total cost, total without fees, or acquisition
 * cost, numbered 0 to 2.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.ExpensivePrescriptionBasedOnCost))]
    public enum ExpensivePrescriptionBasedOnCost
    {
        TotalCost,
        TotalCostWithoutFees,
        AquisitionCost
    }
}
