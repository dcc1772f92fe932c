using Infrastructure.Client.Security;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using System;
using System.Collections.Generic;

namespace Infrastructure.Workflow.Client
{
    /// <summary>
    /// Classe de base pour les proxy de workflow.
    /// </summary>
    public class WorkflowProxyBase : IWorkflowProxyBase, IWorkflowDataContextProxyProvider, IConsultationWorkflowDataContextProxyProvider
    {
        #region Private

        /// <summary>
        /// Objet de travail de la classe.
        /// </summary>
        private KeyValuePair<WorkflowType, ViewState> _manageWorkflow;

        /// <summary>
        /// Usine permetant d'injecter un proxy client vers les workflows.
        /// </summary>
        protected readonly Lazy<IWorkflowClientProxy> ClientProxyFactory;

        /// <summary>
        /// Usine permettant d'injcecter un UserContextManager.
        /// </summary>
        protected readonly Lazy<IUserContextManager> UserContextManagerFactory;

        #endregion Private

        #region Implements IWorkflowProxyBase

        /// <summary>
        /// Indique le workflow associé à la vue.
        /// </summary>
        protected KeyValuePair<WorkflowType, ViewState> ManageWorkflow
        {
            get { return _manageWorkflow; }
        }

        /// <summary>
        /// Initialize le proxy du workflow.
        /// </summary>
        public virtual void Initialize()
        {
            // InitializeManageWorkflow is virtual, so a subclass picks the workflow type and the
            // ineligible view state; the pair is stored only after both out values are set.
            WorkflowType workflowType;
            ViewState viewState;
            InitializeManageWorkflow(out workflowType, out viewState);
            _manageWorkflow = new KeyValuePair<WorkflowType, ViewState>(workflowType, viewState);

            // InitializeCore runs after ManageWorkflow is stored, so overrides can already read
            // it.
            InitializeCore();
        }

        /// <summary>
        /// Initialize le cœur du proxy de workflow.
        /// </summary>
        public virtual void InitializeCore() { }

        /// <summary>
        /// Permet d'initialiser les workflows dont la vue associée écoutera les notifications.
        /// </summary>
        /// <param name="workflowType">Le type de workflow associé au workflow proxy courant.</param>
        /// <param name="viewState">Indique les états inéligibles du récepteur de notifications du workflow
        /// correspondant au proxy courant (état ne devant pas recevoir de notifications).</param>
        public virtual void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            // The defaults None and Idle apply to any proxy that does not override this method.
            workflowType = WorkflowType.Unknown;
            viewState = ViewState.Idle;
        }

        /// <summary>
        /// Proxy de communication vers les workflows.
        /// </summary>
        protected IWorkflowClientProxy ClientProxy
        {
            // The client proxy factory runs on first access only, and every later read returns
            // that same instance.
            get { return ClientProxyFactory.Value; }
        }

        /// <summary>
        /// Gestionnaire des utilisateurs.
        /// </summary>
        public IUserContextManager UserContextManager
        {
            get { return UserContextManagerFactory.Value; }
        }

        /// <summary>
        /// Permet d'envoyer des manifestations aux workflows.
        /// </summary>
        public IWorkflowSendClientProxy WorkflowSendClientProxy
        {
            // Both the send-only and the full view return the same lazily created client proxy.
            get { return ClientProxy; }
        }

        /// <summary>
        /// Permet d'envoyer et de recevoir des notifications aux workflows.
        /// </summary>
        public IWorkflowClientProxy WorkflowClientProxy
        {
            get { return ClientProxy; }
        }

        /// <summary>
        /// Clé unique utilisée pour la communication client/serveur.
        /// </summary>
        public Guid KeyIdentifier { get; set; }
        #endregion Implements IWorkflowProxyBase

        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        public WorkflowProxyBase(Func<IUserContextManager> userContextManagerFactory,
                                 Func<IWorkflowClientProxy> clientProxyFactory)
        {
            // Both factories are wrapped in Lazy, so neither runs in the constructor; a failing
            // factory surfaces on first use of the property instead.
            UserContextManagerFactory = new Lazy<IUserContextManager>(userContextManagerFactory);
            ClientProxyFactory = new Lazy<IWorkflowClientProxy>(clientProxyFactory);
        }

        #endregion Constructor

        #region IWorkflowDataContextProxyProvider Members
        /// <summary>
        /// Crée le contexte de donnée d'un workflow.
        /// </summary>
        /// <param name="workflowProxyBase">Le proxy du workflow associé au contexte des données du workflow.</param>
        /// <param name="workflowItem">Les données du workflow.</param>
        /// <param name="workflowOwner">L'identification du propriétaire d'un workflow.</param>
        /// <returns>Le contexte des données du workflow résultant de l'opération.</returns>
        protected IWorkflowDataContext CreateWorkflowDataContext(IWorkflowProxyBase workflowProxyBase, WorkflowItem workflowItem, WorkflowOwner workflowOwner)
        {
            // workflowOwner is accepted but not passed on; only the proxy and the item reach the
            // factory.
            return WorkflowDataContextFactory.CreateWorkflowDataContext(workflowProxyBase, workflowItem);
        }

        #endregion IWorkflowDataContextProxyProvider Members
    }
}
