/*
 * Target of a batch time-slot delete; AllUsers, value 0, is the default.
 */
namespace Pharmacy.DataContract.Agenda
{
    public enum BatchDeleteTimeSlotInChargeFilter
    {
        AllUsers = 0,
        SpecificUser = 1,
        Unassigned = 2
    }
}
