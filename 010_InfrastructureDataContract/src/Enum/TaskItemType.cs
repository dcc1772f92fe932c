using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.TaskItemType))]
    public enum TaskItemType
    {
        /// <summary>
        /// Unknown is 0 and the default. 6 and 9 are unused.
        /// </summary>
        Unknown = 0,
        FollowUp = 1,
        NewGuestAppointmentPatient = 2,
        UpdatePatient = 3,
        RefillRx = 4,
        NewRx = 5,
        OnlineAppointment = 7,
        TransferRx = 8,
        NewPatient = 10,
        RenewRx = 11,
        /// <summary>
        /// Rx data entry of a refill asked outside the pharmacy (12 to 17 as in the pharmacy TaskItemType).
        /// </summary>
        RxDataEntryFromOutsideRefill = 18,
        ServiceRxDataEntryFromOutsideRefill = 19
    }
}
