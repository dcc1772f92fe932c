/*
 * Response wrapper holding a list of prescription-to-ERar header entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListERarPrescriptionResponseDataContract : TorsaTroResponseBase
    {
        /// <summary>
        /// Starts the list empty so code building a new response can add entries without a null
        /// check.
        /// </summary>
        public TorsaTroListERarPrescriptionResponseDataContract()
        {
            ListErarPrescription = new List<TorsaTroERarPrescriptionHeaderResponseDataContract>();
        }

        [DataMember]
        public List<TorsaTroERarPrescriptionHeaderResponseDataContract> ListErarPrescription { get; set; }
    }
}
