using System;

namespace Infrastructure.Common.Security
{
    /// <summary>
    /// What a user gives to get a token: name and password, a new password with its confirmation when it is
    /// changed, and the user's identifiers for fast user access.
    /// </summary>
    public class UserCredential
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public string NewPassword { get; set; }

        public string NewPasswordConfirmation { get; set; }

        /// <summary>
        /// The user's private identifier (fast user access), sent to the token service in its own claim.
        /// </summary>
        public string PrivateIdentifier { get; set; }

        /// <summary>
        /// The user's unique identifier, sent to the token service as the sid claim when known.
        /// </summary>
        public Guid? UserUid { get; set; }
    }
}
