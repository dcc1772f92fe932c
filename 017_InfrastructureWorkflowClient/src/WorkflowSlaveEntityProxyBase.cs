using System;
using System.Collections.Generic;
using Infrastructure.Client.Security;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Enum;
using WorkflowSlaveDataContract = Infrastructure.DataContract.Workflow.WorkflowComplexIdentifier;

namespace Infrastructure.Workflow.Client
{
    /// <summary>
    /// Classe de base pour les proxy de workflow d'une page (workflow esclave).
    /// </summary>
    public abstract class WorkflowSlaveEntityProxyBase : WorkflowEntityProxyBase
    {
        #region #Private

        /// <summary>
        /// Permet de déterminer si l'on peut déclencher l'événement OnComplete.
        /// </summary>
        private bool _canCallCompleteEvent;
        /// <summary>
        /// The instance this view currently shows; it is set on activation and creation and cleared
        /// on deactivation.
        /// </summary>
        private IWorkflowDataContext _currentWorkflowDataContext;
        private readonly Lazy<IWorkflowSlaveEventProvider> _slaveEventProviderFactory;

        #endregion #Private

        #region Property

        /// <summary>
        /// Usine permettant de créer un fournisseur d'événements de workflow esclave.
        /// </summary>
        private IWorkflowSlaveEventProvider WorkflowSlaveEventProvider
        {
            get { return _slaveEventProviderFactory.Value; }
        }

        #endregion Property

        #region PrivateMethods

        /// <summary>
        /// True when the current user owns the context, or when it has the same InstanceId as the
        /// context being shown; false when there is no current context and the user is not the
        /// owner.
        /// </summary>
        private bool IsCurrentWorkflowDataContext(IWorkflowDataContext workflowDataContext)
        {

            IOwnershipWorkflowDataContext ownershipWFDataContext = workflowDataContext as IOwnershipWorkflowDataContext;
            var currentWorkflowDataContext = _currentWorkflowDataContext;

            // UserContextManager.Current must be available here, since it is read for every
            // context that supports ownership.
            var currentIsOwner = ownershipWFDataContext != null && ownershipWFDataContext.IsOwner(UserContextManager.Current.UserUid);

            if (currentIsOwner == false)
            {
                // workflowDataContext must not be null here when a current context is set, because
                // its InstanceId is read.
                return (currentWorkflowDataContext != null &&
                        currentWorkflowDataContext.InstanceId.Equals(workflowDataContext.InstanceId));
            }

            return true;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="userContextManagerFactory"></param>
        /// <param name="clientProxyFactory"></param>
        /// <param name="slaveEventProviderFactory">Usine permettant de créer un fournisseur d'événements de workflow esclave.</param>
        /// <param name="workflowDataContextProviderFactory">Usine permettant de créer un fournisseur du contexte de données d'un workflow.</param>
        protected WorkflowSlaveEntityProxyBase(Func<IUserContextManager> userContextManagerFactory,
                                               Func<IWorkflowClientProxy> clientProxyFactory,
                                               Func<IWorkflowSlaveEventProvider> slaveEventProviderFactory,
                                               Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        {
            // The event provider is created at once, since it is needed for the subscriptions
            // below.
            _slaveEventProviderFactory = new Lazy<IWorkflowSlaveEventProvider>(slaveEventProviderFactory);

            // The handlers are attached in the constructor and never detached, so the provider
            // keeps this proxy alive as long as it lives.
            WorkflowSlaveEventProvider.OnWorkflowSlaveCreated.Event += OnWorkflowSlaveCreatedEvent;
            WorkflowSlaveEventProvider.OnWorkflowSlaveCancelled.Event += OnWorkflowSlaveCanceledEvent;
            WorkflowSlaveEventProvider.OnWorkflowSlaveCompleted.Event += OnWorkflowSlaveCompletedEvent;
        }

        /// <summary>
        /// Met à jour le status du contexte de données.
        /// </summary>
        protected override void UpdateWorkflowDataContextStatus(IWorkflowDataContext workflowDataContext, WorkflowDataContextStatus contextStatus)
        {
            // A null context is ignored.
            if (workflowDataContext != null)
            {
                workflowDataContext.SetContextStatus(contextStatus);
            }
        }

        #endregion Constructor

        #region Override

        /// <summary>
        /// Appelée avant le clean/load de l'affichage.
        /// </summary>
        /// <param name="securityContextInstance">Permet d'injecter la sécurité dans les Tasks.</param>
        /// <param name="workflowDataContext">Optionel : contexte de données d'un workflows parent si un task est ouverte par un master.</param>
        /// <param name="activationProcess">Méthode à jouer pour activer le workflow proxy après le clean.</param>
        public sealed override void Activate(ISecurityContextInstance securityContextInstance, IWorkflowDataContext workflowDataContext, Action<IWorkflowDataContext> activationProcess = null)
        {
            // Set before base.Activate so that events raised during activation are compared with
            // this context.
            _currentWorkflowDataContext = workflowDataContext;
            base.Activate(securityContextInstance, workflowDataContext, activationProcess);
        }

        /// <summary>
        /// Appelée lors de la fermeture de la vue afin d'indiquer qu'il n'y a plus de récepteur de notification.
        /// </summary>
        /// <param name="workflowDataContext">Le contexte de données associé au proxy</param>
        /// <param name="callback">Callback à invoquer une fois la désactivation terminée.</param>
        public sealed override void Deactivate(IWorkflowDataContext workflowDataContext, Action<IWorkflowDataContext> callback = null)
        {
            // Cleared before base.Deactivate, so events raised during deactivation are no longer
            // treated as current.
            _currentWorkflowDataContext = null;

            base.Deactivate(workflowDataContext, callback);
        }

        /// <summary>
        /// Effectue la logique de création du workflow.
        /// </summary>
        /// <param name="created">Indique si le workflow a été créé du côté serveur.</param>
        /// <param name="workflowDataContext">Données du workflow créé.</param>
        protected sealed override void DoWorkflowCreation(bool created, IWorkflowDataContext workflowDataContext)
        {
            // Set before raising, so the current context matches the created instance.
            _currentWorkflowDataContext = workflowDataContext;
            // Calls the internal raise, so the flag stays true and skips the ownership check done
            // by RaiseOnCreated.
            RaiseOnCreatedInternal(new WorkflowDataContextEventArgs(ManageWorkflow.Value, workflowDataContext, true));
        }

        /// <summary>
        /// Effectue la logique de création du workflow.
        /// </summary>
        /// <param name="workflowDataContext">Données du workflow créé.</param>
        protected void DoWorkflowSlaveCreation(IWorkflowDataContext workflowDataContext)
        {
            // For the listed workflow types OnCreated is never raised here; for other types it is
            // raised only when the instance differs from the current one or either context is
            // null.
            if (AssociatedWorkflowType != WorkflowType.RequestForm &&
                AssociatedWorkflowType != WorkflowType.AnnotateTake &&
                AssociatedWorkflowType != WorkflowType.AnnotateRelease &&
                AssociatedWorkflowType != WorkflowType.MedicationPrint &&
                AssociatedWorkflowType != WorkflowType.NursingAdministration &&
                AssociatedWorkflowType != WorkflowType.NursingWasteEdit &&
                (_currentWorkflowDataContext == null || workflowDataContext == null || _currentWorkflowDataContext.InstanceId.Equals(workflowDataContext.InstanceId) == false))
            {
                RaiseOnCreated(new WorkflowDataContextEventArgs(ManageWorkflow.Value, workflowDataContext, true));
            }
            // The state is refreshed whether or not OnCreated was raised.
            RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// Déclenche l'événement OnCreated et passe workflowDataContextEventArgs à ses subscribers.
        /// </summary>
        /// <param name="workflowDataContextEventArgs">Data a passer aux subscribers.</param>
        private void RaiseOnCreatedInternal(WorkflowDataContextEventArgs workflowDataContextEventArgs)
        {
            base.RaiseOnCreated(workflowDataContextEventArgs);
        }

        /// <summary>
        /// Déclenche l'événement OnCreated et passe workflowDataContextEventArgs à ses subscribers.
        /// </summary>
        /// <param name="workflowDataContextEventArgs">Data a passer aux subscribers.</param>
        protected sealed override void RaiseOnCreated(WorkflowDataContextEventArgs workflowDataContextEventArgs)
        {
            // The incoming flag is replaced by the ownership-or-current check, so callers cannot
            // force it.
            workflowDataContextEventArgs = new WorkflowDataContextEventArgs(workflowDataContextEventArgs.State, workflowDataContextEventArgs.DataContext, IsCurrentWorkflowDataContext(workflowDataContextEventArgs.DataContext));
            RaiseOnCreatedInternal(workflowDataContextEventArgs);
        }

        /// <summary>
        /// Déclenche l'événement OnCancel et passe WorkflowDataContextEventArgs à ses subscribers.
        /// </summary>
        /// <param name="workflowDataContextEventArgs">Data a passer aux subscribers.</param>
        protected sealed override void RaiseOnCancel(WorkflowDataContextEventArgs workflowDataContextEventArgs)
        {
            // The current-context flag is recomputed here as in RaiseOnCreated.
            workflowDataContextEventArgs = new WorkflowDataContextEventArgs(workflowDataContextEventArgs.State, workflowDataContextEventArgs.DataContext, IsCurrentWorkflowDataContext(workflowDataContextEventArgs.DataContext));
            base.RaiseOnCancel(workflowDataContextEventArgs);
        }

        /// <summary>
        /// Déclenche l'événement OnComplete et passe WorkflowDataContextEventArgs à ses subscribers.
        /// </summary>
        /// <param name="completeWorkflowEventArgs">Data a passer aux subscribers.</param>
        protected sealed override void RaiseOnComplete(CompleteWorkflowEventArgs completeWorkflowEventArgs)
        {
            // Rebuilt with the current-context flag recomputed; the request data and the context
            // are kept.
            completeWorkflowEventArgs = new CompleteWorkflowEventArgs(completeWorkflowEventArgs.RequestDataContract, completeWorkflowEventArgs.WorkflowDataContext, IsCurrentWorkflowDataContext(completeWorkflowEventArgs.WorkflowDataContext));
            base.RaiseOnComplete(completeWorkflowEventArgs);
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

        #endregion Override

        #region Private

        /// <summary>
        /// Handler de l'événement OnWorkflowSlaveCompleted.
		/// </summary>
		/// <param name="sender">La source de l'événement.</param>
        /// <param name="e">Informations sur l'événement.</param>
		private void OnWorkflowSlaveCompletedEvent(object sender, WorkflowSlaveArgument e)
        {
            // Le complete n'est traité que si une requête de complétion a été ajoutée.
            if (_canCallCompleteEvent == false)
            {
                // Completion events are dropped until AddCompletedRequest or
                // AddCompletedWithContextRequest has run.
                return;
            }

            // Events are kept only for this proxy's workflow type and, when KeyIdentifier is set,
            // for the matching master instance; Guid.Empty accepts any master.
            if (e == null || ManageWorkflow.Key.Equals(e.WorkflowItem.WorkflowType) == false || (KeyIdentifier != Guid.Empty && e.WorkflowItem.MasterIdentifier.MasterInstanceId != KeyIdentifier))
            {
                return;
            }

            // Need to have DataContract to have Type after deserialisation if Serializable and Data is a simpe obj
            OnWorkflowComplete(new WorkflowInstanceDataContract<IDictionary<String, object>>
            {
                Data = e.WorkflowItem.Outputs,
                InstanceId = e.WorkflowItem.InstanceId
            }, e.WorkflowItem);
        }

        /// <summary>
        /// Handler de l'événement OnWorkflowSlaveCanceled.
        /// </summary>
        /// <param name="sender">La source de l'événement.</param>
        /// <param name="e">Informations sur l'événement.</param>
        private void OnWorkflowSlaveCanceledEvent(object sender, WorkflowSlaveArgument e)
        {
            // Same filter as for completion, but a cancel is handled even if no completion request
            // was added.
            if (e == null || ManageWorkflow.Key.Equals(e.WorkflowItem.WorkflowType) == false || (KeyIdentifier != Guid.Empty && e.WorkflowItem.MasterIdentifier.MasterInstanceId != KeyIdentifier))
            {
                return;
            }

            // Need to have DataContract to have Type after deserialisation if Serializable and Data is a simpe obj
            OnWorkflowCancel(new WorkflowInstanceDataContract<IDictionary<String, object>>
            {
                Data = e.WorkflowItem.Outputs,
                InstanceId = e.WorkflowItem.InstanceId

            },e.WorkflowItem);

            // The cancel handler runs before OnCancel is raised.
            RaiseOnCancel(new WorkflowDataContextEventArgs(ManageWorkflow.Value, e.WorkflowItem, true));
        }

        /// <summary>
        /// Handler de l'événement OnWorkflowSlaveCreated.
        /// </summary>
        /// <param name="sender">La source de l'événement.</param>
        /// <param name="e">Informations sur l'événement.</param>
        private void OnWorkflowSlaveCreatedEvent(object sender, WorkflowSlaveArgument e)
        {
            // Same filter on type and master instance before creation is handled.
            if (e == null || ManageWorkflow.Key.Equals(e.WorkflowItem.WorkflowType) == false || (KeyIdentifier != Guid.Empty && e.WorkflowItem.MasterIdentifier.MasterInstanceId != KeyIdentifier))
            {
                return;
            }

            DoWorkflowSlaveCreation(e.WorkflowItem);
        }

        #region AddCompletedWorkflowRequest
        protected override void AddCompletedRequest()
        {
            // Only sets the flag; this override adds no request to the collection.
            _canCallCompleteEvent = true;
        }

        #region AddCompletedWorkflowRequest

        protected override void AddCompletedWithContextRequest()
        {
            // Sets the same flag as AddCompletedRequest, so either kind enables completion
            // handling.
            _canCallCompleteEvent = true;
        }

        #endregion AddCompletedWorkflowRequest

        #endregion AddCompletedWorkflowRequest

        #endregion Private
    }
}
