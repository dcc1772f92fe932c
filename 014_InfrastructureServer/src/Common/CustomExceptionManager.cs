using System;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace Infrastructure.Server.Common
{
    /// <summary>
    /// Hands an exception to the configured exception policy of the given name.
    /// </summary>
    public static class CustomExceptionManager
    {
        /// <summary>
        /// Returns whether the caller must rethrow; a policy that replaces the exception throws the
        /// new one from here.
        /// </summary>
        public static bool HandleException(Exception exception, string policyName)
        {
            return ExceptionPolicy.HandleException(exception, policyName);
        }
    }
}
