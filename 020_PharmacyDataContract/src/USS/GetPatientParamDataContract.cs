using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.USS
{
    /// <summary>
    /// Base request for reading one patient from a linked pharmacy. Subclasses such as the detail
    /// request inherit these routing fields.
    /// </summary>
    [DataContract]
    public class GetPatientParamDataContract : DataContractBase
    {
        /// <summary>
        /// TargetId is used for {HostHeader}/{TargetId}
        /// </summary>
        [DataMember]
        public string TargetId { get; set; }
        
        /// <summary>
        /// Identifies the patient on the target side. Guid.Empty is what gets sent when no id is
        /// set.
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// SourcePharmacyName is for identifying the connection with the target defined in the HQ config
        /// </summary>
        [DataMember]
        public string SourcePharmacyName { get; set; }
    }
}
