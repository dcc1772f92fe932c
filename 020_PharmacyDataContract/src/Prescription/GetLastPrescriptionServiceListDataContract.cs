/*
 * Request contract for the last prescription service list, built on the base contract; the Guid
 * constructor passes the patient's unique id to the base.
 */
using Infrastructure.DataContract;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetLastPrescriptionServiceListDataContract : DataContractBase
    {
        /// <summary>
        /// False by default, so transfer information is requested only when this is set.
        /// </summary>
        [DataMember]
        public bool LoadTransferInfo { get; set; }

        public GetLastPrescriptionServiceListDataContract()
        {
        }

        public GetLastPrescriptionServiceListDataContract(Guid patientUniqueId):base(patientUniqueId)
        {
        }
    }
}
