/*
 * Filter for reading transfer statistics: an optional date window, the transfer types to include,
 * and the banner chains (BannersChaims) and pharmacies to cover.
 */
namespace Pharmacy.DataContract.Patient
{
    using System;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Enum;

    [DataContract]
    [Serializable]
    public class ReadTransfersStatisticalListDataContract
    {
        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        [DataMember]
        public TransferInOutPatialCompleteType[] TransferTypes { get; set; }

        [DataMember]
        public Guid[] BannersChaims { get; set; }

        [DataMember]
        public Guid[] Pharmacies { get; set; }
    }
}
