using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.DIS;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Paramètres pour gérer les appels sur le DIS dans les workflows
    /// </summary>
    public class WorkflowDisRequestParameter : DataContractBase
    {
        /// <summary>
        /// Permet d'afficher le bouton de validation
        /// </summary>
        public bool? CanOk;

        /// <summary>
        /// Permet d'afficher le bouton de mise en queue
        /// </summary>
        public bool? CanQueueAction;

        /// <summary>
        /// Permet d'afficher le bouton d'annulation (abandonner: ex:NoteForm)
        /// </summary>
        public bool? CanCancelAction;

        /// <summary>
        /// Permet d'afficher le bouton de révision
        /// </summary>
        public bool? CanModifyRecord;

        /// <summary>
        /// Permet d'afficher le bouton de continuer
        /// </summary>
        public bool? CanContinueAction;

        /// <summary>
        /// Permet d'afficher le bouton de nouvelle tentative
        /// </summary>
        public bool? CanRetryAction;

        /// <summary>
        /// Utilisé pour empêcher la validation des notifications bloquantes
        /// </summary>
        public bool? ByPassBlockingNotification;

        /// <summary>
        /// Si spécifié pas de notification
        /// </summary>
        public bool? DoNotNotify;

        /// <summary>
        /// Unlike the nullable flags above, these plain fields cannot be left unspecified, so they
        /// default to false unless a caller sets them.
        /// </summary>
        public bool IsDisRequest;
        public bool ByPassQueuing;
        public bool ByPassGetPatientFromCurrentWorkflow;

        /// <summary>
        /// Si excepté de notifier l'usager que la réponse n'est pas accepté et que l'action soit enregistré il faut fournir un identifiant de notification pour la mise en queue 
        /// Cet identifiant permet de retrouver la notification si elle existe en queue (Nous permes de mettre à jour le response status jeson 
        /// </summary>
        public Guid? UniqueNotificationGuid;

        /// <summary>
        /// Patient ayant donné son consentement
        /// </summary>
        public PatientDataContract ConsentPatient { set; get; }

        /// <summary>
        /// Consentement optionnel
        /// </summary>
        public bool ConsentIsOptional { set; get; }
        /// <summary>
        /// This is non-nullable, so it defaults to false, and no query is made mandatory unless a
        /// caller opts in.
        /// </summary>
        public bool PerformQueryIsMandatoryBeforeSendRequest { set; get; }

        /// <summary>
        /// DisRequestStatus par défaut va utilisé Invalid, Error
        /// </summary>
        public List<DisResponseStatus> MustManageStatus { set; get; }
    }
}
