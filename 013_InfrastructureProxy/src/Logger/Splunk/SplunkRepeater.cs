/*
 * Applies the same 30-minute throttling as the diagnostic repeater but keeps its own static
 * dictionary. An entry blocked here does not affect the diagnostic path, and the reverse is also
 * true.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Infrastructure.DataContract.Splunk;

namespace Infrastructure.Proxy.Logger.Splunk
{
    public static class SplunkRepeater
    {
        private static readonly Dictionary<string, DateTime> _splunkErrors = new Dictionary<string, DateTime>();

        /// <summary>
        /// Returns true only when the same key was stored less than 30 minutes ago. Otherwise it
        /// stores the current UTC time and returns false. Example: identical entries at minutes 0,
        /// 29 and 30 give false, true and false. A null payload or an empty key never counts as a
        /// repeat.
        /// </summary>
        public static bool IsRepeat(SplunkCollectorDataContract splunkCollectorDataContract)
        {
            if (splunkCollectorDataContract == null)
            {
                return false;
            }

            var errorKey = ComputeBase64StringHash(splunkCollectorDataContract);
            if (string.IsNullOrEmpty(errorKey))
            {
                return false;
            }

            lock (_splunkErrors)
            {
                if (_splunkErrors.ContainsKey(errorKey))
                {
                    // We wait a minimum of 30 minutes between each repetition
                    if (_splunkErrors[errorKey].AddMinutes(30) > DateTime.UtcNow)
                    {
                        return true;
                    }

                    _splunkErrors[errorKey] = DateTime.UtcNow;
                    return false;
                }

                _splunkErrors[errorKey] = DateTime.UtcNow;
            }

            return false;
        }

        private static string ComputeBase64StringHash(SplunkCollectorDataContract splunkCollectorDataContract)
        {
            // The key uses only source, client name, message and stack trace. The same error from
            // different users, tenants or sites therefore counts as a repeat.
            var input = $"{splunkCollectorDataContract.Source ?? string.Empty}{splunkCollectorDataContract.Event.ClientName ?? string.Empty}{splunkCollectorDataContract.Event.Message ?? string.Empty}{splunkCollectorDataContract.Event.Fields.StackTrace ?? string.Empty}";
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
