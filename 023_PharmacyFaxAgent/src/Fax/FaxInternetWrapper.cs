/*
 * Sends and receives faxes through one of two internet fax services, chosen once by the FaxType
 * given to the constructor. Each public operation switches on that type and hands the work to a
 * lazily built SrFax or ConcordFax client. A successful send starts a background thread that polls
 * the job every 15 seconds and raises OutgoingJobChanged when its status changes. Sending and
 * receiving share one consecutive-error counter: after 20 failures in a row both stop, and only a
 * successful send resets it. Failures that the code detects are reported through the injected log
 * action with an ErrorCode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Security;
using Infrastructure.DataContract.Communication.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Pharmacy.FaxAgent.Fax.SrFaxClasses;
using Pharmacy.FaxAgent.Interface;

namespace Pharmacy.FaxAgent.Fax
{
    public class FaxInternetWrapper : IFaxWrapper
    {
        #region Fields

        private readonly Action<Exception, ErrorCode> _logAction;
        private readonly FaxType _faxType;
        private readonly string _establishmentFaxNumber;
        private readonly string _establishmentName;
        private readonly string _email;
        private readonly string _accessId;
        private readonly string _accessPassword;
        private readonly string _serverUrl;
        private readonly string _serverInUrl;
        private readonly string _numberOfRetry;
        /// <summary>
        /// Once _consecutiveErrorCount reaches this value, SendFax logs and returns an empty
        /// string, and GetIncommingFaxes returns an empty list without contacting the service.
        /// </summary>
        private const int MaxConsecutiveError = 20;
        /// <summary>
        /// Each SendFax that gets no job id adds one, as does GetIncommingFaxes for an unhandled
        /// fax type; only a SendFax that gets a job id sets it back to 0.
        /// </summary>
        private int _consecutiveErrorCount;
        private SrFax _srFax;
        private ConcordFax _concordFax;

        #endregion

        public event EventHandler Started;
        public event EventHandler<JobChangedEventArgs> OutgoingJobChanged;

        private SrFax SrFax
        {
            get
            {
                // Built on first use and then reused; the password is kept encrypted in the field
                // and decrypted only when the client is built.
                return _srFax ?? (_srFax = new SrFax(_accessId, StrongPasswordEncrypter.Decrypt(_accessPassword), _serverUrl));
            }
        }

        private ConcordFax ConcordFax
        {
            get
            {
                // Built lazily in the same way as SrFax, but also passes the inbound URL, which
                // stays null when the constructor got no inFaxUrl.
                return _concordFax ?? (_concordFax = new ConcordFax(_accessId, StrongPasswordEncrypter.Decrypt(_accessPassword), _serverUrl, _serverInUrl));
            }
        }

        /// <summary>
        /// Nothing connects here, so each client is built by the first call that needs it; inFaxUrl
        /// is used only by ConcordFax, and retryNumber only as SrFax's sRetries.
        /// </summary>
        public FaxInternetWrapper(Action<Exception, ErrorCode> logAction, string accessId, string accessPassword, string serverUrl, string email, string establishmentName, string establishmentFaxNumber, FaxType faxType, string inFaxUrl = null, string retryNumber = null)
        {
            _accessId = accessId;
            _accessPassword = accessPassword;
            _serverUrl = serverUrl;
            _serverInUrl = inFaxUrl;
            _faxType = faxType;
            _email = email;
            _establishmentFaxNumber = establishmentFaxNumber;
            _establishmentName = establishmentName;
            _logAction = logAction;
            _numberOfRetry = retryNumber;
        }

        public List<string> GetAllJobsId(string[] jobId)
        {
            // Null or empty input returns null, and so does an unhandled fax type, so callers must
            // handle null as well as an empty list.
            if (jobId == null || !jobId.Any())
            {
                return null;
            }

            switch (_faxType)
            {
                case FaxType.SrFax:
                    // SrFax takes all ids in one request, joined by a pipe, so {"12","34"} becomes
                    // "12|34"; the result keeps the ids whose entry is false.
                    Dictionary<string, string> parameters = new Dictionary<string, string>
                    {
                        { "sFaxDetailsID", string.Join("|", jobId)}
                    };
                    return SrFax.Get_MultiFaxStatus(parameters).Where(p => p.Value == false).Select(p => p.Key).ToList();

                case FaxType.ConcordFax:
                    // Keeps every id whose status is anything but Success, so Pending, Failed,
                    // Canceled and Unknown ids are all returned.
                    return ConcordFax.GetFaxStatus(jobId.ToList()).Where(p => p.Value != FaxStatus.Success).Select(p => p.Key).ToList();

                default:
                    return null;
            }
        }

        public string SendFax(FaxInfo faxInfo)
        {
            // The whole document is loaded into memory; SrFax receives it base64-encoded and
            // ConcordFax as raw bytes.
            var fileContent = File.ReadAllBytes(Path.Combine(faxInfo.Folder, faxInfo.FileName));
            var adjustedFaxNumber = AjustFaxNumber(faxInfo.Number);

            if (_consecutiveErrorCount >= MaxConsecutiveError)
            {
                var errorMessage = $"Fax deactivated, Maximum consecutive error reach: {MaxConsecutiveError}";
                _logAction(new Exception(errorMessage), ErrorCode.IntegrationFailedToSendFax);
                return string.Empty;
            }

            // For an unhandled fax type jobId stays empty, so control reaches the failure branch
            // below with result as the message.
            string jobId = string.Empty;
            string result;

            switch (_faxType)
            {
                case FaxType.SrFax:
                    Dictionary<string, string> parameters = new Dictionary<string, string>
                    {
                        {"sCallerID", _establishmentFaxNumber ?? string.Empty},
                        {"sFaxFromHeader", _establishmentName},
                        {"sSenderEmail", _email},
                        {"sFaxType", "SINGLE"},
                        {"sToFaxNumber", adjustedFaxNumber},
                        {"sFileName_1", faxInfo.FileName},
                        {"sFileContent_1", Convert.ToBase64String(fileContent)},
                        {"sRetries", _numberOfRetry }
                    };

                    jobId = SrFax.Queue_Fax(parameters, out result);
                    break;

                case FaxType.ConcordFax:
                    jobId = ConcordFax.SendFax(adjustedFaxNumber, fileContent, out result);
                    break;

                default:
                    result = $"Invalid fax type: {_faxType}";
                    break;
            }

            // A null or empty id is the only failure signal, and result carries the provider's
            // message into the log.
            if (string.IsNullOrEmpty(jobId))
            {
                _consecutiveErrorCount++;
                _logAction(new Exception($"Error during fax process: {result}"), ErrorCode.IntegrationFaxInternet);
            }
            else
            {
                // Any successful send clears the error streak.
                _consecutiveErrorCount = 0;

                // Each sent job gets its own polling thread so that SendFax can return the id at
                // once. Exceptions are caught inside, because an unhandled exception on this
                // thread would end the process.
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        CheckJobStatus(jobId);
                    }
                    catch (Exception ex)
                    {
                        _logAction(ex, ErrorCode.IntegrationFailedToGetFaxStatus);
                    }
                });
                thread.Start();
            }

            return jobId;
        }

        /// <summary>
        /// For an unhandled fax type no case matches, and the thread ends without polling.
        /// </summary>
        private void CheckJobStatus(string jobId)
        {
            switch (_faxType)
            {
                case FaxType.SrFax:
                    CheckSrFaxJobStatus(jobId);
                    break;

                case FaxType.ConcordFax:
                    CheckConcordFaxJobStatus(jobId);
                    break;
            }
        }

        /// <summary>
        /// Waits 15 seconds before each query, the first included, and stops only on "Sent" or
        /// "Failed". The event fires on this worker thread, and only when the text differs from the
        /// previous reply; for example, "In Progress", "In Progress", "Sent" raises Pending, then
        /// Success.
        /// </summary>
        private void CheckSrFaxJobStatus(string jobId)
        {
            string currentJobStatus = string.Empty;

            Dictionary<string, string> parameters = new Dictionary<string, string>
            {
                { "sFaxDetailsID", jobId }
            };

            while (currentJobStatus != "Sent" && currentJobStatus != "Failed")
            {
                Thread.Sleep(15 * 1000);

                string jobStatus = SrFax.Get_FaxStatus(parameters);
                if (currentJobStatus != jobStatus)
                {
                    currentJobStatus = jobStatus;
                    OutgoingJobChanged?.Invoke(this, new JobChangedEventArgs { Id = jobId, Status = ConvertToFaxStatus(currentJobStatus) });
                }
            }
        }

        /// <summary>
        /// Same polling as for SrFax. Canceled is also treated as final, so a canceled job stops
        /// being polled.
        /// </summary>
        private void CheckConcordFaxJobStatus(string jobId)
        {
            // Because polling starts from Unknown, a first reply of Unknown raises no event.
            FaxStatus currentJobStatus = FaxStatus.Unknown;

            while (currentJobStatus != FaxStatus.Success && currentJobStatus != FaxStatus.Failed && currentJobStatus != FaxStatus.Canceled)
            {
                Thread.Sleep(15 * 1000);

                // Sends a one-id list and reads the first entry of the reply.
                FaxStatus jobStatus = ConcordFax.GetFaxStatus(new List<string> { jobId }).First().Value;
                if (currentJobStatus != jobStatus)
                {
                    currentJobStatus = jobStatus;
                    OutgoingJobChanged?.Invoke(this, new JobChangedEventArgs { Id = jobId, Status = currentJobStatus });
                }
            }
        }

        /// <summary>
        /// "15145550100" matches the first pattern and is kept as is. "5145550100" matches only the
        /// second and becomes "15145550100". If the input has no run of ten digits, the error is
        /// logged and an empty string is returned.
        /// </summary>
        private string AjustFaxNumber(string faxNumber)
        {
            if (Regex.Match(faxNumber, @"^1\d{10}").Success)
            {
                return faxNumber;
            }

            if (Regex.Match(faxNumber, @"\d{10}").Success)
            {
                return faxNumber.Insert(0, "1");
            }

            _logAction(new Exception("Incorrect fax number"), ErrorCode.IntegrationFailedToSendFax);
            return string.Empty;
        }

        /// <summary>
        /// Any text not listed becomes Unknown, which keeps the SrFax polling loop running because
        /// only "Sent" and "Failed" end it.
        /// </summary>
        private FaxStatus ConvertToFaxStatus(string status)
        {
            switch (status)
            {
                case "In Progress":
                case "Sending Email":
                    return FaxStatus.Pending;

                case "Sent":
                    return FaxStatus.Success;

                case "Failed":
                    return FaxStatus.Failed;

                default:
                    return FaxStatus.Unknown;
            }
        }

        /// <summary>
        /// The web services need no connection, so starting only raises Started.
        /// </summary>
        public void StartFax()
        {
            Started?.Invoke(this, new EventArgs());
        }

        public void CloseFax()
        {
        }

        public List<FaxInfo> GetIncommingFaxes()
        {
            var incomingFaxes = new List<FaxInfo>();

            if (_consecutiveErrorCount >= MaxConsecutiveError)
            {
                return incomingFaxes;
            }

            string result = null;

            switch (_faxType)
            {
                case FaxType.SrFax:
                    // Lists unread faxes only; each one is then fetched as a PDF with
                    // sMarkasViewed set to "Y".
                    var parametersInbox = new Dictionary<string, string>
                    {
                        { "sViewedStatus", "UNREAD" }
                    };

                    var fileNames = SrFax.Get_Fax_Inbox(parametersInbox);

                    // One dictionary is reused for every fax, and only sFaxFileName is replaced on
                    // each pass.
                    var parametersFax = new Dictionary<string, string>
                    {
                        { "sFaxFileName", "" },
                        { "sDirection", "IN" },
                        { "sMarkasViewed", "Y" },
                        { "sFaxFormat", "PDF" }
                    };

                    foreach (var inboxFax in fileNames)
                    {
                        parametersFax["sFaxFileName"] = inboxFax.FileName;

                        string faxInfo = SrFax.Retrieve_Fax(parametersFax);
                        string formattedCallerId = PhoneNumberFormatter.GetFormattedPhoneNumber(inboxFax.CallerID, false);
                        // For example, a formatted caller id with RemoteID "LAB" gives "<formatted
                        // id> / LAB"; a blank RemoteID leaves the formatted id alone.
                        string fromName = string.IsNullOrWhiteSpace(inboxFax.RemoteID) ? formattedCallerId : formattedCallerId + " / " + inboxFax.RemoteID;


                        // Body holds the string returned by Retrieve_Fax, and FaxId comes from the
                        // file name through FaxDetailsID.
                        incomingFaxes.Add(new FaxInfo
                                          {
                                              FaxId = inboxFax.FaxDetailsID(),
                                              FileName = inboxFax.FileName,
                                              FromName = fromName,
                                              Folder = SystemFolder.InboxFolderName,
                                              Body = faxInfo,
                                              SentDate = inboxFax.UtcDateTime()
                                          });
                    }
                    break;

                case FaxType.ConcordFax:
                    // Returns ConcordFax's list directly and bypasses the error counting below.
                    return ConcordFax.GetInboundFaxes();

                default:
                    result = $"Invalid fax type: {_faxType}";
                    break;
            }

            // Only the default case sets result, so here only an unhandled fax type counts toward
            // the error limit.
            if (!string.IsNullOrEmpty(result))
            {
                _consecutiveErrorCount++;
                _logAction(new Exception($"Error during fax process: {result}"), ErrorCode.IntegrationFaxInternet);
            }

            return incomingFaxes;
        }

        public string GetFax(string faxInfo)
        {
            // Always throws; for SrFax, GetIncommingFaxes already returns the fax content in
            // FaxInfo.Body.
            throw new NotSupportedException();
        }
    }
}
