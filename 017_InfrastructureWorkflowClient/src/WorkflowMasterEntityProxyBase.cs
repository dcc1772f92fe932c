using Infrastructure.Client.Security;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using System;
using WorkflowMasterDataContract = Infrastructure.DataContract.Workflow.WorkflowInstanceDataContract<Infrastructure.DataContract.Workflow.WorkflowMasterIdentifier>;

namespace Infrastructure.Workflow.Client
{
    /// <summary>
    /// Classe de base pour les proxy de workflow principal d'une page.
    /// </summary>
    public abstract class WorkflowMasterEntityProxyBase : WorkflowEntityProxyBase
    {
        #region Constructor

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="userContextManagerFactory">Usine permettant de créer le gestionnaire du contexte utilisteur.</param>
        /// <param name="clientProxyFactory">Usine permettant de créer un proxy client.</param>
        /// <param name="workflowDataContextProviderFactory">Usine permettant de créer un fournisseur du contexte de données d'un workflow.</param>
        protected WorkflowMasterEntityProxyBase(Func<IUserContextManager> userContextManagerFactory,
                                                Func<IWorkflowClientProxy> clientProxyFactory,
                                                Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        { }

        #endregion Constructor

        #region Overriden

        /// <summary>
        /// Appelée avant le clean/load de l'affichage.
        /// </summary>
        /// <param name="securityContextInstance">Permet d'injecter la sécurité dans les Tasks.</param>
        /// <param name="workflowDataContext">Optionel : contexte de donnée d'un workflows parent si un task est ouverte par un master.</param>
        /// <param name="activationProcess">Méthode a rejouer pour activer le workFlowProxy après le clean.</param>
        public sealed override void Activate(ISecurityContextInstance securityContextInstance, IWorkflowDataContext workflowDataContext, Action<IWorkflowDataContext> activationProcess = null)
        {
            // Sealed so that master proxies keep the base activation unchanged.
            base.Activate(securityContextInstance, workflowDataContext, activationProcess);
        }

        /// <summary>
        /// Appelée lors de la fermeture de la vue afin d'indiquer qu'il n'y a plus de récepteur de notification.
        /// </summary>
        /// <param name="workflowDataContext">Le contexte de données associé au proxy</param>
        /// <param name="callback">Callback à invoquer une fois la désactivation terminée.</param>
        public sealed override void Deactivate(IWorkflowDataContext workflowDataContext, Action<IWorkflowDataContext> callback = null)
        {
            // Sealed so that master proxies keep the base deactivation unchanged.
            base.Deactivate(workflowDataContext, callback);
        }

        /// <summary>
        /// Effectue la logique de création du workflow.
        /// </summary>
        /// <param name="created">Indique si le workflow a été créé du côté serveur.</param>
        /// <param name="workflowDataContext">Données du workflow créé.</param>
        protected sealed override void DoWorkflowCreation(bool created, IWorkflowDataContext workflowDataContext)
        {
            // Nothing is raised unless the server reports the workflow as created.
            if (created == false)
            {
                return;
            }

            // OnCreated is raised before the refresh, and with true, so a master always treats its
            // own creation as current.
            RaiseOnCreated(new WorkflowDataContextEventArgs(ManageWorkflow.Value, workflowDataContext, true));
            // The state refresh follows the creation event, so subscribers see OnCreated first.
            RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// Déclenche l'événement OnCreated et passe workflowDataContextEventArgs à ses subscribers.
        /// </summary>
        /// <param name="workflowDataContextEventArgs">Data a passer aux subscribers.</param>
		protected sealed override void RaiseOnCreated(WorkflowDataContextEventArgs workflowDataContextEventArgs)
        {
            // The Raise overrides below only seal the base behaviour, so master subclasses cannot
            // alter how the events are raised.
            base.RaiseOnCreated(workflowDataContextEventArgs);
        }

        /// <summary>
        /// Déclenche l'événement OnCancel et passe WorkflowDataContextEventArgs à ses subscribers.
        /// </summary>
        /// <param name="workflowDataContextEventArgs">Data a passer aux subscribers.</param>
        protected sealed override void RaiseOnCancel(WorkflowDataContextEventArgs workflowDataContextEventArgs)
        {
            base.RaiseOnCancel(workflowDataContextEventArgs);
        }

        /// <summary>
        /// Déclenche l'événement OnComplete et passe WorkflowDataContextEventArgs à ses subscribers.
        /// </summary>
        /// <param name="workflowDataContextEventArgs">Data a passer aux subscribers.</param>
        protected sealed override void RaiseOnComplete(CompleteWorkflowEventArgs workflowDataContextEventArgs)
        {
            base.RaiseOnComplete(workflowDataContextEventArgs);
        }

        /// <summary>
        /// Déclenche l'événement OnInitializeDataContext et passe WorkflowDataContextEventArgs à ses subscribers.
        /// </summary>
        /// <param name="workflowDataContextEventArgs">Data a passer aux subscribers.</param>
        protected sealed override void RaiseOnInitializeDataContext(WorkflowDataContextEventArgs workflowDataContextEventArgs)
        {
            base.RaiseOnInitializeDataContext(workflowDataContextEventArgs);
        }

        /// <summary>
        /// Déclenche l'événement OnInitializeRequestData et passe InitializeRequestDataEventArgs à ses subscribers.
        /// </summary>
        /// <param name="initializeRequestDataEventArgs">Data a passer aux subscribers.</param>
        protected sealed override void RaiseOnInitializeRequestData(InitializeRequestDataEventArgs initializeRequestDataEventArgs)
        {
            base.RaiseOnInitializeRequestData(initializeRequestDataEventArgs);
        }

        /// <summary>
        /// Déclenche l'événement OnMessageRequest et passe MessageRequestEventArgs à ses subscribers.
        /// </summary>
        /// <param name="messageRequestEventArgs">Data a passer aux subscribers.</param>
        protected sealed override void RaiseOnMessageRequest(MessageRequestEventArgs messageRequestEventArgs)
        {
            base.RaiseOnMessageRequest(messageRequestEventArgs);
        }

        /// <summary>
        /// Déclenche l'événement OnStash et passe WorkflowDataContextEventArgs à ses subscribers.
        /// </summary>
        /// <param name="workflowDataContextEventArgs">Data a passer aux subscribers.</param>
        protected sealed override void RaiseOnStash(WorkflowDataContextEventArgs workflowDataContextEventArgs)
        {
            base.RaiseOnStash(workflowDataContextEventArgs);
        }

        /// <summary>
        /// Déclenche l'événement OnWorkflowEvent et passe workflowEventArgs à ses subscribers.
        /// </summary>
        /// <param name="workflowEventArgs">Data a passer aux subscribers.</param>
        protected sealed override void RaiseOnWorkflowEvent(WorkflowEventArgs workflowEventArgs)
        {
            base.RaiseOnWorkflowEvent(workflowEventArgs);
        }

        #endregion Overriden
    }
}
