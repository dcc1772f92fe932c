/*
 * Mirrors BatchPrintingDeliveryFormParamDataContract on the display side with the same members,
 * except that EndDate is nullable. Its base adds IsModification, an optional report type and an
 * optional start date.
 */
using Infrastructure.DataContract.Address;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class DisplayBatchDeliveryFormParamDataContract : DisplayBatchGenerateReportParamDataContract
    {
        [DataMember]
        public bool IsThermalReceiptFormat { get; set; }

        [DataMember]
        public Nullable<DateTime> EndDate { get; set; }

        [DataMember]
        public Nullable<AddressType> AddressType { get; set; }

        [DataMember]
        public bool ExcludeTotal { get; set; }

        [DataMember]
        public int NumberOfCopies { get; set; }
    }
}
