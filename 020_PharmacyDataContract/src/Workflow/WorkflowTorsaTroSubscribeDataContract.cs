using System;
using System.Runtime.Serialization;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.TorsaTro;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Contexte de la demande d'activation OboPharma
    /// </summary>
    [DataContract] public class WorkflowTorsaTroSubscribeDataContract
    {
        /// <summary>
        /// Identifiant du patient
        /// </summary>
        [DataMember] public Guid PatientUniqueId { get; set; }
    }
}
