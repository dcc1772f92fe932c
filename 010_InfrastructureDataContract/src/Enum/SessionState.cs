using Infrastructure.DataContract.Attributes;
using SessionStateRes = Infrastructure.DataContract.Resources.Enum.SessionState;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// 0 is Active, so a default value reads as an open session.
    /// </summary>
    [EnumResource(typeof(SessionStateRes))]
    public enum SessionState
    {
        /// <summary>
        /// Session is opened and usable
        /// </summary>
        Active = 0,

        /// <summary>
        /// Session is lock = the user is away of his workstation and only the current user can unlock the session
        /// </summary>
        Lock = 1,

        /// <summary>
        /// Session is closed by user
        /// </summary>
        Logout = 2,

        /// <summary>
        /// The user has been inactive for the inactivity delay
        /// </summary>
        Inactive = 3,

        /// <summary>
        /// The user is warned that the inactivity delay is about to end
        /// </summary>
        Warning = 4
    }
}
