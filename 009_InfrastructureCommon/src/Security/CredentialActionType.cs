namespace Infrastructure.Common.Security
{
    /// <summary>
    /// Provides values indicating the supported types of credentials.
    /// </summary>
    public enum CredentialActionType
    {
        /// <summary>
        /// User is attempting to login.
        /// </summary>
        Login,
        /// <summary>
        /// User is attempting to change her password.
        /// </summary>
        UpdatePassword 
    }
}
