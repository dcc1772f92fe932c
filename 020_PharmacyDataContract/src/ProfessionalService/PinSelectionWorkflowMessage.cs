/*
 * Workflow message for PIN selection that adds to the base WorkflowMessage only an optional
 * third-party key.
 */
using Infrastructure.DataContract.Workflow;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.ProfessionalService
{
    [DataContract]
    public class PinSelectionWorkflowMessage : WorkflowMessage
    {
        #region Properties

        [DataMember]
        public Guid? ThirdPartyUniqueId { get; set; }

        #endregion
    }
}
