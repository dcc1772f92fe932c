/*
 * Parses the setup client's command-line switches into static properties that the rest of the
 * program reads once Parse has run. Parse joins the arguments into one string and hides URL
 * schemes from the '/' splitter. It then cuts the string into one token per '/' and asks
 * ExtractParameterValue for each known switch in a fixed order. Each hit removes its token, so
 * whatever is left at the end is logged as unknown. Progress goes to the file logger, with the
 * credential token masked.
 */
using Pharmacy.Setup.Client.Config.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pharmacy.Setup.Client.Config.Manager
{
    public static class ParametersManager
    {

        /// <summary>
        /// Switches that take a value end in '=', and bare flags do not. Matching is a
        /// case-insensitive substring test, so these texts, together with the extraction order in
        /// Parse, decide which token each switch claims.
        /// </summary>
        private const string DisplayHelpParam = "/?";
        private const string ServerEndPointParam = "/ServerEndPoint=";
        private const string WorkstationUidParam = "/WorkstationUid=";
        private const string CredentialTokenParam = "/CredentialToken=";
        private const string DiagnosticServerParam = "/DiagnosticServer=";
        private const string SplunkIndexParam = "/SplunkIndex=";
        private const string SplunkUrlParam = "/SplunkUrl=";
        private const string AutoUpdateActiveParam = "/AutoUpdateActive=";
        private const string AutoUpdateScheduleParam = "/AutoUpdateSchedule=";
        private const string RunAsConsoleParam = "/RunAsConsole=";
        private const string AuthenticationDomainParam = "/AuthenticationDomain=";
        private const string QuietParam = "/Quiet";
        private const string LocalOnlyParam = "/LocalOnly";
        private const string LaunchParam = "/Launch";
        private const string SecuredParam = "/Secured";
        private const string UnSecuredParam = "/Unsecured";
        private const string CleanUpParam = "/CleanUp";
        private const string AutoUpdateParam = "/AutoUpdate";
        private const string SkipRunAsConsoleScheduledTaskParam = "/SkipRunAsConsoleScheduledTask";
        private const string SkipLauncherScheduledTaskParam = "/SkipLauncherScheduledTask";
        private const string ClearCredentialTokenParam = "/ClearCredentialToken";

        private static string ExtractParameterValue(ref List<string> paramList, string parameter, out bool parameterExists)
        {
            // This is a substring test, not a prefix test. "/AutoUpdate" would also claim
            // "/AutoUpdateActive=True", which is why Parse extracts the valued AutoUpdate switches
            // first.
            var paramIndex = paramList.FindIndex(s => s.ToLower().Contains(parameter.ToLower()));
            if (paramIndex >= 0)
            {
                var param = paramList[paramIndex];
                HasValues = true;
                parameterExists = true;
                paramList.RemoveAt(paramIndex);
                // The "httpparam" replacement cannot damage "httpsparam", because the extra 's'
                // breaks the match.
                return param.TrimStart().Remove(0, param.ToLower().IndexOf(parameter.ToLower(), StringComparison.Ordinal) + parameter.Length).Split('/')[0].TrimEnd().Replace("httpparam", "http://").Replace("httpsparam", "https://");
            }
            parameterExists = false;
            return string.Empty;
        }

        public static bool DisplayHelp { get; private set; }

        /// <summary>
        /// Cleared at the start of Parse and set by ExtractParameterValue as soon as any known
        /// switch is found.
        /// </summary>
        public static bool HasValues { get; private set; }

        public static bool IsQuiet { get; private set; }

        public static bool IsLocalOnly { get; private set; }

        public static bool IsLaunch { get; private set; }
        
        /// <summary>
        /// Stays null until /Secured or /Unsecured is seen. If both are given, /Unsecured is
        /// handled later and wins. Parse never resets this property, so a value from an earlier
        /// call survives.
        /// </summary>
        public static bool? IsSecured { get; private set; }

        public static bool CleanUp { get; private set; }

        public static bool IsAutoUpdate { get; private set; }

        public static string ServerEndPoint { get; private set; }

        public static string WorkstationUid { get; private set; }

        public static string CredentialToken { get; private set; }

        public static string DiagnosticServer { get; private set; }

        public static string SplunkIndex { get; private set; }

        public static string SplunkUrl { get; private set; }

        public static string AutoUpdateActive { get; private set; }

        public static string AutoUpdateSchedule { get; private set; }

        public static string AuthenticationDomain { get; private set; }

        public static string RunAsConsole { get; private set; }

        public static bool SkipRunAsConsoleScheduledTask { get; private set; }

        public static bool SkipLauncherScheduledTask { get; private set; }

        public static bool ClearCredentialToken { get; private set; }

        public static string ParseError { get; private set; }

        /// <summary>
        /// Fixed help text. Parse sets DisplayHelp when "/?" is present, but does not print this
        /// text itself.
        /// </summary>
        public static string DisplayHelpMessage
        {
            get
            {
                return "/? Display the parameters help\n" +
                       "/ServerEndPoint=<The server end point for the client>\n" +
                       "/WorkstationUid=<The workstation unique id>\n" +
                       "/CredentialToken=<The credential token for the windows service>\n" +
                       "/DiagnosticServer=<The URI of the diagnostic manager server>\n" +
                       "/AutoUpdate Indicate that we are under the auto update process, therefore the launcher should be called with that mode only\n" +
                       "/AutoUpdateActive=True|False Activate/Deactivate the auto update schedule\n" +
                       "/AutoUpdateSchedule=<HH:mm:ss> Time of the auto update trigger (Military time format where HH is hour on 24 base) \n" +
                       "/RunAsConsole=True|False Activate/Deactivate console mode for the client windows service\n" +
                       "/AuthenticationDomain The default authentication domain for the main application\n" +
                       "/Quiet Don't display a UI and save the configuration immediatly\n" +
                       "/LocalOnly Disable the remote content update step in the configuration process\n" +
                       "/Launch Run the main application once the configuration process is complete\n" +
                       "/Secured All endpoint will be considered secured (HTTPS)\n" +
                       "/Unsecured All endpoint will be considered unsecured (HTTP)\n" +
                       "/CleanUp Cleanup of the global assets before actual removal of the configuration (ex: remove scheduled task)\n" +
                       "/SkipRunAsConsoleScheduledTask Bypass the creation of the run as console scheduled task\n" +
                       "/SkipLauncherScheduledTask Bypass the creation of the launcher scheduled task\n" +
                       "/ClearCredentialToken Clear the current credential token (mutually exclusive with the parameter CredentialToken)\n";
            }
        }

        /// <summary>
        /// Must run before any of the static properties are read. Each call reassigns every switch
        /// property except IsSecured.
        /// </summary>
        public static void Parse(string[] args)
        {
            HasValues = false;

            // Arguments are joined with no separator, so { "/Quiet", "/Launch" } becomes
            // "/Quiet/Launch". Splitting on '/' later recovers the switches however the shell
            // divided them.
            var paramString = args.Aggregate(string.Empty, (current, item) => current + item);

            if (string.IsNullOrEmpty(paramString))
            {
                paramString = string.Empty;
                PharmacySetupClientConfigLoggerHelper.Info("No input parameters found", typeof(ParametersManager));
            }
            else
            {
                var maskedParamString = Regex.Replace(paramString, "(/CredentialToken=)[^/]*", "$1***", RegexOptions.IgnoreCase);
                PharmacySetupClientConfigLoggerHelper.Info($"Input parameters: {maskedParamString}", typeof(ParametersManager));
            }

            // The "//" inside a URL scheme would otherwise split the URL into separate tokens;
            // ExtractParameterValue reverses these placeholders. Any other '/' in a value, such as
            // a URL path, still starts a new token.
            paramString = paramString.Replace("http://", "httpparam");
            paramString = paramString.Replace("https://", "httpsparam");

            // Splits on '/', drops blank pieces and restores the leading '/', e.g. "/Quiet
            // /ServerEndPoint=httpparamx" yields "/Quiet " and "/ServerEndPoint=httpparamx".
            var paramList = new List<string>(paramString.Split('/').Where(t => !string.IsNullOrEmpty(t.Trim())).Select(t => t.Insert(0, "/")).ToList());

            bool paramFlag;

            //Server end pointparameter
            ServerEndPoint = ExtractParameterValue(ref paramList, ServerEndPointParam, out paramFlag);
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"Server endpoint: {ServerEndPoint}", typeof(ParametersManager));

            //Workstation uid parameter
            WorkstationUid = ExtractParameterValue(ref paramList, WorkstationUidParam, out paramFlag);
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"Workstation unique Id: {WorkstationUid}", typeof(ParametersManager));

            //Credential token parameter
            CredentialToken = ExtractParameterValue(ref paramList, CredentialTokenParam, out paramFlag);
            // Only "***" or an empty value is logged, never the token itself.
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"CredentialToken token: {(string.IsNullOrEmpty(CredentialToken) ? string.Empty : "***")}", typeof(ParametersManager));

            //Diagnostic server parameter
            DiagnosticServer = ExtractParameterValue(ref paramList, DiagnosticServerParam, out paramFlag);
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"Diagnostic server: {DiagnosticServer}", typeof(ParametersManager));

            //Splunk index parameter
            SplunkIndex = ExtractParameterValue(ref paramList, SplunkIndexParam, out paramFlag);
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"SplunkIndex: {SplunkIndex}", typeof(ParametersManager));

            //Splunk url parameter
            SplunkUrl = ExtractParameterValue(ref paramList, SplunkUrlParam, out paramFlag);
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"SplunkUrl: {SplunkUrl}", typeof(ParametersManager));

            //Auto update active parameter
            AutoUpdateActive = ExtractParameterValue(ref paramList, AutoUpdateActiveParam, out paramFlag);
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"AutoUpdate active: {AutoUpdateActive}", typeof(ParametersManager));

            //Auto update schedule parameter
            AutoUpdateSchedule = ExtractParameterValue(ref paramList, AutoUpdateScheduleParam, out paramFlag);
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"AutoUpdate schedule: {AutoUpdateSchedule}", typeof(ParametersManager));

            //RunAsConsole parameter
            RunAsConsole = ExtractParameterValue(ref paramList, RunAsConsoleParam, out paramFlag);
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"AutoUpdate active: {RunAsConsole}", typeof(ParametersManager));

            //Authentication domain parameter
            AuthenticationDomain = ExtractParameterValue(ref paramList, AuthenticationDomainParam, out paramFlag);
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"Authentication domain: {AuthenticationDomain}", typeof(ParametersManager));

            //Quiet parameter
            ExtractParameterValue(ref paramList, QuietParam, out paramFlag);
            IsQuiet = paramFlag;
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"Quiet mode: {IsQuiet}", typeof(ParametersManager));

            //Local only parameter
            ExtractParameterValue(ref paramList, LocalOnlyParam, out paramFlag);
            IsLocalOnly = paramFlag;
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"LocalOnly mode: {IsLocalOnly}", typeof(ParametersManager));

            //Launch parameter
            ExtractParameterValue(ref paramList, LaunchParam, out paramFlag);
            IsLaunch = paramFlag;
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"Launch mode: {IsLaunch}", typeof(ParametersManager));

            //Secured parameter
            ExtractParameterValue(ref paramList, SecuredParam, out paramFlag);
            if (paramFlag)
            {
                IsSecured = true;
                PharmacySetupClientConfigLoggerHelper.Info($"Secure endpoint: {true}", typeof(ParametersManager));
            }

            //UnSecured parameter
            ExtractParameterValue(ref paramList, UnSecuredParam, out paramFlag);
            if (paramFlag)
            {
                IsSecured = false;
                PharmacySetupClientConfigLoggerHelper.Info($"Unsecure endpoint: {true}", typeof(ParametersManager));
            }

            //CleanUp parameter
            ExtractParameterValue(ref paramList, CleanUpParam, out paramFlag);
            CleanUp = paramFlag;
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"Cleanup mode: {CleanUp}", typeof(ParametersManager));

            //AutoUpdate parameter
            ExtractParameterValue(ref paramList, AutoUpdateParam, out paramFlag);
            IsAutoUpdate = paramFlag;
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"Auto update mode: {IsAutoUpdate}", typeof(ParametersManager));

            //Help parameter
            ExtractParameterValue(ref paramList, DisplayHelpParam, out paramFlag);
            DisplayHelp = paramFlag;
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"Display help: {DisplayHelp}", typeof(ParametersManager));

            //SkipRunAsConsoleScheduledTask parameter
            ExtractParameterValue(ref paramList, SkipRunAsConsoleScheduledTaskParam, out paramFlag);
            SkipRunAsConsoleScheduledTask = paramFlag;
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"SkipRunAsConsoleScheduledTask mode: {SkipRunAsConsoleScheduledTask}", typeof(ParametersManager));

            //SkipLauncherScheduledTask parameter
            ExtractParameterValue(ref paramList, SkipLauncherScheduledTaskParam, out paramFlag);
            SkipLauncherScheduledTask = paramFlag;
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"SkipRunAsConsoleScheduledTask mode: {SkipLauncherScheduledTask}", typeof(ParametersManager));

            //ClearCredentialToken parameter
            ExtractParameterValue(ref paramList, ClearCredentialTokenParam, out paramFlag);
            ClearCredentialToken = paramFlag;
            if (paramFlag) PharmacySetupClientConfigLoggerHelper.Info($"ClearCredentialToken mode: {ClearCredentialToken}", typeof(ParametersManager));

            //Check for unsupported parameters
            if (paramList.Count > 0)
            {
                PharmacySetupClientConfigLoggerHelper.Warn($"Unknown input parameters: {string.Join(", ", paramList.ToArray())}", typeof(ParametersManager));
            }
        }
    }
}
