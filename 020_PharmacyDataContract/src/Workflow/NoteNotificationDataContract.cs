using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Datacontract pour la notification des notes
    /// </summary>
    [DataContract]
    public class NoteNotificationDataContract : DataContractBase
    {
        /// <summary>
        /// Opération de la notification
        /// </summary>
        [DataMember] public OperationType Operation { set; get; }

        /// <summary>
        /// Identifiant du patient
        /// </summary>
        [DataMember] public Guid PatientUniqueId { set; get; }

        /// <summary>
        /// Context de la notification
        /// </summary>
        [DataMember] public PatientNotificationContext NotificationContext { set; get; }

        /// <summary>
        /// Signifie le model source de la note à recevoir
        /// </summary>
        [DataMember] public DataContractBase Source { set; get; }

        /// <summary>
        /// Signifie quel type de model est utilisé dans le source
        /// </summary>
        [DataMember] public ModuleType SourceType { set; get; }

        /// <summary>
        /// Identifiant de la note
        /// </summary>
        [DataMember] public Guid NoteIdentifier { set; get; }
        
        /// <summary>
        /// Permet de spécifier des détails de la note
        /// </summary>
        [DataMember] public Guid[] NoteDetails { set; get; }

        /// <summary>
        /// Afficher la page du patient
        /// </summary>
        [DataMember] public bool ShowPatientFile { set; get; }

        /// <summary>
        /// Sujet a été changer
        /// </summary>
        [DataMember] public bool IsSubjectHasBeenUpdated { set; get; }
    }
}
