using System;

namespace Infrastructure.DataContract.Enum
{
    public enum ApplicationContextState
    {
        /// <summary>
        /// States of the application context, starting at Initialize (0).
        /// </summary>
        Initialize = 0,
        Ready = 1,
        Locked = 2,
        Sleep = 3,
        Exit = 4,
        Logout = 5,
        LockedAndPushed = 6,
        /// <summary>
        /// The user confirmed the exit of the application.
        /// </summary>
        ExitApplicationConfirm = 7
    };
}
