/*
 * Options for a create-prescription workflow. The source is either a document context or a list of
 * prescriptions to copy, and the options also hold attached file ids, a transfer context override,
 * a work date and flags for deferred or automatic creation.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class WorkflowCreatePrescriptionOptionDataContract
    {
        /// <summary>
        /// Context used to create prescription from a document
        /// </summary>
        [DataMember]
        public CreatePrescriptionFromDocumentDataContract CreatePrescriptionFromDocument { get; set; }

        /// <summary>
        /// List of data needed to copy prescriptions from Id prescriptions
        /// </summary>
        [DataMember]
        public List<CopyPrescriptionDataContract> CopyPrescriptionDatas { get; set; }

        [DataMember]
        public List<Guid> FileInfoUniqueIds { get; set; }

        [DataMember]
        public bool SkipShowScannedImageTopMost { get; set; }

        [DataMember]
        public WorkflowTransferPrescriptionContextDataContract TransferContextOverride { get; set; }

        /// <summary>
        /// Nullable, so a missing work date can be told apart from a real one.
        /// </summary>
        [DataMember]
        public DateTime? WorkDate { get; set; }

        [DataMember]
        public bool IsDeferred { get; set; }

        [DataMember]
        public bool IsAutomaticCreation { get; set; }
    }
}
