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
    /// Class GetPrescriptionFilesResultDataContract.
    /// </summary>
    [DataContract]
    public class GetPrescriptionFilesResultDataContract : DataContractBase
    {
        /// <summary>
        /// Gets or sets the rx number.
        /// </summary>
        /// <value>The rx number.</value>
        [DataMember]
        public long RxNumber { get; set; }

        /// <summary>
        /// Gets or sets the file infos.
        /// </summary>
        /// <value>The file infos.</value>
        [DataMember]
        public FileInfoDataContractCollection FileInfos { get; set; }
    }
}
