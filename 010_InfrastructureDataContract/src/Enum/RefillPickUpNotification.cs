using Infrastructure.DataContract.Attributes;
using RefillPickUpNotificationRes = Infrastructure.DataContract.Resources.Enum.RefillPickUpNotification;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents the choices that are making the difference between different kind of refill pick up notification behavior
    /// </summary>
    [EnumResource(typeof(RefillPickUpNotificationRes))]
    public enum RefillPickUpNotification
    {
        /// <summary>
        /// The refill pick up will be automatically sent, without asking the user anything
        /// </summary>
        SendWithoutNotification = 0,

        /// <summary>
        /// The refill pick up will not be sent at all
        /// </summary>
        DoNotSend,

        /// <summary>
        /// A notification window will be displayed to ask the user if they want to send the refill pick to notify the pharmacy
        /// </summary>
        DisplayNotification,

        /// <summary>
        /// The refill pick up will be automatically sent after signoff
        /// </summary>
        SendWithoutNotificationOnSignOff,
        /// <summary>
        /// A notification window will be displayed after signoff to ask the user if they want to send the refill pick to notify the pharmacy
        /// </summary>
        DisplayNotificationOnSignOff
    }
}
