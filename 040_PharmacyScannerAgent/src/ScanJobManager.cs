/*
 * Watches a scanner image folder and hands each new image file to the image file processor.
 * Initialize reads the idle delay from app settings and the folder path from the pharmacy CDM
 * service, creates the folder if needed, and starts a background thread that loops until Terminate
 * clears the running flag. Each pass lists supported image files not yet in the processing cache,
 * adds them to the cache, waits until each can be opened exclusively, and passes it to
 * IImageFileProcessor with a ScanPostProcess. The completion callback removes the path from the
 * cache. The error callback only logs, so a failed path stays cached and is not picked up again
 * while this manager lives.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using Unity;
using Unity.Resolution;

using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Log;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Message;
using Infrastructure.Image;
using Infrastructure.Interface;


namespace Pharmacy.ScannerAgent
{
    public class ScanJobManager
    {
        #region Fields
        /// <summary>
        /// Holds paths queued or being processed, guarded by _fileProcessingCacheLock because the
        /// scan thread adds entries while the completion callback removes them.
        /// </summary>
        private List<string> _fileProcessingCache = new List<string>();
        private object _fileProcessingCacheLock = new object();
        private IApplicationLogger _applicationLogger;
        private Thread _scannerService;
        #endregion

        #region Properties
        /// <summary>
        /// Asks the CDM service for the scanner device owned by Credential.OwnerUid and returns its
        /// image-folder-path value, or null when the response has no data contract. Single throws
        /// if there are zero or several such entries, and Credential must be set first.
        /// </summary>
        private string ReadScanFolderPath()
        {
            var service = GlobalContainer.Unity.Resolve<IPharmacyCdmService>();
            var requestDataContract = new Request<DataContractBase>(new DataContractBase(Credential.OwnerUid));
            var reponse = service.ReadScannerDevice(requestDataContract);
            if (reponse.DataContract != null)
            {
                var scannerFolderPathDataContract = reponse.DataContract.DeviceConfigurations.Single(c => c.DeviceParameter.Property == DeviceParameterProperty.ImageFolderPath);
                return scannerFolderPathDataContract.Value;
            }

            return null;
        }

        public Credentials Credential { get; set; }

        public IUserContext UserContext { get; set; }

        private string ScannerFolderPath { get; set; }

        /// <summary>
        /// Milliseconds to sleep after a pass that found no files.
        /// </summary>
        private int ScanFolderDelay { get; set; }

        public bool ProcessFilesRunning { get; set; }
        #endregion

        #region Private Functions
        /// <summary>
        /// Reads the "ScanFolderDelay" app setting; a missing or non-integer value falls back to
        /// 2000 ms. For example, "500" gives 500 and "abc" gives 2000.
        /// </summary>
        private int GetScanFolderDelay()
        {
            int delay;
            if (int.TryParse(ConfigurationManager.AppSettings["ScanFolderDelay"], out delay))
            {
                return delay;
            }

            return 2000;
        }
        #endregion

        #region Public Functions
        public void Initialize()
        {
            _applicationLogger = GlobalContainer.Unity.Resolve<IApplicationLogger>();

            ScanFolderDelay = GetScanFolderDelay();
            MessageLogger.Send($"Scan delay is '{ScanFolderDelay.ToString()}'.");

            ScannerFolderPath = ReadScanFolderPath();
            MessageLogger.Send($"Scan folder path is '{(string.IsNullOrEmpty(ScannerFolderPath) ? "null" : ScannerFolderPath)}'.");

            // With no configured folder, Initialize returns without starting a thread, so the
            // manager stays idle.
            if (string.IsNullOrEmpty(ScannerFolderPath))
            {
                return;
            }

            // Throws DeviceJalsavanException when the folder cannot be created; the thread is then
            // never started.
            CreatePathIfNonExistent(ScannerFolderPath);
            _scannerService = new Thread(DoProcessFiles);
            // The flag is set before Start so the loop's first check sees true.
            ProcessFilesRunning = true;
            _scannerService.Start();
        }

        /// <summary>
        /// Duplicates are ignored, so a path appears at most once.
        /// </summary>
        private void AddFileProcessingCache(string filePath)
        {
            lock (_fileProcessingCacheLock)
            {
                if (_fileProcessingCache.Contains(filePath))
                {
                    return;
                }
                _fileProcessingCache.Add(filePath);
            }
        }

        private void RemoveFileProcessingCache(string filePath)
        {
            lock (_fileProcessingCacheLock)
            {
                if (_fileProcessingCache.Contains(filePath))
                {
                    _fileProcessingCache.Remove(filePath);
                }
            }
        }

        /// <summary>
        /// Returns a snapshot so the scan can filter against it without holding the lock.
        /// </summary>
        private List<string> CopyFileProcessingCache()
        {
            lock (_fileProcessingCacheLock)
            {
                return _fileProcessingCache.ToList();
            }
        }

        private void DoProcessFiles()
        {
            MessageLogger.Send("Scan folder started.");

            while (ProcessFilesRunning)
            {
                // Records whether this pass found any file, which decides the sleep length below.
                var isFilesProceeded = false;

                try
                {
                    var waitingFiles = GetWaitingImagesOnScannerFolder();
                    foreach (var filePath in waitingFiles)
                    {
                        isFilesProceeded = true;
                        // The path is cached before the access check, so a file that never becomes
                        // accessible is also skipped on later passes.
                        AddFileProcessingCache(filePath);

                        if (!WaitForFile(filePath))
                        {
                            MessageLogger.Send($"File '{filePath}' is not accessible.");
                            continue;
                        }

                        MessageLogger.Send($"File '{filePath}' processing...");
                        // The processor is resolved with UserContext supplied as its IUserContext
                        // dependency; ProcessFile then reports back through the completion and
                        // error callbacks.
                        GlobalContainer.Unity.Resolve<IImageFileProcessor>(new DependencyOverride<IUserContext>(UserContext)).ProcessFile(filePath, new ScanPostProcess(), OnProcessFileCompleted, OnProcessFileException);
                    }
                }
                catch (Exception exception)
                {
                    // An exception ends this pass but not the loop. Files not yet cached in this
                    // pass are found again on the next one.
                    MessageLogger.Send($"Scan folder error : '{exception.Message.ToString()}'");
                    ManageException(exception);
                }

                // After a pass that found files the thread sleeps only 1 ms and looks again; an
                // empty pass sleeps ScanFolderDelay, 2000 ms by default.
                Thread.Sleep(isFilesProceeded ? 1 : ScanFolderDelay);
            }

            MessageLogger.Send("Scan folder stopped.");
        }

        private void OnProcessFileException(string filePath, Exception ex)
        {
            // Only logs, so the path stays in the processing cache and is not retried.
            MessageLogger.Send($"File '{filePath}' not proceeded : {ex.Message}");
        }

        private void OnProcessFileCompleted(string filePath)
        {
            // Removing the path lets later scans consider that path again.
            RemoveFileProcessingCache(filePath);
            MessageLogger.Send($"File '{filePath}' proceeded.");
        }

        /// <summary>
        /// Returns true once the file can be opened for reading with FileShare.None, which succeeds
        /// only when no other handle is open. Access-denied and IO errors are retried every 500 ms;
        /// any other exception fails at once.
        /// </summary>
        private bool WaitForFile(string filePath)
        {
            var retry = 0;

            while (true)
            {
                try
                {
                    using (File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        return true;
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    MessageLogger.Send($"WaitForFile - Unauthorized access exception for file '{filePath}' : {ex.Message.ToString()}");
                    retry++;
                    Thread.Sleep(500);

                    // Wait max 2 min
                    if (retry >= 240)
                    {
                        // Both retried error types share one counter, so a mix of them also
                        // reaches the 240-attempt limit.
                        ManageException(ex);
                        return false;
                    }
                }
                catch (IOException ex)
                {
                    MessageLogger.Send($"WaitForFile - IO exception for file '{filePath}' : {ex.Message.ToString()}");
                    retry++;
                    Thread.Sleep(500);

                    // Wait max 2 min
                    if (retry >= 240)
                    {
                        ManageException(ex);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // Errors of other types, such as an invalid path argument, are not retried.
                    MessageLogger.Send($"WaitForFile - Exception for file '{filePath}' : {ex.Message.ToString()}");
                    ManageException(ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Lists every file under ScannerFolderPath, subfolders included, and drops paths already
        /// cached. It keeps only files whose upper-cased extension the processor supports; for
        /// example "scan.tif" is checked as ".TIF", and files without an extension are skipped.
        /// </summary>
        private string[] GetWaitingImagesOnScannerFolder()
        {
            var filesOnProcessing = CopyFileProcessingCache();
            var result = new List<string>();
            // Paths are matched against the cache by exact, case-sensitive string equality.
            var directories = Directory.GetFiles(ScannerFolderPath, "*", SearchOption.AllDirectories).Where(i => !filesOnProcessing.Contains(i)).ToArray();
            foreach (var file in directories)
            {
                var extension = Path.GetExtension(file);
                if (string.IsNullOrEmpty(extension) || !ImageFileProcessor.IsSupportedExtension(extension.ToUpper()))
                {
                    continue;
                }
                result.Add(file);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Stops the loop after its current pass and sleep; it neither waits for nor interrupts the
        /// thread.
        /// </summary>
        public void Terminate()
        {
            ProcessFilesRunning = false;
            _scannerService = null;
        }
        #endregion

        #region Public Static Functions
        /// <summary>
        /// Returns at once if the folder exists. Otherwise the root drive must be ready and must
        /// not be a CD-ROM or have no root directory; CreateDirectory then also creates any missing
        /// parent folders.
        /// </summary>
        public static void CreatePathIfNonExistent(string folderPath)
        {
            try
            {
                if (Directory.Exists(folderPath))
                {
                    MessageLogger.Send($"Directory '{folderPath}' already exists.");
                    return;
                }

                // GetDirectoryRoot gives the root, for example "C:\" for "C:\Scans\In".
                var deviceInfo = Directory.GetDirectoryRoot(folderPath);
                var driveInfo = new DriveInfo(deviceInfo);
                if (!driveInfo.IsReady || driveInfo.DriveType == DriveType.NoRootDirectory || driveInfo.DriveType == DriveType.CDRom)
                {
                    MessageLogger.Send($"Directory '{folderPath}' is not a valid drive.");
                    throw new DriveNotFoundException(string.Format("A valid drive \"{0}\" could not be found.", deviceInfo));
                }

                MessageLogger.Send($"Creating directory '{folderPath}'.");
                Directory.CreateDirectory(folderPath);
                MessageLogger.Send($"Directory '{folderPath}' created.");
            }
            catch (Exception exception)
            {
                MessageLogger.Send($"Directory '{folderPath}' cannot be created : {exception.ToString()}");
                // Every failure, including the drive check, is rethrown as DeviceJalsavanException with
                // the original as inner exception.
                throw new DeviceJalsavanException(string.Format("The scan folder path \"{0}\" could not be created.", folderPath), exception);
            }
        }
        #endregion

        /// <summary>
        /// Logs the message and any stack trace, then records every exception type under
        /// FailedToAccessFolderLocation. _applicationLogger is set in Initialize, so this must not
        /// run before it.
        /// </summary>
        private void ManageException(Exception exception)
        {
            MessageLogger.Send("ScanJobManager Exception : " + exception.Message);
            if (!string.IsNullOrEmpty(exception.StackTrace)) MessageLogger.Send(exception.StackTrace);
            _applicationLogger.LogError(exception, ErrorCode.FailedToAccessFolderLocation, UserContext);
        }
    }
}
