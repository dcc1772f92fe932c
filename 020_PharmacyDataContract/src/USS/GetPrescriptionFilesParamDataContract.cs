using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.USS
{
    /// <summary>
    /// Request to read the files attached to one prescription on a linked pharmacy. TargetId and
    /// SourcePharmacyName together pick the remote connection, and RxNumber picks the prescription
    /// on that side.
    /// </summary>
    [DataContract]
    public class GetPrescriptionFilesParamDataContract : DataContractBase
    {
        /// <summary>
        /// TargetId is used for {HostHeader}/{TargetId}
        /// </summary>
        [DataMember]
        public string TargetId { get; set; }

        /// <summary>
        /// Gets or sets the rx number.
        /// </summary>
        /// <value>The rx number.</value>
        [DataMember]
        public long RxNumber { get; set; }

        /// <summary>
        /// SourcePharmacyName is for identifying the connection with the target defined in the HQ config
        /// </summary>
        [DataMember]
        public string SourcePharmacyName { get; set; }
    }
}
