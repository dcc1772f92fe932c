/*
 * Runs the launcher's startup in one of two modes. When a command-line argument contains
 * "AddManifestMissingFiles", the static constructor adds the unlisted files of a folder to its
 * manifest.xml, zips each newly listed file, deletes the original and exits the process. Otherwise
 * it clears the launcher log, sets the localization culture and initializes the dispatcher helper
 * before the WPF Startup event. Startup logs the version, parses the arguments and asks
 * InstallTwoCyvivexAtOnceDefender for exclusive access. With access the main window closes or
 * kills the shell and fetches server info; without it, a timer exits the process, and Exit
 * releases the access.
 */
using GalaSoft.MvvmLight.Threading;
using Pharmacy.Presentation.Launcher.Helper;
using Pharmacy.Presentation.Launcher.Manager;
using Pharmacy.Presentation.Launcher.Model;
using Pharmacy.Presentation.Launcher.ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.PeerResolvers;
using System.Threading;
using System.Windows;
using System.Xml.Linq;
using WPFLocalizeExtension.Engine;


namespace Pharmacy.Presentation.Launcher
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region Constant

        private const string AddManifestMissingFilesArgumentName = "AddManifestMissingFiles";

        #endregion Constant

        #region Field
        private System.Threading.Timer _closingTimer;

        #endregion Field



        


        #region Constructor

        static App()
        {

            var args = System.Environment.GetCommandLineArgs();
            // The match is a substring test, so "/AddManifestMissingFiles:C:\Drop" or a quoted
            // form of it triggers the maintenance mode.
            if (args != null && args.Any(i => i.Contains(AddManifestMissingFilesArgumentName)))
            {
                AddManifestMissingFiles(args);
                MessageBox.Show("Create manifest.xml done.");
                // Exiting here ends the process inside the static constructor, so no WPF window or
                // Startup handler ever runs in this mode.
                Environment.Exit(0);
                return;
            }


            LauncherLoggerHelper.Clean();

            // Init localization for Thread
            LocalizeDictionary.Instance.Culture = Thread.CurrentThread.CurrentCulture;

            DispatcherHelper.Initialize();
        }

        private static void AddManifestMissingFiles(string[] arguments)
        {
            // Example: "/AddManifestMissingFiles:\"C:\Drop\"" splits to "\"C:\Drop\"", and
            // removing the quotes gives C:\Drop. An argument without that exact prefix is returned
            // whole by Split.
            var path = arguments.First(i => i.Contains(AddManifestMissingFilesArgumentName)).Split(new[] { "/AddManifestMissingFiles:" }, StringSplitOptions.RemoveEmptyEntries).First().Replace("\"", string.Empty);

            var manifestPath = Path.Combine(path, "manifest.xml");
            // Without an existing manifest.xml nothing is written, yet the caller still shows its
            // completion message.
            if (File.Exists(manifestPath))
            {
                var manifestData = MainViewModel.ReadManifest(manifestPath);
                // Only the folder's top level is scanned, and any name ending in manifest.xml is
                // skipped along with every zip.
                var allFiles = Directory.GetFiles(path).Where(i => !i.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) && !i.EndsWith("manifest.xml", StringComparison.OrdinalIgnoreCase));
                var workingDataList = new List<ManifestDataItem>();
                foreach (var file in allFiles)
                {
                    var workingFileContent = MainViewModel.ReadFileInfoAsContent(file);
                    // This uses ManifestDataItem's == operator, so which files count as already
                    // listed depends on how that type defines equality.
                    if (!manifestData.Any(i => i == workingFileContent))
                    {
                        workingDataList.Add(workingFileContent);
                    }
                }

                // Union keeps the existing entries first and drops duplicates according to
                // ManifestDataItem's equality.
                var newManifestData = manifestData.Union(workingDataList).ToList();
                // The whole manifest is rebuilt and overwritten, one file element with name,
                // version and base64hash per entry.
                var manifest = new XElement("content");
                foreach (var itemManifest in newManifestData)
                {
                    var currentItemFile = new XElement("file");
                    currentItemFile.Add(new XElement("name") { Value = itemManifest.FileName });
                    currentItemFile.Add(new XElement("version") { Value = itemManifest.FileVersion });
                    currentItemFile.Add(new XElement("base64hash") { Value = itemManifest.FileBase64Hash });
                    manifest.Add(currentItemFile);
                }
                var content = new XDocument(manifest);
                content.Save(manifestPath);

                foreach (var file in workingDataList)
                {
                    // The zip name is the file name with its extension changed, so "app.dll"
                    // becomes "app.zip". CreateNew throws if that zip already exists, which stops
                    // the loop after the manifest has been saved.
                    using (Stream zipToOpen = new FileStream(Path.Combine(path, Path.ChangeExtension(file.FileName, "zip")), FileMode.CreateNew))
                    using (ZipArchive archive = new ZipArchive(zipToOpen, ZipArchiveMode.Create, true))
                    {
                        // The archive is disposed before its stream, because the inner using ends
                        // first, so the zip is complete before the stream closes.
                        byte[] zipTotalBytes = File.ReadAllBytes(Path.Combine(path, file.FileName));
                        using (Stream zipSave = archive.CreateEntry(file.FileName, CompressionLevel.Fastest).Open())
                        {
                            zipSave.Write(zipTotalBytes, 0, zipTotalBytes.Length);
                        }
                    }

                    // The source file is deleted only after its zip has been written, which leaves
                    // only zips and the manifest in the folder.
                    File.Delete(Path.Combine(path, file.FileName));
                }
            }
        }


        /// <summary>
        /// Returns "N/A" when the version cannot be read, and logs the failure instead of
        /// rethrowing.
        /// </summary>
        string GetProductVersion()
        {
            string productVersion = "N/A";

            try
            {
                var fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                productVersion = fileVersionInfo.ProductVersion;
            }
            catch (Exception e)
            {
                LauncherLoggerHelper.Error($"Failed to get the assembly file version: {e.Message}", typeof(MainWindow));
            }
            return productVersion;
        }

        #endregion Constructor

        #region Events Commands
        /// <summary>
        /// Handles the Startup event of the Application control
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            LauncherLoggerHelper.Info("=== Launcher started ===", typeof(MainWindow));
            LauncherLoggerHelper.Info($"Application Version: {GetProductVersion()}", typeof(MainWindow));

            // Parsing must come first because IsAutoUpdate is read below.
            ParametersManager.Parse(e.Args);

            LauncherLoggerHelper.Info($"Checking processes already running.", typeof(MainWindow));
            InstallTwoCyvivexAtOnceDefender.GetExclusiveAccess();
            if (!InstallTwoCyvivexAtOnceDefender.IsExclusiveAccessGrantsByMe)
            {
                LauncherLoggerHelper.Error($"Cannot grants exclusive access, application is already open by another user/process.", typeof(MainWindow));
                LauncherLoggerHelper.Error(InstallTwoCyvivexAtOnceDefender.LockReason, typeof(MainWindow));
            }
            else
            {
                LauncherLoggerHelper.Info("No other process is running.", typeof(MainWindow));
            }

            // The window is created in both cases. In auto-update mode it stays hidden, even while
            // the closing timer is pending.
            var mainWindow = new MainWindow();
            if (ParametersManager.IsAutoUpdate)
            {
                mainWindow.Hide();
            }
            else
            {
                mainWindow.Show();
            }

            if (InstallTwoCyvivexAtOnceDefender.IsExclusiveAccessGrantsByMe)
            {
                // The shell is closed or killed before server info is requested.
                mainWindow.CloseOrKillShell();
                mainWindow.GetServerInfo();
            }
            else
            {
                StartClosingTimer();
            }
        }

        private void StartClosingTimer()
        {
            // The first tick comes after 7500 ms. Keeping the timer in a field holds a reference
            // to it so it is not collected before it fires.
            _closingTimer = new Timer(OnClosingTimerElapsed, null, 7500, 7500);
        }

        private static void OnClosingTimerElapsed(object state)
        {
            Environment.Exit(0);
        }

        /// <summary>
        /// Handles the Exit event of the Application control
        /// </summary>
        private void Application_Exit(object sender, ExitEventArgs e)
        {
            // This runs on every Exit, whether or not this process was granted access.
            InstallTwoCyvivexAtOnceDefender.ReleaseMyExclusiveAccess();
        }
        #endregion Events Commands
    }
}
