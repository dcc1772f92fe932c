/*
 * A log writer for the printing agent, writing under the base folder in "PrintingAgent" and then a
 * folder for the local date. Whether it logs comes from the ActivatePrintingAgentLog app setting,
 * read once per instance and cached.
 */
using System;
using System.Configuration;
using System.IO;

namespace Infrastructure.Common.Log
{
    public class PrintingAgentLog : LogWriter
    {
        private bool? _enableLog = null;

        /// <summary>
        /// Without an argument, the base writer gets "PrintingAgentLog" as its application name.
        /// </summary>
        public PrintingAgentLog() : base("PrintingAgentLog")
        {
        }

        public PrintingAgentLog(string application) : base(application)
        {

        }
        protected override string Folder
        {
            get
            {
                return Path.Combine(base.Folder, "PrintingAgent", DateTime.Now.ToString("yyyy-MM-dd"));
            }
        }

        public override bool EnableLog
        {
            get
            {
                if (!_enableLog.HasValue)
                {
                    _enableLog = IsPrintingAgentLogActive();
                }
                return _enableLog.Value;
            }
        }

        /// <summary>
        /// Returns true only when the setting parses as a boolean true, such as "true" or "True". A
        /// missing key, an unparsable value such as "1", or any exception reading configuration
        /// gives false.
        /// </summary>
        public static bool IsPrintingAgentLogActive()
        {
            try
            {
                string logActive = ConfigurationManager.AppSettings["ActivatePrintingAgentLog"];
                bool activateLog = false;
                if (logActive != null)
                {
                    bool.TryParse(logActive, out activateLog);
                }
                return activateLog;
            }
            catch
            {
                return false;
            }
        }
    }
}
