using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Serialization;

using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Diagnostic;

namespace Infrastructure.Interface
{
    /// <summary>
    /// Workflow runtime contract, served over the binding that the Binding attribute names. Every
    /// operation except DispatchNotification declares ValidationJalsavanError as its typed fault,
    /// so clients can catch that fault type separately from other communication errors.
    /// </summary>
    [ServiceContract()]
    [Binding(BindingAttribute.BindingType.CyvivexServiceBindingExtremeFields)]
    public interface IWorkflowService : IRequestResponseService
    {
        #region Notification
        /// <summary>
        /// Fait devenir un utilisateur propriétaire d'un workflow existant
        /// </summary>
        /// <param name="instanceOwnerDataContract">l'identifiant du workflow</param>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> SetOwner(Request<WorkflowInstanceDataContract> instanceOwnerDataContract);

        /// <summary>
        /// Fait quitter un workflow existant à l'utilisateur propriétaire
        /// </summary>
        /// <param name="workflowInstanceDataContract">L'identifiant du workflow</param>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ReleaseOwner(Request<WorkflowInstanceDataContract> workflowInstanceDataContract);

        /// <summary>
        /// Fait devenir un utilisateur observateur d'un workflow existant
        /// </summary>
        /// <param name="instanceObserverDataContract">l'identifiant du workflow</param>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> SetObserver(Request<WorkflowInstanceDataContract> instanceObserverDataContract);

        /// <summary>
        /// Fait quitter un workflow existant à l'utilisateur en cours et à l'observateur actif
        /// </summary>
        /// <param name="instanceDataContract">L'identifiant du workflow</param>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ReleaseObserverAndOwner(Request<WorkflowInstanceDataContract> instanceDataContract);

        /// <summary>
        /// Fait quitter un workflow existant à l'observateur actif
        /// </summary>
        /// <param name="instanceObserverDataContract">L'identifiant du workflow</param>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ReleaseObserver(Request<WorkflowInstanceDataContract> instanceObserverDataContract);
        /// <summary>
        /// Ejecte un utilisateur de toutes les tâches du workflow (propriétaire)
        /// et de toutes ses tâches observateur
        /// </summary>
        /// <param name="instanceDataContract">identifiant du workflow et l'utilisateur à ejecter</param>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> KickUser(Request<WorkflowInstanceDataContract> instanceDataContract);

        /// <summary>
        /// Retourne les notifications liées au workflow
        /// </summary>
        /// <param name="instanceDataContract">workflow dataContract avec l'IsInProgress param</param>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<JsonDataContract> GetNotifications(Request<WorkflowInstanceDataContract<WorkflowGetNotifications>> instanceDataContract);

        /// <summary>
        /// Liste des workflows en cours pour un utilisateur donné
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<JsonDataContract> GetList(Request<bool> includeNotVisibleWorkflow);

        /// <summary>
        /// Vérifier si un des workflow appartenant à un des uniqueIds est en cours
        /// </summary>
        /// <param name="uniqueIdsRequest">liste des uniqueIds à vérifier</param>
        /// <returns>informe si un des workflow appartenant à un des uniqueIds est en cours </returns>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<JsonDataContract> IsAnyWorkflowRunningForKeys(Request<List<Guid>> uniqueIdsRequest);

        /// <summary>
        /// Retourne la liste des demandes (request) actives associées à un utilisation donnée
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<List<string>> GetActiveRequests(Request<WorkflowInstanceDataContract> instanceDataContract);

        #endregion Notification

        /// <summary>
        /// Termine le Workflow
        /// Si le SubId est présent, termine seulement le sous workflow
        /// Si le subId est vide, le workflow est terminé dans sa totalité 
        /// </summary>
        /// <param name="instanceDataContract">les informations du workflow à terminer</param>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<JsonDataContract> Cancel(Request<WorkflowInstanceDataContract> instanceDataContract);

        /// <summary>
        /// Execute le node de notification du workflow indiqué par les paramètres
        /// </summary>
        /// <param name="instanceJsonDataContract">les informations sur le workflow</param>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ManageNotification(Request<WorkflowJsonDataContract> instanceJsonDataContract);

        /// <summary>
        /// Batch counterpart of ManageNotification. It takes the same WorkflowJsonDataContract
        /// payload and returns no data.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ManageBatchNotifications(Request<WorkflowJsonDataContract> instanceJsonDataContract);
        /// <summary>
        /// Démarre un nouveau workflow
        /// </summary>
        /// <param name="instanceJsonDataContract">les informations du workflow à démarer</param>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<JsonDataContract> Create(Request<WorkflowJsonDataContract> instanceJsonDataContract);

        /// <summary>
        /// Batch counterpart of Create. Unlike Create, it returns an EmptyDataContract, so no
        /// workflow JSON comes back to the caller.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> CreateBatch(Request<WorkflowJsonDataContract> instanceJsonDataContract);

        /// <summary>
        /// Termine le Workflow en activant la deuxième moitié du ExitGateway
        /// le workflow est terminé uniquement s'il arrive sur un ExitEvent ThrowNull
        /// Si le subId est présent, termine seulement le sous workflow
        /// Si le subId est vide, le workflow est terminé dans sa totalité 
        /// </summary>
        /// <param name="instanceDataContract">les informations du workflow à terminer</param>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> Exit(Request<WorkflowInstanceDataContract> instanceDataContract);

        /// <summary>
        /// Insère ou Met à jour le contexte d'un workflow en cours
        /// </summary>
        /// <param name="instanceJsonDataContract">les informations du workflow, les points d'entrés et les données à insérer dans le contexte </param>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> SetData(Request<WorkflowJsonDataContract> instanceJsonDataContract);

        /// <summary>
        /// Détruit l'instance du Workflow
        /// Si le subId est présent, termine seulement le sous workflow
        /// Si le subId est vide, le workflow est terminé dans sa totalité 
        /// </summary>
        /// <param name="instanceDataContract">les informations du workflow à tuer</param>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> Kill(Request<WorkflowInstanceDataContract> instanceDataContract);

        /// <summary>
        /// Retourne le Stash actif et les 4 derniers Stash archivés d'un workflow à partir d'un subId.
        /// </summary>
        /// <param name="instanceDataContract">liste des subId dont on désire récupérer les stash</param>
        /// <returns>Retourne une liste des éléments de stash</returns>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<JsonDataContract> RetrieveStashes(Request<WorkflowInstanceDataContract<Dictionary<Guid, String>>> instanceDataContract);

        /// <summary>
        /// Retourne le Workflow actif pour l'utilisateur
        /// </summary>
        /// <param name="userUniqueIdRequest">Informations sur l'utilisateur</param>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<WorkflowItem> GetActiveWorkflowForUser(Request<Guid> userUniqueIdRequest);

        /// <summary>
        /// Retourne l'Objet JSON de tous les Stash actifs d'un workflow à partir du parentId
        /// </summary>
        /// <param name="instanceDataContract">l'ensemble des informations d'un workflow</param>
        /// <returns>Retourne un objet JSON contenant la liste des éléments de tous les stash actifs</returns>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<JsonDataContract> RetrieveAllStash(Request<WorkflowInstanceDataContract<StashVersion>> instanceDataContract);

        /// <summary>
        /// Retourne l'Objet JSON de tous les Context d'un workflow à partir du parentId
        /// </summary>
        /// <param name="instanceDataContract">l'ensemble des informations d'un workflow</param>
        /// <returns>Retourne un objet JSON contenant la liste des éléments de tous les contextes</returns>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<JsonDataContract> RetrieveAllContext(Request<WorkflowInstanceDataContract> instanceDataContract);

        /// <summary>
        /// Crée un nouveau stash actif pour le workflow en cours. Si un stash venait à exister 
        /// déjà, il sera archivé.
        /// </summary>
        /// <returns>Retourne le numéro de Stash et le NextPointId pour le retour au WorkflowRuntime</returns>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<WorkflowInstanceDataContract<StashVersion>> Stash(Request<WorkflowJsonDataContract> instanceJsonDataContract);

        /// <summary>
        /// Force la création d'un stash et l'archivage a partir du parentId, l'action est appliquée au workflow parent et a tout ses sous-workflow
        /// on utilise le path du workflow parent pour déterminer les PointId duquel il faudra executer le NextPointId
        /// </summary>
        /// <returns>Retourne le numéro de Stash et le NextPointId pour le retour au WorkflowRuntime</returns>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<WorkflowInstanceDataContract<StashVersion>> StashAll(Request<WorkflowJsonDataContract> instanceJsonDataContract);

        /// <summary>
        /// Retourne l'Objet JSON du Stash actif et les 4 derniers Stash archivés d'un workflow à partir du parentId
        /// </summary>
        /// <param name="instanceDataContract">l'ensemble des informations d'un workflow</param>
        /// <returns>Retourne un objet JSON contenant la liste des éléments de stash</returns>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<JsonDataContract> RetrieveStash(Request<WorkflowInstanceDataContract<String>> instanceDataContract);

        /// <summary>
        /// Takes and returns dedicated diagnostic contracts rather than the workflow instance
        /// contracts used by the other operations.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<TraceResponseDataContract> Trace(Request<TraceRequestDataContract> request);
        
        /// <summary>
        /// Returns JSON like the list and notification queries, rather than an EmptyDataContract.
        /// </summary>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<JsonDataContract> SetActiveWorkflow(Request<SetActiveWorkflowDataContract> request);

        /// <summary>
        /// Fait quitter un workflow existant à l'observateur
        /// </summary>
        /// <param name="instanceDataContract">L'identifiant du workflow</param>
        [OperationContract, FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ReleaseObserverUser(Request<WorkflowInstanceDataContract> instanceDataContract);

        /// <summary>
        /// One-way operation: the caller gets no reply and no fault. A failure while dispatching is
        /// never reported back to the sender. A one-way operation must return void, so the
        /// signature cannot be changed to return a Response without dropping IsOneWay.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DispatchNotification(Request<WorkflowDispatchNotificationDataContract> request);
    }
}
