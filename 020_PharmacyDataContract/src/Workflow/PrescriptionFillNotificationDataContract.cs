using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Datacontract pour inclure les information de fill prescription
    /// </summary>
    [DataContract] public class PrescriptionFillNotificationDataContract
    {
        /// <summary>
        /// Liste des fills 
        /// </summary>
        [DataMember] public DisDispenseDataContract[] PrescriptionFill { set; get; }
    }
}
