/*
 * Carries a user name and password together with a CredentialActionType value, and holds no logic
 * of its own.
 */
namespace Infrastructure.Common.Security
{
    public class CredentialData
    {
        public CredentialActionType Action { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
