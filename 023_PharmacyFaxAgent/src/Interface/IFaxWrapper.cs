using System;
using System.Collections.Generic;

namespace Pharmacy.FaxAgent.Interface
{
    /// <summary>
    /// A fax back end (the Windows fax service, SrFax or Concord), as the fax managers use it.
    /// </summary>
    public interface IFaxWrapper
    {
        /// <summary>
        /// Raised when the back end reports a new state of an outgoing job.
        /// </summary>
        event EventHandler<JobChangedEventArgs> OutgoingJobChanged;

        /// <summary>
        /// Raised once the back end is ready.
        /// </summary>
        event EventHandler Started;

        void StartFax();

        void CloseFax();

        /// <summary>
        /// Sends the fax; returns the back end's job id, or null when it could not be sent.
        /// </summary>
        string SendFax(FaxInfo faxInfo);

        /// <summary>
        /// The ids of the jobs still known to the back end among those given.
        /// </summary>
        List<string> GetAllJobsId(string[] jobId);

        List<FaxInfo> GetIncommingFaxes();

        string GetFax(string faxInfo);
    }
}
