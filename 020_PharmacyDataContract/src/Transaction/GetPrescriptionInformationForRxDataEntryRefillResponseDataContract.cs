using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class GetPrescriptionInformationForRxDataEntryRefillResponseDataContract.
    /// </summary>
    [DataContract]
    public class GetPrescriptionInformationForRxDataEntryRefillResponseDataContract
    {
        /// <summary>
        /// Gets or sets the prescription service.
        /// </summary>
        /// <value>The prescription service.</value>
        [DataMember]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [already in work order].
        /// </summary>
        /// <value><c>true</c> if [already in work order]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool AlreadyInWorkOrder { get; set; }
    }
}
