/*
 * Response after a prescription call: the transaction DIS number, the DIS version, the
 * prescription, and a dispense code with its description.
 */
using System.Runtime.Serialization;

using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisPrescriptionResponseDataContract : DisResponseWithUndoDataContract
    {
        [DataMember]
        public string TxDisNumber { get; set; }

        [DataMember]
        public string DisRxVersion { get; set; }

        [DataMember]
        public PrescriptionServiceDataContract Prescription { get; set; }

        /// <summary>
        /// The code is a plain string, while its description travels separately as a
        /// StringDataContract.
        /// </summary>
        [DataMember]
        public string DispensePrescriptionCode { get; set; }

        [DataMember]
        public StringDataContract DispensePrescriptionCodeDescription { get; set; }
    }
}
