namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Type de message d'événement
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes", Name = "eEventMessageType")]
    public enum eEventMessageType : short
    {
        /// <summary>
        /// Tous
        /// </summary>
        [EnumMember(Value = "All")]
        All = 0,

        /// <summary>
        /// Une demande de confirmation d'acceptation de renouvellement d'ordonnance a été faite.
        /// </summary>
        [EnumMember(Value = "RefillAcceptRequest")]
        RefillAcceptRequest = 1,

        /// <summary>
        /// La demande de confirmation d'acceptation de renouvellement d'ordonnance a été refusée, une notification interne sert a avertir la demande originale.
        /// </summary>
        [EnumMember(Value = "RefillDeclineRequest")]
        RefillDeclineRequest = 2,

        /// <summary>
        /// Un compte de type "Utilisateur" a reçu une demande d'autorisation pour gérer un compte patient. (automatic accepted, Agent confirmed) Action refillAccept, refillDecline
        /// </summary>
        [EnumMember(Value = "FamilyManagerAssignRequest")]
        FamilyManagerAssignRequest = 3,

        /// <summary>
        /// Un gestionnaire 'Famille' a confirmé sa volonté a accepter la gestion d'un compte patient.(Action FamilyAccept)
        /// </summary>
        [EnumMember(Value = "FamilyManagerAcceptAssignRequest")]
        FamilyManagerAcceptAssignRequest = 4,

        /// <summary>
        /// Un gestionnaire 'Famille' a refusé la gestion d'un compte patient.
        /// </summary>
        [EnumMember(Value = "FamilyManagerDeclineAssignRequest")]
        FamilyManagerDeclineAssignRequest = 5,

        /// <summary>
        /// Un gestionnaire 'Famille' a confirmé la suppression d'un lien famille. Une notification interne est gérée.
        /// </summary>
        [EnumMember(Value = "FamilyManagerPatientDeleteAssociation")]
        FamilyManagerPatientDeleteAssociation = 6,

        /// <summary>
        /// Un patient majeur a confirmé son autorisation pour la révocation d'un compte patient non majeur.
        /// </summary>
        [EnumMember(Value = "PatientRevoke")]
        PatientRevoke = 7,

        /// <summary>
        /// Un administrateur a confirmé sa volonté de révoquer un compte patient non majeur.
        /// </summary>
        [EnumMember(Value = "PatientAdminRevoke")]
        PatientAdminRevoke = 8,

        /// <summary>
        /// Un compte patient vient d'activer et spécifier un ou plusieurs canaux de communiquation (Email ou SMS)
        /// est une notification permettant a l'adressage de mots de passe sans etre soumis à HCS si eligible.
        /// </summary>
        [EnumMember(Value = "SendPassword")]
        SendPassword = 9,  

        /// <summary>
        /// Demande de renouvèlement automatisée envoyée.
        /// </summary>
        [EnumMember(Value = "AutomatedRefillAlreadyRefilled")]
        AutomatedRefillAlreadyRefilled = 10,
        [EnumMember(Value = "AutomatedRefillInAdvance")]
        AutomatedRefillInAdvance = 11,
        [EnumMember(Value = "AutomatedRefillExpired")]
        AutomatedRefillExpired = 12,
        [EnumMember(Value = "AutomatedRefillLastRefill")]
        AutomatedRefillLastRefill = 13,
        [EnumMember(Value = "AutomatedRefillSent")]
        AutomatedRefillSent = 14,
        [EnumMember(Value = "AutomatedRefillPrescriptionInvalid")]
        AutomatedRefillPrescriptionInvalid = 15,

        /// <summary>
        /// Rappel de demande de renouvèlement envoyée.
        /// </summary>
        [EnumMember(Value = "RefillReminderAlreadyRefilled")]
        RefillReminderAlreadyRefilled = 16,
        [EnumMember(Value = "RefillReminderInAdvance")]
        RefillReminderInAdvance = 17,
        [EnumMember(Value = "RefillReminderExpired")]
        RefillReminderExpired = 18,
        [EnumMember(Value = "RefillReminderLastRefill")]
        RefillReminderLastRefill = 19,
        [EnumMember(Value = "RefillReminderSent")]
        RefillReminderSent = 20,
        [EnumMember(Value = "RefillReminderPrescriptionInvalid")]
        RefillReminderPrescriptionInvalid = 21,

        [EnumMember(Value = "EmailConfirmation")]
        EmailConfirmation = 22,

        /// <summary>
        /// Une demande d'autorisation expirée pour gérer un compte patient.
        /// </summary>
        [EnumMember(Value = "FamilyManagerExpireAssignRequest")]
        FamilyManagerExpireAssignRequest = 23,

        [EnumMember(Value = "ManagerExpiredMajority")]
        ManagerExpiredMajority = 24,

        /// <summary>
        /// Une ordonnance est passée au délais.
        /// </summary>
        [EnumMember(Value = "RefillOverdue")]
        RefillOverdue = 25,

        /// <summary>
        /// Une notification push pour une demande d'autorisation pour un renouvèlement automatisé
        /// </summary>
        [EnumMember(Value = "RenewalAuthorizationRequestConsent")]
        RenewalAuthorizationRequestConsent = 26,

        /// <summary>
        /// Une notification pour spécifier qu'une ordonnance est prète à être ramassée.
        /// </summary>
        [EnumMember(Value = "ReadyToPickUp")]
        ReadyToPickUp = 27,

        /// <summary>
        /// Un rappel pour spécifier qu'une ordonnance est prète à être ramassée.
        /// </summary>
        [EnumMember(Value = "PickUpReminder")]
        PickUpReminder = 28,

        /// <summary>
        /// Une notification pour spécifier qu'une un nouveau patient nouvellement inscrit.
        /// </summary>
        [EnumMember(Value = "EnrollmentCompleted")]
        EnrollmentCompleted = 29,

        /// <summary>
        /// Un etat de compte est pret a etre ramassé.
        /// </summary>
        [EnumMember(Value = "StatementReady")]
        StatementReady = 35,

       /// <summary>
        /// Une Email pour spécifier l'enregistrement au serveur d'inscription 
        /// </summary>
        [EnumMember(Value = "EmailEnrollment")]
        EmailEnrollment = 36,

        /// <summary>
        /// Un gestionnaire envoi les informations de connexion a un patient en surrogé
        /// </summary>
        [EnumMember(Value = "SendPasswordManager")]
        SendPasswordManager = 37,

        /// <summary>
        /// Une Email pour re spécifier l'enregistrement au serveur d'inscription 
        /// </summary>
        [EnumMember(Value = "EmailEnrollmentReminder")]
        EmailEnrollmentReminder = 38,

        /// <summary>
        /// Une Email pour retrouver l'identifiant perdu.
        /// </summary>
        [EnumMember(Value = "ForgotAlias")]
        ForgotAlias = 39,

        /// <summary>
        /// Une notification pour spécifier qu'une ordonnance est prête à être renouvelée.
        /// </summary>
        [EnumMember(Value = "PatientRefillReminder")]
        PatientRefillReminder = 40,

        /// <summary>
        /// Une notification pour spécifier qu'une ordonnance à été reportée et qu'elle est prête à être renouvelée.
        /// </summary>
        [EnumMember(Value = "PostponedPatientRefillReminder")]
        PostponedPatientRefillReminder = 41,

        /// <summary>
        /// Notification de mise a jour du compte informations (ex.: code postal)
        /// </summary>
        [EnumMember(Value = "AccountUpdated")]
        AccountUpdated = 42,

        /// <summary>
        /// Notification for the imaging service -> document ready
        /// </summary>
        [EnumMember(Value = "DocumentReady")]
        DocumentReady = 43,

        /// <summary>
        /// Notification for the imaging service -> document accepted 
        /// </summary>
        [EnumMember(Value = "DocumentAccepted")]
        DocumentAccepted = 44,

        /// <summary>
        /// Notification for the imaging service -> document processed
        /// </summary>
        [EnumMember(Value = "DocumentProcessed")]
        DocumentProcessed = 45,

        /// <summary>
        /// Notification for the imaging service -> document declined
        /// </summary>
        [EnumMember(Value = "DocumentDeclined")]
        DocumentDeclined = 46
    }
}
