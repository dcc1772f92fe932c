/*
 * Lists the fields by which automatic dispenser transactions can be grouped. The EnumResource
 * attribute ties the values to a resource type.
 */
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.Presentation.Module.Transaction.Enum
{
    [EnumResource(typeof(Resources.Enum.AutomaticDispensersTransactionsGroupingType))]
    public enum AutomaticDispensersTransactionsGroupingType
    {
        PatientName,
        StartDate,
        GroupName,
        DispenserType,
        WorkorderNumber,
        WorkorderStatus
    }
}
