/*
 * Display-side batch refill options: dispense date, quantity, days supply, the deferred flag, and
 * whether receipts, labels and notifications follow. Unlike
 * GroupBatchRefillParametersDataContract, it does not derive from DataContractBase, its dispense
 * date is nullable, and it has no patient sort order.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class DisplayGroupBatchRefillParametersDataContract
    {
        [DataMember]
        public bool IsModification { get; set; }

        [DataMember]
        public Nullable<DateTime> DispenseDate { get; set; }

        [DataMember]
        public Nullable<decimal> DispensedQty { get; set; }

        [DataMember]
        public Nullable<short> DaysSupply { get; set; }

        [DataMember]
        public bool IncludeDeferredRx { get; set; }

        [DataMember]
        public bool PrintReceipt { get; set; }

        [DataMember]
        public Nullable<PrintFormat> PrintFormat { get; set; }

        [DataMember]
        public bool ReceiptPaginationByDepartment { get; set; }

        [DataMember]
        public bool PrintPatientLabel { get; set; }
		
		[DataMember]
        public bool SendNotification { get; set; }
    }
}
