/*
 * Serializable contract that derives from DataContractBase and adds a flag for including the last
 * service.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionServiceHistoryDataContract : DataContractBase
    {
        [DataMember]
        public bool IncludeLastService { get; set; }
    }
}
