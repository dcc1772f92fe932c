/*
 * Task item sort orders with resource text; implicit values run from DueDate = 0 to
 * AssignedToUserDueDate = 5.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.TaskItemSort))]
    public enum TaskItemSort
    {
        DueDate,
        DescriptionDueDate,
        TypeDueDate,
        RxNumberDueDate,
        PrescriptionProductNameDueDate,
        AssignedToUserDueDate
    }
}
