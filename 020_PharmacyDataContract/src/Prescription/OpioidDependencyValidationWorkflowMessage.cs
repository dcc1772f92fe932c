/*
 * Workflow message that carries an ingestion date and a whole-number DaysDifference, both
 * serialized as data members, with no behaviour.
 */
using Infrastructure.DataContract.Workflow;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class OpioidDependencyValidationWorkflowMessage : WorkflowMessage
    {
        
        [DataMember]
        public DateTime IngestionDate { get; set; }

        [DataMember]
        public int DaysDifference { get; set; }

    }
}
