/*
 * Response that returns prescription service summaries in Data, a list added to
 * DisResponseDataContract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    public class DisUnfilledPrescriptionResponseDataContract : DisResponseDataContract
    {
        [DataMember]
        public List<DisPrescriptionServiceSummaryDataContract> Data { get; set; }
    }
}
