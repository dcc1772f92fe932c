using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The AddDurResults Request
    /// </summary>
    [DataContract]
    public class AddDurResultsRequestDataContract
    {
        /// <summary>
        /// The collection of the dur results
        /// </summary>
        [DataMember]
        public PrescriptionServiceDurResultDataContract[] DurResults { get; set; }
    }
}
