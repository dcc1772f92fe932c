/*
 * Serializable grouping of a prescription's original-Rx, transfer-in and transfer-out information,
 * built with all three parts present.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Holds every transfer info about the current Prescription
    /// </summary>
    [DataContract]
    public class RxTransferDataContext
    {
        /// <summary>
        /// This constructor runs only for code that calls new; DataContractSerializer does not call
        /// it when deserializing, so a part missing from a payload comes back null.
        /// </summary>
        public RxTransferDataContext()
        {
            OriginalRxInformation = new RxTransferOriginalRxInformation{ Type = TransferType.None};
            TransferIn = new RxTransferInformation();
            TransferOut = new RxTransferOutInformation();
        }

        [DataMember]
        public RxTransferOriginalRxInformation OriginalRxInformation { get; set; }

        [DataMember]
        public RxTransferInformation TransferIn { get; set; }

        [DataMember]
        public RxTransferOutInformation TransferOut { get; set; }
    }
}
