using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Datacontract who is send by the add stakeholder rule.
    /// </summary>
    [DataContract]
    public class AddOrUpdateStakeHolderDataContract
    {
        /// <summary>
        /// Gets or sets the prescription service.
        /// </summary>
        [DataMember]
        public List<DataContractBase> PrescriptionServices { get; set; }

        /// <summary>
        /// Gets or sets the type of the sign off.
        /// This is used for all the selected rx and not for a specific rx.
        /// </summary>
        /// <value>
        /// The type of the sign off.
        /// </value>
        [DataMember]
        public StakeholderType? StakeholderType { get; set; }

        /// <summary>
        /// Gets or sets the prescription service signature.
        /// This is used for all the selected rx and not for a specific rx.
        /// </summary>
        /// <value>
        /// The prescription service signature.
        /// </value>
        [DataMember]
        public PrescriptionServiceSignatureDataContract PrescriptionServiceSignature { get; set; }
    }
}
