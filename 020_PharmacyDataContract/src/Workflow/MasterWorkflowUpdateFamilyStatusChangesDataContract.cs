using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Contains the data to update the family status when changing datacontext (master patient)
    /// </summary>
    [DataContract]
    public class MasterWorkflowUpdateFamilyStatusChangesDataContract
    {
        /// <summary>
        /// List of patient unique ids to update. The boolean is to indicate if the patient was the one selected 
        /// in the family data grid or not (In order to see which is the "source patient" for updatemode)
        /// </summary>
        [DataMember]
        public Dictionary<Guid, bool> UpdateFamilyStatus { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public MasterWorkflowUpdateFamilyStatusChangesDataContract()
        {
            // The dictionary is created up front, so callers can add entries without a null check.
            // It is keyed by patient id, so each patient appears at most once.
            UpdateFamilyStatus = new Dictionary<Guid, bool>();
        }
    }
}
