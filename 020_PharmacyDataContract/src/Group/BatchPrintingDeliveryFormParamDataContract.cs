/*
 * Holds the delivery form options for a batch report, on top of the report type and patient
 * selection inherited from BatchPrintingGenerateReportParamDataContract.
 */
using Infrastructure.DataContract.Address;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class BatchPrintingDeliveryFormParamDataContract : BatchPrintingGenerateReportParamDataContract
    {
        [DataMember]
        public bool IsThermalReceiptFormat { get; set; }

        /// <summary>
        /// Not nullable, so an unset end date arrives as default(DateTime) rather than null, unlike
        /// the display counterpart.
        /// </summary>
        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public Nullable<AddressType> AddressType { get; set; }

        [DataMember]
        public bool ExcludeTotal { get; set; }

        [DataMember]
        public int NumberOfCopies { get; set; }
    }
}
