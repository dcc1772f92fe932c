using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// One service (dispense) of a prescription in its therapeutic compliance series: when it was
    /// served, for how many days, and how far it is ahead of or behind the expected renewal.
    /// </summary>
    [DataContract]
    public class TherapeuticComplianceItemDataContract : DataContractBase
    {
        #region Properties

        [DataMember]
        public DateTime ServiceDate { get; set; }

        [DataMember]
        public int? DaysSupply { get; set; }

        /// <summary>
        /// Days between the service and its renewal (or today); worked out on the client for the
        /// last service.
        /// </summary>
        [DataMember]
        public int? DaysBeforeRenewal { get; set; }

        /// <summary>
        /// Days ahead (negative) or behind (positive) the expected renewal for this service.
        /// </summary>
        [DataMember]
        public int Delta { get; set; }

        /// <summary>
        /// Sum of the deltas up to this service.
        /// </summary>
        [DataMember]
        public int CumulativeDelta { get; set; }

        [DataMember]
        public DateTime? StopDate { get; set; }

        [DataMember]
        public DateTime? TransferOutDate { get; set; }

        [DataMember]
        public DateTime? RefillUntilDate { get; set; }

        [DataMember]
        public bool HasEarlyDispenseCode { get; set; }

        [DataMember]
        public bool IsMostRecentService { get; set; }

        [DataMember]
        public bool IsServiceBeforeMostRecent { get; set; }

        /// <summary>
        /// The item is not a real service but the renewal anticipated for today.
        /// </summary>
        [DataMember]
        public bool IsAnticipatedToday { get; set; }

        [DataMember]
        public bool IsAnticipatedTodayExpectedRenewal { get; set; }

        [DataMember]
        public bool IsRenewable { get; set; }

        #endregion
    }
}
