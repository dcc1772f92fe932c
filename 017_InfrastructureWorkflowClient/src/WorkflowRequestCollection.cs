#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Log;
using Infrastructure.DataContract;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Command;

#endregion Using Directives

namespace Infrastructure.Workflow.Client
{
    /// <summary>
    /// Collection de requetes pour un proxy de workflow.
    /// </summary>
    public class WorkflowRequestCollection
    {
        #region Private

        /// <summary>
        /// A single static log writer is shared by every collection instance.
        /// </summary>
        private static readonly DataConsistencyLogWriter _log = new DataConsistencyLogWriter("WorkflowRequest");

        /// <summary>
        /// Objet de synchronisation sur la collection de souscriptions au admission context change.
        /// </summary>
        private readonly object _contextSubscriptionLock;

        /// <summary>
        /// Collection de requete
        /// </summary>
        private readonly List<WorkflowRequest> _workflowRequestCollection;

        /// <summary>
        /// Dictionnaire de souscription.
        /// </summary>
        private readonly Dictionary<string, WorkflowRequest> _subscription;

        /// <summary>
        /// Dictionnaire de souscription aux changement de context.
        /// </summary>
        private readonly Dictionary<string, WorkflowRequest> _subscriptionContext;

        /// <summary>
        /// Factory du proxy client.
        /// </summary>
        private readonly Lazy<IWorkflowClientProxy> _clientProxyFactory;

        #endregion Private

        #region Property

        /// <summary>
        /// Proxy client.
        /// </summary>
        protected IWorkflowClientProxy ClientProxy
        {
            get { return _clientProxyFactory.Value; }
        }

        #endregion Property

        #region Public Methods

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="clientProxyFactory"></param>
        public WorkflowRequestCollection(Lazy<IWorkflowClientProxy> clientProxyFactory)
        {
            _contextSubscriptionLock = new object();
            _workflowRequestCollection = new List<WorkflowRequest>();
            _clientProxyFactory = clientProxyFactory;
            _subscription = new Dictionary<string, WorkflowRequest>();
            _subscriptionContext = new Dictionary<string, WorkflowRequest>();
        }

        /// <summary>
        /// Ajout d'une request à la collection.
        /// </summary>
        /// <param name="workflowRequest"></param>
        public void AddRequest(WorkflowRequest workflowRequest)
        {
            _workflowRequestCollection.Add(workflowRequest);
        }

        /// <summary>
        /// Ajout ou mise à jour d'un élément dans le dictionnaire.
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="workflowDataContext"></param>
        /// <param name="item"></param>
        private void AddOrUpdate(Dictionary<string, WorkflowRequest> collection, IWorkflowDataContext workflowDataContext, WorkflowRequest item)
        {
            // The channel key comes from the command and the data context, so the same request
            // gives a different key for each workflow instance.
            var key = item.WorkflowCommand.ToString(workflowDataContext);

            // When two requests give the same key, the later one replaces the earlier one.
            if (!collection.ContainsKey(key))
            {
                collection.Add(key, item);
            }
            else
            {
                collection[key] = item;
            }
        }

        /// <summary>
        /// Outil de debug pour le fichier log des souscriptions.
        /// </summary>
        /// <param name="subscriptions"></param>
        /// <param name="workflowDataContext"></param>
        private void DumpSubscriptionToFile(string[] subscriptions, IWorkflowDataContext workflowDataContext)
        {
            // The two empty writes separate each dump from the previous one in the log.
            _log.Write("");
            _log.Write("");
            _log.Write(string.Format("WFDataCtx InstanceId :{0,100}, WFDataCtx Type :{1,50}", workflowDataContext?.InstanceId, workflowDataContext?.GetType().Name));
            foreach (var channel in subscriptions)
            {
                _log.Write(string.Format("Channel sub          :{0,100}", channel));
            }
        }

        /// <summary>
        /// Permet d'activer la collection de requete.
        /// </summary>
        /// <param name="securityContextInstance">Permet d'injecter la sécurité dans les Tasks.</param>
        /// <param name="workflowDataContext"></param>
        /// <param name="subscriptionCallback">CallBack à invoquer une fois la souscription faite.</param>
        public void Activate(ISecurityContextInstance securityContextInstance, IWorkflowDataContext workflowDataContext, Action<IWorkflowDataContext> subscriptionCallback = null)
        {
            // Set from the subscribe callback and read after the lock is released, so the caller's
            // callback runs outside the lock.
            var callbackMustBeCall = false;

            lock (_contextSubscriptionLock)
            {
                // Subscriptions left over from an activation with no matching Deactivate are
                // unsubscribed first, so channels are not doubled.
                if (_subscription.Count > 0)
                {
                    if (workflowDataContext != null)
                    {
                        MessageLogger.Send($"Deactivate was not called for proxy in workflow {workflowDataContext.WorkflowType}");
                    }

                    MessageLogger.Send($"Clearing obsolete subscription count - {_subscription.Count}");

                    // Ne passe jamais ici si accès normal aux vues, mais les accès par massifs peuvent faire que la dernière vue n'a pas été correctement fermée et que ce passe il reste qq cruft résiduel.
                    ClearSubscriptions();
                }

                // The security context is captured so the notification handler, which runs on
                // another thread, can assign it.
                var securityContext = securityContextInstance;

                // The dictionary is filled before Subscribe, because ManageRequest only dispatches
                // channels found in it.
                _workflowRequestCollection.ForEach(item => AddOrUpdate(_subscription, workflowDataContext, item));

                DumpSubscriptionToFile(_subscription.Keys.ToArray(), workflowDataContext);

                ClientProxy.Subscribe(_subscription.Keys.ToArray(), workflowDataContext, (channel, jsonString) =>
                    {
                        try
                        {
                            // The security instance is assigned for each notification and reset to
                            // null in finally, so a reused worker thread never keeps the previous
                            // one.
                            SecurityContext.AssignSecurityInstance(securityContext);
                            ManageRequest(channel, jsonString, workflowDataContext);
                         }
                        finally
                        {
                            // Un "dispose" aurait permis d'éviter de faire l'assignment à nulle, problème de dispose et pourtant pas ambiguité. Côté gros client les worker threads de WCF n'ont pas l'occasion de disposer le SecurityContext
                            SecurityContext.AssignSecurityInstance(null);
                        }
                    },
                    wdc => callbackMustBeCall = true);
            }

            // The callback fires only if the subscribe completion has already run synchronously by
            // this point.
            if (callbackMustBeCall && subscriptionCallback != null)
            {
                subscriptionCallback(workflowDataContext);
            }
        }

        /// <summary>
        /// Vide la collection de souscription.
        /// </summary>
        private void ClearSubscriptions()
        {
            if (_subscription.Count == 0)
            {
                return;
            }

            var unsubscribe = new List<string>();

            _subscription.ToList().ForEach(sub =>
            {
                unsubscribe.Add(sub.Key);
            });

            // Only the channel keys are passed; there is no context and no callback.
            ClientProxy.Unsubscribe(unsubscribe.ToArray(), null, null);
            _subscription.Clear();
        }

        /// <summary>
        /// Permet d'activer la souscription au workflow courant.
        /// </summary>
        public void ActivateContext(ISecurityContextInstance securityContextInstance, IWorkflowDataContext workflowDataContext)
        {
            lock (_contextSubscriptionLock)
            {
                var securityContext = securityContextInstance;

                // Only CompletedWithContextWorkflowRequest entries are subscribed here, in a
                // dictionary separate from the main subscriptions.
                _workflowRequestCollection.ForEach(item =>
                {
                    // Lorsque la FormDemand est terminée il faut de nouveau écouter le workflow.
                    if (item is CompletedWithContextWorkflowRequest)
                    {
                        AddOrUpdate(_subscriptionContext, workflowDataContext, item);
                    }
                });

                // ManageRequest looks channels up in _subscription only, so context notifications
                // are dispatched only while the main subscription holds the same key.
                ClientProxy.Subscribe(_subscriptionContext.Keys.ToArray(), workflowDataContext, (channel, jsonString) =>
                    {
                        try
                        {
                            SecurityContext.AssignSecurityInstance(securityContext);
                            ManageRequest(channel, jsonString, workflowDataContext);
                        }
                        finally
                        {
                            // Un "dispose" aurait permis d'éviter de faire l'assignment à nulle, problème de dispose et pourtant pas ambiguité. Côté gros client les worker threads de WCF n'ont pas l'occasion de disposer le SecurityContext
                            SecurityContext.AssignSecurityInstance(null);
                        }
                    },
                    null);
            }
        }

        /// <summary>
        /// Permet de désactiver la collection de requete.
        /// </summary>
        public void Deactivate(IWorkflowDataContext workflowDataContext,Action<IWorkflowDataContext> unsubscribeCallback = null)
        {
            var callbackMustBeCall = false;

            lock (_contextSubscriptionLock)
            {
                // With nothing subscribed there is nothing to unsubscribe, so the callback is due
                // at once.
                if (!_subscription.Any())
                {
                    callbackMustBeCall = true;
                }
                else
                {
                    var unsubscribe = new List<string>();
                    _workflowRequestCollection.ForEach(item =>
                    {
                        // The keys are rebuilt from the requests and the given context instead of
                        // being read from the dictionary, so they match only if the same context
                        // was used at activation.
                        unsubscribe.Add(item.WorkflowCommand.ToString(workflowDataContext));
                    });

                    ClientProxy.Unsubscribe(unsubscribe.ToArray(), workflowDataContext, wdc => callbackMustBeCall = true);
                }

                // The dictionary is cleared whatever the outcome, so later notifications are
                // dropped by ManageRequest.
                _subscription.Clear();
            }

            if (callbackMustBeCall && unsubscribeCallback != null)
            {
                unsubscribeCallback(workflowDataContext);
            }
        }

        /// <summary>
        /// Permet de désactiver le workflow courant de la collection de souscription.
        /// </summary>
        public void DeactivateContext(IWorkflowDataContext workflowDataContext)
        {
            lock (_contextSubscriptionLock)
            {
                // Does nothing if ActivateContext was never called or the context was already
                // deactivated.
                if (!_subscriptionContext.Any())
                {
                    return;
                }

                var unsubscribe = new List<string>();
                _workflowRequestCollection.ForEach(item =>
                {
                    // Lorsque la FormDemand est terminée il faut de nouveau écouter le workflow.
                    if (!(item is CompletedWithContextWorkflowRequest))
                    {
                        return;
                    }

                    var key = item.WorkflowCommand.ToString(workflowDataContext);
                    unsubscribe.Add(key);
                });

                ClientProxy.Unsubscribe(unsubscribe.ToArray(), workflowDataContext, null);
                _subscriptionContext.Clear();
            }
        }

        /// <summary>
        /// Permet de choisir la requête à exécuter.
        /// </summary>
        /// <param name="channel">Channel à écouter.</param>
        /// <param name="jsonString">Données json.</param>
        /// <param name="workflowDataContext">Contexte de donnée du workflow courant.</param>
        public void ManageRequest(string channel, string jsonString, IWorkflowDataContext workflowDataContext)
        {
            // Extrait de ClearSubscription() Il arrive que des messages de cleanup nous parviennent derrière, donc on les ignore quand on est en cours de refermeture....
            if (workflowDataContext != null && workflowDataContext.IgnoreNotifications)
            {
                return;
            }

            WorkflowRequest workflowRequest;
            lock (_contextSubscriptionLock)
            {
                // ManageRequest reads _subscription under the lock.
                if (!_subscription.Any())
                {
                    return;
                }

                // Channels not in the main subscription dictionary are ignored.
                if (!_subscription.TryGetValue(channel, out workflowRequest))
                {
                    return;
                }
            }

            workflowRequest.ManageRequest(jsonString, workflowDataContext);
        }

        /// <summary>
        /// Permet de trouver une requête.
        /// </summary>
        /// <param name="requestName">Nom recherché.</param>
        /// <param name="workflowRequest">Si trouvé, la requête, Null sinon.</param>
        /// <returns>Vrai s'il y a un match, faux si aucun n'est trouvé.</returns>
        public bool TryGetValue(string requestName, out WorkflowRequest workflowRequest)
        {
            // Returns the first request whose RequestName matches; later duplicates are never
            // returned.
            workflowRequest = _workflowRequestCollection.FirstOrDefault(item => item.WorkflowCommand.RequestName == requestName);
            return workflowRequest != null;
        }

        #endregion
    }
}
