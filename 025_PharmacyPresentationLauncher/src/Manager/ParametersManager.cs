/*
 * Reads known command-line switches into static flags. Parse resets HasValues, then checks each
 * switch in turn with ExtractParameterValue, which finds the first argument containing the switch
 * text, ignoring case. The text after a switch is computed but discarded by Parse. The flags keep
 * their values until the next Parse call and are false before the first one.
 */
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Launcher.Manager
{
    /// <summary>
    /// To determine which params have been passed to the executable
    /// </summary>
    public static class ParametersManager
    {
        #region Constants
        private const string DisplayHelpParam = "/?";
        private const string AutoUpdateParam = "/AutoUpdate";
        private const string RemoteContentOnlyParam = "/RemoteContentOnly";
        private const string DisplayWorkStationsParam = "/workstations";
        #endregion

        public static bool DisplayHelp { get; private set; }
        public static bool HasValues { get; private set; }
        public static bool IsAutoUpdate { get; private set; }
        public static bool IsRemoteContentOnly { get; private set; }
        public static bool DisplayWorkStations { get; private set; }

        /// <summary>
        /// Check if param passed exist
        /// </summary>
        /// <param name="paramList">All args</param>
        /// <param name="parameter">One arg</param>
        /// <param name="parameterExists">Retrun exist</param>
        private static string ExtractParameterValue(List<string> paramList, string parameter, out bool parameterExists)
        {
            // A substring test, so both "/autoupdate" and "x/AUTOUPDATE" match; ToLower uses the
            // current culture.
            string param = paramList.Find(s => s.ToLower().Contains(parameter.ToLower()));

            if (!string.IsNullOrEmpty(param))
            {
                // Only ever set to true here, which is why Parse resets it first.
                HasValues = true;
                parameterExists = true;

                // Example: "/workstationsABC/x" has its first 13 characters removed, leaving
                // "ABC/x", which is cut at the next '/' to "ABC"; a bare "/AutoUpdate" gives "".
                return param.TrimStart()
                            .Remove(0, param.ToLower().IndexOf(parameter.ToLower(), StringComparison.Ordinal) + parameter.Length)
                            .Split('/')[0].TrimEnd();
            }

            parameterExists = false;
            return string.Empty;
        }

        /// <summary>
        /// Parse string args
        /// </summary>
        /// <param name="args">Arguments passed</param>
        public static void Parse(string[] args)
        {
            // After the checks below, HasValues is true only if at least one known switch was
            // present in args.
            HasValues = false;
            var argList = new List<string>(args);

            bool parameterExists;
            ExtractParameterValue(argList, AutoUpdateParam, out parameterExists);
            IsAutoUpdate = parameterExists;
            
            ExtractParameterValue(argList, RemoteContentOnlyParam, out parameterExists);
            IsRemoteContentOnly = parameterExists;

            ExtractParameterValue(argList, DisplayHelpParam, out parameterExists);
            DisplayHelp = parameterExists;
            
            ExtractParameterValue(argList, DisplayWorkStationsParam, out parameterExists);
            DisplayWorkStations = parameterExists;
        }
    }
}
