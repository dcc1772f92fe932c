namespace Infrastructure.Server.Constants
{
    /// <summary>
    /// Provide constants common to all services
    /// </summary>
    public class FaultMessages
    {
        /// <summary>
        /// The {0} placeholder takes the argument name through string.Format.
        /// </summary>
        public const string ArgumentIsNull = "The argument '{0}' is null.";
        public const string UnexpectedError = "An unexpected error occured.";

        public const string SecurityTokenValidationFailed = "Security token validation failed.";
    }
}
