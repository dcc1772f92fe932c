/*
 * Downloads the client bootstrapper and individual content files over HTTP into the user's temp
 * folder, and reports each completion through a caller-supplied callback. Both download methods
 * read the DirectoryDownload app setting as a base URL and store the callback in one shared field.
 * They then start asynchronous WebClient downloads whose user state is the destination path. Every
 * client routes its completion event to the same handler, which passes that path and any error to
 * whichever callback was stored last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Net;

using Pharmacy.Presentation.Launcher.Helper;
using Pharmacy.Presentation.Launcher.Resources;

namespace Pharmacy.Presentation.Launcher.Controller
{
    /// <summary>
    /// Download the setup
    /// </summary>
    public class DownloadController : IDownloadController
    {
        #region Variables

        /// <summary>
        /// One client is reused for every bootstrapper download, and its completion handler is
        /// attached once in the constructor.
        /// </summary>
        private readonly WebClient _webClient;
        /// <summary>
        /// Each download call overwrites this, so downloads still running from an earlier call
        /// report to the newest callback.
        /// </summary>
        private Action<string, Exception> _callback = null;

        /// <summary>
        /// Holds a reference to each per-file content client; entries are only ever added.
        /// </summary>
        private readonly List<WebClient> _webClientList = new List<WebClient>();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadController"/> class.
        /// </summary>
        public DownloadController()
        {
            _webClient = new WebClient();
            _webClient.DownloadFileCompleted += WebClientDownloadFileCompleted;
        }

        #endregion

        #region Methods

        private void WebClientDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // UserState is the destination path passed as the third argument of DownloadFileAsync.
            string pharmacySetup = (string)e.UserState;

            // Runs once per finished download; e.Error is null unless the download failed.
            _callback?.Invoke(pharmacySetup, e.Error);
        }

        /// <summary>
        /// Attempts to download the setup package.
        /// </summary>
        /// <param name="callback"></param>
        public void DownloadClient(Action<string, Exception> callback)
        {
            _callback = callback;

            string directory = ConfigurationManager.AppSettings.Get("DirectoryDownload");

            if (string.IsNullOrEmpty(directory))
            {
                // Thrown synchronously before anything starts, so the callback is not called in
                // this case.
                throw new Exception(Global.FailedToReadDirectoryDownload);
            }

            string destPath = Path.Combine(GetValidTempPath(), "Pharmacy.Setup.Client.Bootstrapper.exe");
            LauncherLoggerHelper.Info(string.Format("Start downloading the client setup: {0}", destPath), typeof(DownloadController));
            // Returns at once; the outcome arrives later through WebClientDownloadFileCompleted.
            _webClient.DownloadFileAsync(new Uri(directory + "Pharmacy.Setup.Client.Bootstrapper.exe"), destPath, destPath);
        }

        /// <summary>
        /// Attempts to download a package.
        /// </summary>
        /// <param name="callback"></param>
        /// ######################### CONTENT DOWNLOAD #######################
        public void DownloadClientContent(List<string> contentList, Action<string, Exception> callback, bool useCompression=true)
        {
            _callback = callback;

            string directory = ConfigurationManager.AppSettings.Get("DirectoryDownload");

            if (string.IsNullOrEmpty(directory))
            {
                throw new Exception(Global.FailedToReadDirectoryDownload);
            }

            // Content files come from the Content/ subfolder of the same base URL.
            directory += "Content/";

            foreach (var contentFile in contentList)
            {
                // A separate client per file lets the files download in parallel, because one
                // WebClient refuses a second DownloadFileAsync while one is in progress.
                var webClient = new WebClient();
                webClient.DownloadFileCompleted += WebClientDownloadFileCompleted;

                _webClientList.Add(webClient);

                string contentFileName = contentFile;
                if (useCompression)
                {
                    // For example, "Data.xml" becomes "Data.zip", and that name is used for both
                    // the URL and the local file.
                    contentFileName = Path.ChangeExtension(contentFile, "zip");
                }

                string destPath = Path.Combine(GetValidTempPath(), contentFileName);
                LauncherLoggerHelper.Info(string.Format("Start downloading the missing content file: {0}", destPath), typeof(DownloadController));
                // The callback fires once per file in completion order, not list order; an empty
                // list starts nothing and never calls it.
                webClient.DownloadFileAsync(new Uri(directory + contentFileName), destPath, destPath);
            }
        }

        #region ################ HELPERS ################
        public string GetValidTempPath()
        {
            // Creates the temp folder if needed; GetTempPath ends with a separator, so
            // Path.Combine just appends the file name.
            if (!Directory.Exists(Path.GetTempPath()))
                Directory.CreateDirectory(Path.GetTempPath());

            string tempPath = Path.GetTempPath();

            return tempPath;
        }
        #endregion
    }

    #endregion
}
