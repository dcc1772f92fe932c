/*
 * Serializable row of product statistics: an optional Upc, pack unique id, product identifier, a
 * date, total issued quantity, average unit cost and service count. It carries no validation
 * attributes or logic.
 */
using System;
using System.Runtime.Serialization;
using Ixbenia.Data;

using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Patient;
using Newtonsoft.Json;







namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionServiceProductStatisticsReportDataContract
    {
        [DataMember]        
        public Nullable<Int64> Upc { get; set; }        
        [DataMember]
        public Guid PackUniqueId { get; set; }
        [DataMember]
        public String ProductIdentifier { get; set; }
        [DataMember]
        public DateTime Date { get; set; }
        [DataMember]
        public decimal TotalIssuedQuantity { get; set; }
        [DataMember]
        public decimal AverageUnitCost { get; set; }
        [DataMember]
        public int ServiceCount { get; set; }           
    }
}
