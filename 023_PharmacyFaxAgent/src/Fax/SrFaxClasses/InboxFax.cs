/*
 * Holds one SrFax inbox listing entry, and adds extensions that turn it into values
 * FaxInternetWrapper needs for incoming FaxInfo objects. UtcDateTime converts EpochTime to UTC,
 * and FaxDetailsID extracts the id from FileName; both rely on SrFaxHelper.
 */
using System;

namespace Pharmacy.FaxAgent.Fax.SrFaxClasses
{
    public class InboxFax
    {
        #region Properties

        public String FileName { get; set; }

        public String ReceiveStatus { get; set; }

        public String Date { get; set; }

        /// <summary>
        /// A Double here, whereas the SrFax FaxStatus class keeps EpochTime as a string.
        /// </summary>
        public Double EpochTime { get; set; }

        public String CallerID { get; set; }

        public String RemoteID { get; set; }

        public Int32 Pages { get; set; }

        public Int32 Size { get; set; }

        public String ViewedStatus { get; set; }

        #endregion
    }

    public static class InboxFaxExtensions
    {
        public static DateTime UtcDateTime(this InboxFax inboxFax)
        {
            return SrFaxHelper.GetUtcDateTimeFromEpochTime(inboxFax.EpochTime);
        }

        public static string FaxDetailsID(this InboxFax inboxFax)
        {
            return SrFaxHelper.ExtractFaxDetailsIDFromFileName(inboxFax.FileName);
        }
    }
}
