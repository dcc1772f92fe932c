using System;
using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Get the result if a transfer out is existing for a given Rx
    /// </summary>
    [DataContract]
    public class GetTransferOutExistForPrescriptionResultDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// Prescription Id
        /// </summary>
        [DataMember]
        public long PrescriptionId { get; set; }

        /// <summary>
        /// Existing transfer out
        /// </summary>
        [DataMember]
        public bool Exist { get; set; }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>Clone date contract</returns>
        public object Clone()
        {
            // Each copied field is a value type, so the clone shares no state with the source.
            // Fields inherited from DataContractBase are not copied and keep their defaults.
            return new GetTransferOutExistForPrescriptionResultDataContract
            {
                PrescriptionId = PrescriptionId,
                Exist = Exist,
            };
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public GetTransferOutExistForPrescriptionResultDataContract()
        {
        }
    }
}
