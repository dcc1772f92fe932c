using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    /// <summary>
    /// One product line of a compliance-pack output, with its dose calendar and schedules.
    /// </summary>
    [DataContract]
    public class OutputDetailDataContract : DataContractBase
    {
        #region data

        [DataMember]
        public RxNumber RxNumber { get; set; }

        [DataMember]
        public RxNumber TxNumber { get; set; }

        [DataMember]
        public OutputDetailStatus Status { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string MedicationGenericName { get; set; }

        [DataMember]
        public string MedicationForm { get; set; }

        [DataMember]
        public string MedicationStrength { get; set; }

        [DataMember]
        public decimal? QtyIssued { get; set; }

        [DataMember]
        public decimal? QtyRemaining { get; set; }

        [DataMember]
        public string PrescriberFirstName { get; set; }

        [DataMember]
        public string PrescriberLastName { get; set; }

        [DataMember]
        public HoaCalendarDataContract HoaCalendar { get; set; }

        [DataMember]
        public OutputDetailScheduleDataContract[] Schedules { get; set; }

        [DataMember]
        public OutputSignatureDataContract LastSignature { get; set; }

        #endregion data
    }
}
