using Infrastructure.DataContract.DIS;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Résponse du DIS
    /// </summary>
    /// <typeparam name="TDisResponse"></typeparam>
    public class WorkflowDisRequestResponse<TDisResponse> where TDisResponse : DisResponse, new()
    {
        /// <summary>
        /// Résponse du DIS
        /// </summary>
        public TDisResponse FacadeCallResponse { set; get; }
        /// <summary>
        /// Resultat du booléen est une reponse
        /// </summary>
        public bool IsRetry { set; get; }
        /// <summary>
        /// Resultat du booléen est une reponse en attente 
        /// </summary>
        public bool IsQueued { set; get; }
        /// <summary>
        /// Resultat du booléen est une reponse valide 
        /// </summary>
        public bool IsAccepted { set; get; }
        /// <summary>
        /// Resultat du booléen est une réponse laisse l'appel en edition
        /// </summary>
        public bool EnterEditMode { set; get; }
        /// <summary>
        /// Resultat du booléen est une réponse laisse l'appel en annulation
        /// </summary>
        public bool EnterCancelMode { set; get; }
        /// <summary>
        /// Contexte qui n'est plus valide suite à la réponse du DIS
        /// </summary>
        public DisIssueManagementListDataContract MitigatedIssues { set; get; }
        /// <summary>
        /// Continu le process du workflow malgré un connexion faile avec DIS
        /// </summary>
        public bool IsSkipped { set; get; }
        /// <summary>
        /// This defaults to false like the other outcome flags, so a new response reports nothing
        /// as continued until it is set explicitly.
        /// </summary>
        public bool IsContinued { set; get; }        
    }
}
