/*
 * Throttles diagnostic log entries. Each entry is reduced to a hash of the fields that identify
 * it, and a static, lock-guarded dictionary remembers when each hash was last let through.
 * Identical entries are therefore sent at most once every 30 minutes per process.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Infrastructure.Proxy.Logger.DiagnosticManager
{
    public static class DiagnosticManagerRepeater
    {
        #region Properties
        private static readonly Dictionary<string, DateTime> _diagnosticManagerErrors = new Dictionary<string, DateTime>();
        #endregion

        /// <summary>
        /// Returns true only when the same hash was let through less than 30 minutes ago. A first
        /// sighting, or one 30 or more minutes old, stores the current UTC time and returns false.
        /// Example: identical entries at minutes 0, 20 and 31 give false, true and false, and the
        /// stored time moves to minute 31. A null entry or an empty key never counts as a repeat.
        /// </summary>
        public static bool IsRepeat(DataContract.Diagnostic.ErrorLogDataContract errorLog)
        {
            if (errorLog == null)
            {
                return false;
            }

            var errorKey = errorLog.ComputeBase64StringHash();
            if (string.IsNullOrEmpty(errorKey))
            {
                return false;
            }

            lock (_diagnosticManagerErrors)
            {
                if (_diagnosticManagerErrors.ContainsKey(errorKey))
                {
                    // We wait a minimum of 30 minutes between each repetition
                    if (_diagnosticManagerErrors[errorKey].AddMinutes(30) > DateTime.UtcNow)
                    {
                        return true;
                    }

                    _diagnosticManagerErrors[errorKey] = DateTime.UtcNow;
                    return false;
                }

                _diagnosticManagerErrors[errorKey] = DateTime.UtcNow;
            }

            return false;
        }

        private static string ComputeBase64StringHash(this DataContract.Diagnostic.ErrorLogDataContract errorLog)
        {
            // The key covers application name and version, client id, client name, message and
            // stack trace. Null parts become empty strings and a null client id becomes
            // Guid.Empty. Fields such as user name or severity do not affect the key.
            var input = $"{errorLog.ApplicationName ?? string.Empty}{errorLog.ApplicationVersion ?? string.Empty}{errorLog.ClientUniqueId ?? Guid.Empty}{errorLog.ClientName ?? string.Empty}{errorLog.Message ?? string.Empty}{errorLog.StackTrace ?? string.Empty}";
            return Convert.ToBase64String(ComputeMD5Hash(Encoding.UTF8.GetBytes(input)));
        }

        private static byte[] ComputeMD5Hash(byte[] content)
        {
            using (var md5 = MD5.Create())
            {
                return md5.ComputeHash(content);
            }
        }
    }
}
