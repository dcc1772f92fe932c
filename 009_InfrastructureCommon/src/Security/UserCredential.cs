using System;

namespace Infrastructure.Common.Security
{
    /// <summary>
    /// What a user gives to get a token: name and password, a new password with its confirmation when it is
    /// changed, and the user's identifiers for fast user access.
    /// </summary>
    public class UserCredential
    {
        /// <summary>
        /// Joins the temporary password and the two-factor code in the password sent to the token service.
        /// </summary>
        public const string TwoFactorAuthDelimiter = "|2FA|";

        /// <summary>
        /// Follows the temporary password in the password sent to the token service when the user accepted the
        /// terms and conditions disclaimer.
        /// </summary>
        public const string DisclaimerAcceptedDelimiter = "|DISCLAIMER_ACCEPTED|";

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
