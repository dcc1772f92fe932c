/*
 * Moves outgoing faxes from the messaging service through a set of folders under the device's base
 * path. Each polling pass pulls pending fax messages into Pending/<uid> folders, sends each folder
 * that has metadata and a number through the fax wrapper, and then pushes the status files in
 * UpdatingStatus back to the messaging service. A sent job leaves a Queued/<jobId>.txt file
 * holding the fax id, which ties later job-changed events back to the fax; only Failed, Sent or
 * Received closes it. Folders that cannot be sent go to Dead, and a status file is retried until
 * it succeeds or fails six times.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Log;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Messaging.SecureMail;
using Pharmacy.DataContract.Printing.Data;
using Pharmacy.FaxAgent.Fax;
using Pharmacy.FaxAgent.Interface;
using Pharmacy.RichDocument;

namespace Pharmacy.FaxAgent
{
    public class FaxOutManager : FaxManagerBase
    {
        /// <summary>
        /// Failed status-update attempts per job id, which is the status file name without
        /// extension; an entry is removed once its file is deleted. SendUpdateStatus reaches it
        /// from both the polling pass and the job-changed callback, so every access is made under a
        /// lock.
        /// </summary>
        private readonly Dictionary<string, int> _updatingStatusCount = new Dictionary<string, int>();

        /// <summary>
        /// Returns without touching IsInitialize when no device was read or it has no BasePath
        /// setting, so later GetFaxFilePath calls find at least one. Folders are created before
        /// BaseInitialize; if BaseInitialize leaves IsInitialize false, the start message is
        /// skipped. Any exception resets IsInitialize to false and is rethrown to the caller.
        /// </summary>
        public void Initialize()
        {
            try
            {
                ReadFaxDevice();

                if (_faxDevice == null ||
                    !_faxDevice.DeviceConfigurations.Exists(c =>
                        c.DeviceParameter.Property == DeviceParameterProperty.BasePath))
                {
                    return;
                }
                EnsureFolderExists();
                BaseInitialize();

                if (!IsInitialize)
                {
                    return;
                }

                MessageLogger.Send("Fax OUT job manager started");
                IsInitialize = true;
            }
            catch
            {
                IsInitialize = false;
                throw;
            }
        }

        protected override void OnOutgoingJobChanged(object sender, JobChangedEventArgs args)
        {
            // The status update runs through ExecuteAsync, and any exception from it is logged
            // with the out-job-changed error code instead of being raised back to the event
            // source.
            ExecuteAsync(() =>
            {
                try
                {
                    RaiseOutgoingJobChanged(args.Id, args.Status);
                }
                catch (Exception ex)
                {
                    ManageException(ex, ErrorCode.FaxAgentOutJobChangedException);
                }
            });

        }

        protected override void OnStarted(object sender, EventArgs eventArgs)
        {
            // Queue files left over from an earlier run are resolved before the base start logic
            // runs.
            CleanQueue();
            base.OnStarted(sender, eventArgs);
        }

        protected override void FaxProcessing()
        {
            // Order matters within one pass: folders written by RetrievePendingFax are sent by
            // SendPendingFax in the same pass, and the Queued status files that SendFax writes are
            // pushed by SendPendingUpdateStatus right after.
            RetrievePendingFax();
            SendPendingFax();
            SendPendingUpdateStatus();
        }

        protected override int GetFaxPollingInterval()
        {
            return GetFaxPollingInterval(false);
        }

        /// <summary>
        /// Reads a status file named &lt;faxId&gt;.txt holding "&lt;short status&gt;|&lt;date&gt;",
        /// sends it with UpdateFaxStatus and deletes the file once sent. A blank name or a missing
        /// file does nothing, which also covers the null that PutUpdateFaxStatus returns when its
        /// writes fail.
        /// </summary>
        private void SendUpdateStatus(string fileName)
        {
            if (!string.IsNullOrWhiteSpace(fileName) && File.Exists(fileName))
            {
                CommunicationFaxStatus jobStatus;
                bool jobSent = false;
                // The fax id comes from the file name, matching how PutUpdateFaxStatus names the
                // file.
                string jobId = Path.GetFileNameWithoutExtension(fileName);

                try
                {
                    // Trim drops a trailing newline; content with no '|' makes fileContent[1]
                    // throw IndexOutOfRangeException, which counts as a failed attempt.
                    var fileContent = File.ReadAllText(fileName).Trim().Split('|');

                    // Parsed as int and narrowed to short, mirroring the (short) cast that
                    // PutUpdateFaxStatus writes.
                    jobStatus = (CommunicationFaxStatus)(short)int.Parse(fileContent[0]);
                    // An unreadable date falls back to the current local time instead of failing
                    // the update.
                    var jobDate = DateTime.TryParseExact(fileContent[1], DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var jobDateTime)
                        ? jobDateTime
                        : DateTime.Now;

                    // A non-numeric file name or any exception from UpdateFaxStatus counts as not
                    // sent, so the retry counter below still advances.
                    try
                    {
                        var faxId = long.Parse(jobId);

                        jobSent = UpdateFaxStatus(faxId, jobStatus, jobDate);
                    }
                    catch
                    {
                        jobSent = false;
                    }

                }
                catch (IOException)
                {
                    //File's locked, maybe it would be better to try again later
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is IndexOutOfRangeException)
                {
                    // Unreadable content counts as a failed attempt.
                }

                // Trace for a file that keeps failing: calls one to five raise its count from 1 to
                // 5 and keep the file; the sixth call raises it to 6, which is above 5, so the
                // file is deleted and its counter removed. A blank job id is deleted at once
                // because no counter can be kept for it.
                lock (_updatingStatusCount)
                {
#pragma warning disable SonarQube
                    if (!jobSent)
                    {
                        if (!string.IsNullOrWhiteSpace(jobId))
                        {
                            if (!_updatingStatusCount.ContainsKey(jobId))
                            {
                                _updatingStatusCount.Add(jobId, 0);
                            }
                            _updatingStatusCount[jobId]++;

                            if (_updatingStatusCount[jobId] > 5)
                            {
#pragma warning disable SonarQube
                                jobSent = true;
                            }
                        }
                        else
                        {
                            jobSent = true;
                        }
                    }

#pragma warning restore SonarQube

                    //After 5 attempts, we can forget status update
                    if (jobSent)
                    {
                        // Deleting the file is what stops retries, since SendPendingUpdateStatus
                        // sends every file left in the folder.
                        File.Delete(fileName);
                        if (!string.IsNullOrWhiteSpace(jobId) && _updatingStatusCount.ContainsKey(jobId))
                        {
                            _updatingStatusCount.Remove(jobId);
                        }
                    }
                }
            }
#pragma warning restore SonarQube
        }

        //For performance improvement status receiced from the API into a file
        //The file is located in a queued folder
        private void RaiseOutgoingJobChanged(string jobId, Fax.FaxStatus faxStatus)
        {
            // Statuses that convert to Unknow are dropped; any other status is applied to the
            // Queued/<jobId>.txt file that SendFax wrote, if it still exists.
            CommunicationFaxStatus status = faxStatus.ConvertToCommunicationFaxStatus();

            if (status != CommunicationFaxStatus.Unknow)
            {
                var fileName = Path.Combine(GetFaxFilePath(FolderType.Queued), jobId + ".txt");
                ProcessQueueFile(fileName, status);
            }
        }

        //Write in the file queue the communication status received from the API
        private void ProcessQueueFile(string fileName, CommunicationFaxStatus faxStatus)
        {
            // Nothing is done when no queue file exists for the job id.
            if (File.Exists(fileName))
            {
                var fileDone = false;
                var streamReader = File.OpenText(fileName);
                // The queue file holds only the fax id, as written by SendFax.
                var faxId = streamReader.ReadToEnd().Trim();
                streamReader.Close();

                // Only the three terminal statuses close the job; any other status leaves the
                // queue file for a later event.
                switch (faxStatus)
                {
                    case CommunicationFaxStatus.Failed:
                    case CommunicationFaxStatus.Sent:
                    case CommunicationFaxStatus.Received:
                        fileDone = true;

                        // The status file is written and sent at once; if the send fails, the file
                        // stays in UpdatingStatus for the polling pass to retry.
                        var statusFile = PutUpdateFaxStatus(faxId, faxStatus);

                        SendUpdateStatus(statusFile);

                        //Save to server
                        if (faxStatus == CommunicationFaxStatus.Sent)
                        {
                            // Only a Sent fax is moved to the server's sent folder. long.Parse
                            // throws on a non-numeric fax id, and the delete below is then
                            // skipped, so the queue file stays.
                            MessagingService.MoveMessage(new MoveMessageRequest()
                            {
                                DstFolder = Infrastructure.DataContract.Communication.Common.SystemFolder.SentFolderName,
                                MessageUids = new List<long>(new[] { long.Parse(faxId) })
                            });
                        }

                        break;
                }

                if (fileDone)
                {
                    File.Delete(fileName);
                }
            }
        }

        //Clean all orphan status file
        //Mainly usefull when for any reason the status file cannot be created/reached
        private void CleanQueue()
        {
            var files = Directory.EnumerateFiles(GetFaxFilePath(FolderType.Queued)).ToList();
            // The wrapper is given every queued job id and returns a list of ids; each queue file
            // whose id is not in that list, or every file when it returns null, is closed as Sent.
            var jobIds = _faxWrapper.GetAllJobsId(files.Select(Path.GetFileNameWithoutExtension).ToArray());

            foreach (var file in files)
            {
                if (jobIds == null || !jobIds.Contains(Path.GetFileNameWithoutExtension(file)))
                {
                    ProcessQueueFile(file, CommunicationFaxStatus.Sent);
                }
            }
        }

        //Make sure the folders exists
        private void EnsureFolderExists()
        {
            // A blank base path is rejected before any subfolder is created, since each subfolder
            // path is built from it.
            if (string.IsNullOrWhiteSpace(GetFaxFilePath(FolderType.Base)))
            {
                throw new DeviceJalsavanException("Base folder is empty");
            }

            FolderHelper.CreatePathIfNonExistent(GetFaxFilePath(FolderType.Pending));
            FolderHelper.CreatePathIfNonExistent(GetFaxFilePath(FolderType.Queued));
            FolderHelper.CreatePathIfNonExistent(GetFaxFilePath(FolderType.UpdatingStatus));
            FolderHelper.CreatePathIfNonExistent(GetFaxFilePath(FolderType.DeadLetterQueues));
        }

        //Get all pending message
        private void RetrievePendingFax()
        {
            try
            {
                var messages = MessagingService.GetPendingMessages();
                // A null result is treated as a failure and logged by the catch below, while an
                // empty list simply does nothing.
                if (messages == null)
                {
                    throw new Exception("TorsaTro return null from RetrieveNextPendingFaxFromEmr");
                }

                if (messages.Any())
                {
                    var pendingMessages = messages.Select(pendingFax => pendingFax.Message);

                    // One try wraps the whole loop, so an exception on one message stops the rest
                    // of that batch until the next pass. Messages that are not FaxMessage are
                    // skipped.
                    foreach (var pendingMessage in pendingMessages)
                    {
                        if (pendingMessage is FaxMessage msg)
                        {
                            var uid = msg.Uid.ToString();

                            // The uid folder is deleted and recreated so files from an earlier
                            // retrieval of the same message are not mixed in.
                            DeleteDirectory(Path.Combine(GetFaxFilePath(FolderType.Pending), uid));
                            FolderHelper.CreatePathIfNonExistent(Path.Combine(GetFaxFilePath(FolderType.Pending), uid));

                            //Create Attachment
                            if (msg.Attachment != null)
                            {
                                // The attachment is saved as attachment.pdf, the same name set in
                                // FileName below so that the send step finds it.
                                var att = MessagingStreamService.GetAttachment(new GetAttachmentRequest()
                                { AttachmentId = msg.Attachment.AttachmentId });
                                File.WriteAllBytes(Path.Combine(GetFaxFilePath(FolderType.Pending), uid, "attachment.pdf"),
                                    att.Attachment.ContentStream);
                            }

                            // The metadata file is what makes SendPendingFax treat the folder as
                            // ready; a folder without it is cleaned instead of sent. The fax is
                            // marked Pending only after its files are written.
                            WriteFaxInfo(new FaxInfo()
                            {
                                Body = msg.Body,
                                FaxId = msg.Uid.ToString(),
                                Folder = Path.Combine(GetFaxFilePath(FolderType.Pending), uid),
                                FromName = msg.From.DisplayName,
                                Subject = msg.Subject,
                                CustomCoverPage = msg.CustomFaxCoverPage,
                                Number = msg.To,
                                ToName = msg.ToName,
                                FileName = msg.Attachment != null ? "attachment.pdf" : string.Empty
                            });

                            //Mark the fax as pending
                            MessagingService.UpdateFaxStatus(new UpdateFaxStatusRequest()
                            {
                                FaxId = msg.Uid,
                                FaxStatus = CommunicationFaxStatus.Pending,
                                DateStatus = DateTime.UtcNow
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ManageException(ex, ErrorCode.FaxAgentPendingPrintingProcessingException);
            }
        }

        //Search for pending folder (containing a file containing fax information) 
        //Send those folder to the api
        private void SendPendingFax()
        {
            try
            {
                // Each folder has its own try below, so one bad fax moves to Dead without stopping
                // the others.
                var pendingFaxFolder = Directory.GetDirectories(GetFaxFilePath(FolderType.Pending));

                foreach (var folder in pendingFaxFolder)
                {
                    FaxInfo faxInfo = null;

                    try
                    {
                        // A folder without faxMetadata.txt goes to CleanPendingFolder, which acts
                        // only when Dead already holds a folder of the same name; otherwise the
                        // folder stays and is checked again on the next pass.
                        if (!File.Exists(Path.Combine(folder, "faxMetadata.txt")))
                        {
                            CleanPendingFolder(folder);
                            continue;
                        }

                        faxInfo = ReadFaxInfo(folder);

                        if (string.IsNullOrEmpty(faxInfo.Number))
                        {
                            // A missing number raises an exception, so the catch moves the folder
                            // to Dead.
                            throw new ArgumentException("The fax number is mandatory.");
                        }

                        // With a custom cover page the attachment is sent as written and no cover
                        // page is generated.
                        if (!faxInfo.CustomCoverPage)
                        {
                            CreateCoverPage(faxInfo);
                        }

                        if (faxInfo != null)
                        {
                            SendFax(faxInfo);
                        }
                    }
                    catch (Exception ex)
                    {

                        ManageFaxGenerationException(ex, folder);
                    }
                }
            }
            catch (Exception ex)
            {
                ManageException(ex, ErrorCode.FaxAgentPendingPrintingProcessingException);
            }
        }

        /// <summary>
        /// Acts only when Dead already contains a folder with this folder's name: a source with
        /// files replaces it, and a source with no files is deleted. The delete is not recursive,
        /// so it throws if the source still has subfolders. When Dead has no such folder, nothing
        /// changes.
        /// </summary>
        private void CleanPendingFolder(string folder)
        {
            var destFolder = Path.Combine(GetFaxFilePath(FolderType.DeadLetterQueues), Path.GetFileName(folder));
            if (Directory.Exists(destFolder))
            {
                if (Directory.GetFiles(folder).Any())
                {
                    Directory.Delete(destFolder, true);
                    Directory.Move(folder, destFolder);
                }
                else
                {
                    Directory.Delete(folder);
                }
            }
        }

        /// <summary>
        /// Clears the way in Dead, moves the failed folder there, then logs the original exception
        /// under the generation error code; a failure while moving is logged on its own and does
        /// not hide the original.
        /// </summary>
        private void ManageFaxGenerationException(Exception ex, string folder)
        {
            try
            {
                CleanPendingFolder(folder);
                Directory.Move(folder, Path.Combine(GetFaxFilePath(FolderType.DeadLetterQueues), Path.GetFileName(folder)));
            }
            catch (Exception e)
            {
                ManageException(e, ErrorCode.FaxAgentPendingPrintingProcessingException);
            }

            ManageException(ex, ErrorCode.FaxAgentPrintingProcessingGetFaxInFromEMRException);
        }

        //Search for folder cantaining status update 
        //Send those folder to SendUpdateStatus
        private void SendPendingUpdateStatus()
        {
            try
            {
                // Every file in UpdatingStatus is retried on each pass; only SendUpdateStatus
                // removes them.
                var updatingStatus = Directory.GetFiles(GetFaxFilePath(FolderType.UpdatingStatus));

                foreach (var file in updatingStatus)
                {
                    SendUpdateStatus(file);
                }
            }
            catch (Exception ex)
            {
                ManageException(ex, ErrorCode.FaxAgentPendingPrintingProcessingException);
            }
        }

        //Send the fax and put it in the queue
        private void SendFax(FaxInfo faxInfo)
        {
            // A blank job id from the wrapper means nothing else happens here: the folder stays in
            // Pending and is sent again on the next pass.
            var jobId = _faxWrapper.SendFax(faxInfo);

            if (!string.IsNullOrWhiteSpace(jobId))
            {
                // A job id that is not a number is stored as external id -1; the fax id itself
                // must be numeric or long.Parse throws, which sends the folder to Dead.
                if (!long.TryParse(jobId, out var externalId))
                {
                    externalId = -1;
                }
                UpdateExternalId(long.Parse(faxInfo.FaxId), externalId);

                // The Pending folder is removed before the queue file is written, so later passes
                // no longer find it.
                DeleteDirectory(faxInfo.Folder);

                // The queue file is named by the wrapper's job id and holds the fax id;
                // ProcessQueueFile uses this pair to map job events back to the fax.
                File.WriteAllText(Path.Combine(GetFaxFilePath(FolderType.Queued), jobId + ".txt"),
                    faxInfo.FaxId);


                // The Queued status is only written to UpdatingStatus here;
                // SendPendingUpdateStatus sends it later in the same pass.
                PutUpdateFaxStatus(faxInfo.FaxId, CommunicationFaxStatus.Queued);
            }
        }

        //Create the status file used for updating the API
        private string PutUpdateFaxStatus(string jobId, CommunicationFaxStatus jobStatus)
        {
            // Content is "<short status>|<local time in DateFormat>", the format SendUpdateStatus
            // parses. Writing replaces any earlier status file for the same fax, so only the
            // latest status is kept.
            var fileContent = $"{(short)jobStatus}|{DateTime.Now.ToString(DateFormat)}";
            var fileFullPath = Path.Combine(GetFaxFilePath(FolderType.UpdatingStatus), jobId + ".txt");

            // Up to five writes with a 300 ms pause after each IOException, about 1.5 s at most;
            // other exceptions are not retried. Null is returned when all writes fail, and
            // ProcessQueueFile passes it to SendUpdateStatus, which ignores it.
            var attempt = 0;

            do
            {
                try
                {
                    File.WriteAllText(fileFullPath, fileContent);
                    return fileFullPath;
                }
                catch (IOException)
                {
                    Thread.Sleep(300);
                }
                attempt++;
            }
            while (attempt < 5);

            return null;

        }

        //Write the fax information in the pending folder which is send to the fax
        private static void WriteFaxInfo(FaxInfo faxInfo)
        {
            //Write Info
            using (var outputFile = File.CreateText(Path.Combine(faxInfo.Folder, "faxMetadata.txt")))
            {
                // One key=value line per field; ReadFaxInfo splits on the first '=', so values may
                // themselves contain '='.
                outputFile.WriteLine("faxnumber=" + faxInfo.Number);
                outputFile.WriteLine("filename=" + faxInfo.FileName);
                outputFile.WriteLine("faxid=" + faxInfo.FaxId);
                outputFile.WriteLine("sendfaxoptions=" + faxInfo.SendFaxOptions);
                // The bool is written as True or False, which bool.TryParse in ReadFaxInfo reads
                // back.
                outputFile.WriteLine($"customCoverPage={faxInfo.CustomCoverPage}");
                outputFile.WriteLine("subject=" + faxInfo.Subject);
                outputFile.WriteLine("toname=" + faxInfo.ToName);
                outputFile.WriteLine("fromname=" + faxInfo.FromName);
            }

            //Write Fax Body
            if (!string.IsNullOrEmpty(faxInfo.Body))
            {
                // The body goes in its own file so it can span several lines; an empty body writes
                // no file, and FillBodyInFaxInfo then leaves Body unset.
                var outputBodyFile = File.CreateText(Path.Combine(faxInfo.Folder, "body.txt"));
                outputBodyFile.Write(faxInfo.Body);
                outputBodyFile.Close();
            }
        }

        //Read the fax information in the pending folder which is send to the fax
        private static FaxInfo ReadFaxInfo(string path)
        {
            // Folder comes from the path argument, not from the file. Lines without '=' or
            // starting with it are skipped, keys match case-insensitively, unknown keys are
            // ignored, and a missing key leaves its field at the default.
            var faxInfoRet = new FaxInfo
            {
                Folder = path
            };

            using (var inputFile = File.OpenText(Path.Combine(path, "faxMetadata.txt")))
            {

                string readLine;
                while ((readLine = inputFile.ReadLine()) != null)
                {
                    if (readLine.IndexOf("=", StringComparison.Ordinal) > 0)
                    {
                        var keyValue = readLine.Split(new[] { '=' }, 2);

                        switch (keyValue[0].Trim().ToLower())
                        {
                            case "faxnumber":
                                faxInfoRet.Number = keyValue[1];
                                break;
                            case "filename":
                                faxInfoRet.FileName = keyValue[1];
                                break;
                            case "faxid":
                                faxInfoRet.FaxId = keyValue[1];
                                break;
                            case "sendfaxoptions":
                                faxInfoRet.SendFaxOptions = keyValue[1];
                                break;
                            case "customcoverpage":
                                // An unreadable value counts as false, so a cover page is
                                // generated.
                                faxInfoRet.CustomCoverPage = bool.TryParse(keyValue[1], out var customCoverPage) && customCoverPage;
                                break;
                            case "subject":
                                faxInfoRet.Subject = keyValue[1];
                                break;
                            case "toname":
                                faxInfoRet.ToName = keyValue[1];
                                break;
                            case "fromname":
                                faxInfoRet.FromName = keyValue[1];
                                break;
                        }
                    }
                }
            }

            FillBodyInFaxInfo(faxInfoRet, path);
            return faxInfoRet;
        }

        /// <summary>
        /// Body is set only when body.txt exists in the folder; otherwise it keeps its current
        /// value.
        /// </summary>
        public static void FillBodyInFaxInfo(FaxInfo faxInfo, string path)
        {
            //get the body of fax
            if (File.Exists(Path.Combine(path, "body.txt")))
            {
                using (var inputFile = File.OpenText(Path.Combine(path, "body.txt")))
                {
                    faxInfo.Body = inputFile.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Removes a folder tree depth first; each file is set to Normal attributes before deletion
        /// so read-only files can be removed. A missing folder does nothing, and the final
        /// non-recursive delete succeeds because the folder's files and subfolders are already
        /// gone.
        /// </summary>
        public static void DeleteDirectory(string targetDir)
        {
            if (!Directory.Exists(targetDir))
            {
                return;
            }

            var files = Directory.GetFiles(targetDir);
            var dirs = Directory.GetDirectories(targetDir);

            foreach (var file in files)
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }

            dirs.ToList().ForEach(DeleteDirectory);

            Directory.Delete(targetDir, false);
        }

        private string GetFaxFilePath(FolderType folderType)
        {
            // Single throws unless exactly one BasePath setting exists. The Base type returns the
            // root unchanged; the others append a fixed subfolder, so a root of X gives X\Queued
            // for Queued and X\Dead for DeadLetterQueues.
            var faxDirPath = _faxDevice.DeviceConfigurations
                .Single(c => c.DeviceParameter.Property == DeviceParameterProperty.BasePath).Value;

            switch (folderType)
            {
                case FolderType.Pending:
                    faxDirPath = Path.Combine(faxDirPath, "Pending");
                    break;
                case FolderType.Queued:
                    faxDirPath = Path.Combine(faxDirPath, "Queued");
                    break;
                case FolderType.UpdatingStatus:
                    faxDirPath = Path.Combine(faxDirPath, "UpdatingStatus");
                    break;
                case FolderType.DeadLetterQueues:
                    faxDirPath = Path.Combine(faxDirPath, "Dead");
                    break;
            }

            return faxDirPath;
        }

        /// <summary>
        /// Merges a generated cover page with the attachment into fax.pdf. Any failure is wrapped
        /// in DeviceJalsavanException, so SendPendingFax moves the folder to Dead.
        /// </summary>
        private void CreateCoverPage(FaxInfo faxInfo)
        {
            try
            {
                var faxCoverPageDetails = new FaxCoverPageDetailsDataContract
                {
                    FaxRecipientFaxNumber = faxInfo.Number,
                    FaxSubject = faxInfo.Subject,
                    FaxNote = faxInfo.Body,
                    Language = _faxCultureInfo.Name,
                    FaxSenderCompany = _establishment.Name,
                    FaxSenderFaxNumber = _establishment.FaxNumber,
                    FaxSenderPhoneNumber = _establishment.PhoneNumber,
                    FaxSenderName = faxInfo.FromName,
                    FaxRecipientName = faxInfo.ToName
                };

                var completeDocument = RichImageDocument.GetCompleteFaxDocument(
                    PrescriptionServiceSimpleClient,
                    new Infrastructure.DataContract.Messaging.MailDataContract.AttachmentDataContract(Path.Combine(faxInfo.Folder, faxInfo.FileName)),
                    faxCoverPageDetails);

                File.WriteAllBytes(Path.Combine(faxInfo.Folder, "fax.pdf"), completeDocument.ContentStream);
                // Later steps read FileName, so the merged file replaces the plain attachment when
                // the fax is sent.
                faxInfo.FileName = "fax.pdf";
            }
            catch (Exception ex)
            {
                throw new DeviceJalsavanException("Error creating cover page", ex);
            }
        }
    }
}
