using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow.Notification;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Représente un montant de reçu à afficher dans une popup de type Notification d'alerte en cours du framework
    /// </summary>
    [DataContract]
	public class WorkflowReceiptNotificationDataContract : WorkflowRaiseNotificationDataContractBase
	{
		#region Properties

		/// <summary>
		/// Montant du reçu dans les Pfill du patient
		/// </summary>
		[DataMember] public decimal ReceiptAmount { set; get; }
		/// <summary>
		/// Identifiant du patient
		/// </summary>
		[DataMember] public Guid PatientUniqueId { set; get; }

        /// <summary>
        /// Identifiant de l'ordonnance que l'on a cliqué sur le formulaire lorsque l'on a clické sur le profil pour ouvrir cette alerte
        /// </summary>
        [DataMember]
        public Guid PrescriptionServiceUniqueId { set; get; }

		/// <summary>
		/// Type de notification
		/// </summary>
		[DataMember] public override WorkflowNotificationType NotificationType => WorkflowNotificationType.WorkflowReceiptNotification;
		#endregion
	}
}
