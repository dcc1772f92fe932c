/*
 * Reads settings, giving command-line arguments priority over the application's app settings.
 * GetWorkstationUid asks GetParameter for a "WorkstationUid" argument and reads the app setting
 * only when no such argument exists. GetParameter scans every process argument for a name:value
 * pair whose name matches.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pharmacy.Presentation.Context
{
    /// <summary>
    /// Helper class for all configuration management
    /// </summary>
    public static class ConfigurationHelper
    {
        /// <summary>
        /// Get the Workstation Unique Identifier
        /// </summary>
        public static string GetWorkstationUid()
        {
            string workstationUid = GetParameter("WorkstationUid");

            if (workstationUid == null)
            {
                // The fallback must hold a valid Guid: a missing or malformed setting makes
                // Guid.Parse throw. The value is reformatted with "N", giving 32 hex digits with
                // no hyphens. A command-line value is returned exactly as typed.
                workstationUid = Guid.Parse(ConfigurationManager.AppSettings["WorkstationUid"]).ToString("N");
            }

            return workstationUid;
        }

        /// <summary>
        /// Return a parameter form the command line
        /// </summary>
        public static string GetParameter(string parameter)
        {
            // Each argument loses one leading slash and outer whitespace, then is split at its
            // first colon. Arguments with no colon, or a colon at index 0, are skipped. Example:
            // "/WorkstationUid:ab:1" becomes "WorkstationUid:ab:1", colon index 14, name
            // "workstationuid", value "ab:1". The name is compared case-insensitively, the first
            // match wins, and null means no match.
            return Environment.GetCommandLineArgs()
                            .Select(arg => new
                            {
                                arg,
                                firstSlashReplace = new Regex("^/")
                            })
                            .Select(a => a.firstSlashReplace.Replace(a.arg, "").Trim())
                            .Select(parameterCleaned => new
                            {
                                parameterCleaned,
                                doubleDotIndex = parameterCleaned.IndexOf(":", StringComparison.Ordinal)
                            })
                            .Where(a => a.doubleDotIndex > 0)
                            .Select(parsed => new { parsed, parameterName = parsed.parameterCleaned.Substring(0, parsed.doubleDotIndex).ToLower() })
                            .Select(named => new { named, parameterValue = named.parsed.parameterCleaned.Substring(named.parsed.doubleDotIndex + 1,
                                                                                                       named.parsed.parameterCleaned.Length - (named.parsed.doubleDotIndex + 1))})
                            .Where(a => a.named.parameterName.Equals(parameter, StringComparison.CurrentCultureIgnoreCase))
                            .Select(a => a.parameterValue)
                            .FirstOrDefault();
        }
    }
}
