/*
 * Plain data holder for one sent-fax status record from SrFax. Text values, dates and EpochTime
 * included, stay strings, while Pages, Duration and Size are nullable ints, so absent numbers stay
 * null.
 */
using System;

namespace Pharmacy.FaxAgent.Fax.SrFaxClasses
{
    public class FaxStatus
    {
        #region Properties

        public String FileName { get; set; }
        public String SentStatus { get; set; }
        public String DateQueued { get; set; }
        public String DateSent { get; set; }
        public String EpochTime { get; set; }
        public String ToFaxNumber { get; set; }
        public Nullable<Int32> Pages { get; set; }
        public Nullable<Int32> Duration { get; set; }
        public String ErrorCode { get; set; }
        public Nullable<Int32> Size { get; set; }
        public String AccountCode { get; set; }
        public String RemoteID { get; set; }
        #endregion
    }
}
