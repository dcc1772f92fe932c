/*
 * Sends faxes through a Windows Fax Service server using FAXCOMEXLib COM interop, and keeps a
 * connection flag that each send checks. StartFax calls TryConnect with int.MaxValue, and
 * TriggerShutdown does the same again. Server job status changes are mapped to FaxStatus and
 * raised as OutgoingJobChanged. PDFs are rendered to one TIFF per page before they are submitted,
 * and other files are sent as they are. This wrapper does not handle incoming faxes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FAXCOMEXLib;
using Infrastructure.DataContract.Enum;
using Pharmacy.FaxAgent.Interface;
using PdfSharp.Pdf.IO;
using Spire.PdfViewer.Forms;
using System.Drawing.Imaging;

namespace Pharmacy.FaxAgent.Fax
{
    public partial class FaxServerWrapper : IFaxWrapper
    {
        #region Fields

        private readonly Action<Exception, ErrorCode> _logAction;
        /// <summary>
        /// Created together with the wrapper; the same instance is used both for sending and for
        /// outgoing queue queries.
        /// </summary>
        private readonly FaxServer _faxServer = new FaxServer();
        private readonly string _faxServerAddress;
        private bool _connected;

        #endregion

        public event EventHandler<JobChangedEventArgs> OutgoingJobChanged;
        public event EventHandler Started;

        public FaxServerWrapper(string faxServerAdress, Action<Exception, ErrorCode> logAction)
        {
            _logAction = logAction;
            _faxServerAddress = faxServerAdress;
        }

        #region Methods

        /// <summary>
        /// Passes int.MaxValue to TryConnect, whereas ValidateConnection passes 1.
        /// </summary>
        private void Connect()
        {
            TryConnect(int.MaxValue);
        }

        /// <summary>
        /// Makes a single TryConnect call, and only when _connected is false, so SendFax still
        /// continues when a connection already exists.
        /// </summary>
        private void ValidateConnection()
        {
            if (!_connected)
            {
                TryConnect(1);
            }
        }

        public string SendFax(FaxInfo faxInfo)
        {
            ValidateConnection();

            // Null means there is no connection, which is distinct from the empty string returned
            // when Submit2 gives back no id.
            if (!_connected)
            {
                return null;
            }

            FaxDocument fax = new FaxDocument();
            fax.Recipients.Add(faxInfo.Number);
            fax.AttachFaxToReceipt = true;
            object jobId;
            
            // A PDF goes through Submit2, with the page TIFFs as Bodies, and the first returned id
            // is used, or an empty string if there is none. Any other file goes through Submit,
            // with Body set to its original path.
            if (TransformPdf(fax, faxInfo))
            {
                fax.Submit2(_faxServer.ServerName, out object id);
                var faxJobIds = id as string[];
                return faxJobIds != null && faxJobIds.Any() ? faxJobIds[0] : string.Empty;
            }

            jobId = fax.Submit(_faxServer.ServerName);
            // Submit's result is indexed through dynamic, and its first element is taken as the
            // job id.
            return ((dynamic)jobId)[0];
        }

        /// <summary>
        /// For example, "Order.PDF" with 3 pages produces pages/image1.tiff to image3.tiff inside
        /// faxInfo.Folder and returns true, while "order.tif" only sets Body and returns false. The
        /// extension is lowercased before the comparison, so case does not matter.
        /// </summary>
        public bool TransformPdf(FaxDocument faxDocument, FaxInfo faxInfo)
        {
            string extension = Path.GetExtension(faxInfo.FileName);

            if (!string.IsNullOrWhiteSpace(extension) && extension.ToLower() == ".pdf")
            {

                //Open file only has Read access Re-write in memory to prevent errors
                PdfSharp.Pdf.PdfDocument pdfDoc = PdfReader.Open(Path.Combine(faxInfo.Folder, faxInfo.FileName));
                MemoryStream memoryStream = new MemoryStream();
                pdfDoc.Save(memoryStream, false);

                //Load PDF from memory stream
                PdfDocumentViewer documentViewer = new PdfDocumentViewer();
                documentViewer.LoadFromStream(memoryStream);

                // The pages folder is created if it is absent; image files left there from an
                // earlier fax with the same names are overwritten.
                var imagesFolderPath = Directory.CreateDirectory(Path.Combine(faxInfo.Folder, "pages")).FullName;

                //Draw image
                var images = documentViewer.SaveAsImage(0, (documentViewer.PageCount)-1);
                var filePaths = new List<string>();
                // Numbering starts at 1, so page index 0 is saved as image1.tiff.
                var i = 1;
                foreach (var image in images)
                {
                    string imageFileName = Path.Combine(imagesFolderPath, "image" + i + ".tiff");
                    image.Save(imageFileName, ImageFormat.Tiff);
                    filePaths.Add(imageFileName);
                    i += 1;
                }

                faxDocument.Bodies = filePaths.ToArray();
                return true;
            }

            faxDocument.Body = Path.Combine(faxInfo.Folder, faxInfo.FileName);
            return false;
        }

        public List<string> GetAllJobsId(string[] jobId)
        {
            // Ignores its argument. It refreshes the server's outgoing queue and returns the id of
            // every job in it, or null when the queue is empty.
            FaxOutgoingQueue outbox = _faxServer.Folders.OutgoingQueue;
            outbox.Refresh();
            FaxOutgoingJobs jobs = outbox.GetJobs();

            if (jobs == null || jobs.Count == 0)
            {
                return null;
            }

            return jobs.Cast<IFaxOutgoingJob>().Select(faxOutgoingJob => faxOutgoingJob.Id).ToList();
        }

        #endregion

        #region Event handlers

        private void TriggerShutdown(FaxServer faxServer)
        {
            // Reconnects with the same argument that StartFax uses.
            TryConnect(int.MaxValue);
        }

        private void TriggerOutgoingJobChanged(FaxServer faxServer, string jobId, FaxJobStatus jobStatus)
        {
            // The job status is mapped to FaxStatus, while ExtendedStatus is passed through
            // unchanged.
            OutgoingJobChanged?.Invoke(this, new JobChangedEventArgs { Id = jobId, Status = FaxComLibStatusEnumToFaxStatusEnum(jobStatus.Status), ExtendedStatus = jobStatus.ExtendedStatus });
        }

        #endregion

        public void StartFax()
        {
            Connect();
        }

        public void CloseFax()
        {
            Disconnect();
        }

        /// <summary>
        /// The switch matches exact values, so fjsPENDING|fjsNOLINE gives Pending, fjsNOLINE alone
        /// gives Failed, and any other flag combination gives Unknown.
        /// </summary>
        protected FaxStatus FaxComLibStatusEnumToFaxStatusEnum(FAX_JOB_STATUS_ENUM faxJobStatus)
        {
            switch (faxJobStatus)
            {
                case FAX_JOB_STATUS_ENUM.fjsPENDING:
                case FAX_JOB_STATUS_ENUM.fjsPENDING | FAX_JOB_STATUS_ENUM.fjsNOLINE:
                    return FaxStatus.Pending;

                case FAX_JOB_STATUS_ENUM.fjsCOMPLETED:
                    return FaxStatus.Success;

                case FAX_JOB_STATUS_ENUM.fjsFAILED:
                case FAX_JOB_STATUS_ENUM.fjsNOLINE:
                case FAX_JOB_STATUS_ENUM.fjsRETRIES_EXCEEDED:
                    return FaxStatus.Failed;

                case FAX_JOB_STATUS_ENUM.fjsCANCELED:
                case FAX_JOB_STATUS_ENUM.fjsCANCELING:
                    return FaxStatus.Canceled;

                default:
                    return FaxStatus.Unknown;
            }
        }

        public List<FaxInfo> GetIncommingFaxes()
        {
            // Returns null, not an empty list, so callers must check for null.
            return null;
        }

        public string GetFax(string faxInfo)
        {
            return null;
        }
    }
}
