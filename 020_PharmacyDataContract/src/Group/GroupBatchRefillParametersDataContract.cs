/*
 * Batch refill request holding the dispense date, optional quantity and days supply, and the
 * deferred prescription flag. It also holds the receipt printing choice with its format and
 * pagination, the patient sort order, label printing and notification sending.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class GroupBatchRefillParametersDataContract : DataContractBase
    {
        [DataMember]
        public DateTime DispenseDate { get; set; }

        /// <summary>
        /// Null quantity and days supply mean that none was given. Decimal allows a fractional
        /// quantity such as 2.5.
        /// </summary>
        [DataMember]
        public decimal? DispensedQty { get; set; }

        [DataMember]
        public short? DaysSupply { get; set; }

        [DataMember]
        public bool IncludeDeferredRx { get; set; }

        [DataMember]
        public bool PrintReceipt { get; set; }

        [DataMember]
        public PrintFormat? PrintFormat { get; set; }

        [DataMember]
        public bool ReceiptPaginationByDepartment { get; set; }

        [DataMember]
        public PatientSortOrder PatientSortOrder { get; set; }

        [DataMember]
        public bool PrintPatientLabel { get; set; }
		
        [DataMember]
        public bool SendNotification { get; set; }
    }
}
