/*
 * Serializable parameters for the product statistics report: a starting date, a tenant id and a
 * MustGroupByDay flag, with no validation attributes.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionServiceProductStatisticsReportParameterDataContract
    {
        [DataMember]
        public DateTime StartingDate { get; set; }
        [DataMember]
        public int TenantId { get; set; }
        [DataMember]
        public bool MustGroupByDay { get; set; }
    }
}
