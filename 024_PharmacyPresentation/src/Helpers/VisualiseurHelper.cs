/*
 * Opens a URL in one external browser process and later closes it, keeping that process in a
 * static property shared by all callers. Start closes the process from any earlier call before
 * launching a new one. Failures caught here are logged rather than rethrown.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;

namespace Pharmacy.Presentation.Helpers
{
    public static class VisualiseurHelper
    {
        private static Process EdgeProcess { get; set; }

        public static void Start(string url, IApplicationLogger applicationLogger, IUserContext userContext)
        {
            Kill(applicationLogger, userContext);

            try
            {
                // The executable comes from the VisualiseurBrowserFileName app setting, or
                // msedge.exe when that setting is missing or empty. The URL is passed as the
                // command-line arguments.
                var browserFileName = ConfigurationManager.AppSettings["VisualiseurBrowserFileName"];
                if (string.IsNullOrEmpty(browserFileName))
                {
                    browserFileName = "msedge.exe";
                }
                EdgeProcess = Process.Start(browserFileName, url);
                // A null process is logged as a failure.
                if (EdgeProcess == null)
                {
                    ManageException(new Exception("Visualiseur : Cannot create Edge process."), applicationLogger, userContext);
                }
            }
            catch (Exception ex)
            {
                ManageException(ex, applicationLogger, userContext);
            }
        }

        public static void Kill(IApplicationLogger applicationLogger, IUserContext userContext)
        {
            try
            {
                // Only a process that is still running is killed. The reference is then cleared so
                // later calls do not act on it.
                if (EdgeProcess != null && !EdgeProcess.HasExited)
                {
                    EdgeProcess.Kill();
                }

                EdgeProcess = null;
            }
            catch (Exception ex)
            {
                ManageException(ex, applicationLogger, userContext);
            }
        }

        private static void ManageException(Exception ex, IApplicationLogger applicationLogger, IUserContext userContext)
        {
            // With a null logger the error is dropped.
            applicationLogger?.LogError(ex, ErrorCode.VisualiseurException, userContext);
        }
    }
} 
