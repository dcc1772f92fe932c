using Infrastructure.Common.Log;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Interface;
using System;

namespace Infrastructure.Workflow.Client
{
    /// <summary>
    /// Base for a notification handler bound to one receive command; the command gives the channel
    /// key.
    /// </summary>
    public abstract class WorkflowRequest
    {
        #region Internal

        /// <summary>
        /// Traite la notification reçue.
        /// </summary>
        /// <param name="jsonString"></param>
        /// <param name="workflowDataContext"></param>
        internal abstract void ManageRequest(string jsonString, IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Commande.
        /// <remarks>Protected pour CompletedWithContextWorkflowRequest</remarks>
        /// </summary>
        protected ReceiveWorkflowCommand Command { get; private set; }


        /// <summary>
        /// Commande de workflow.
        /// </summary>
        internal ReceiveWorkflowCommand WorkflowCommand
        {
            get { return Command; }
        }

        #endregion Internal

        #region Constructor

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="command"></param>
        protected WorkflowRequest(ReceiveWorkflowCommand command)
        {
            Command = command;
        }

        #endregion Constructor
    }

    public class WorkflowRequest<TType> : WorkflowRequest
    {
        #region Properties

        /// <summary>
        /// Action à faire quand la souscription est réceptionnée.
        /// </summary>
        public Action<TType, IWorkflowDataContext, WorkflowNotification> Callback { get; private set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="callback"></param>
        public WorkflowRequest(ReceiveWorkflowCommand command, Action<TType, IWorkflowDataContext, WorkflowNotification> callback)
            : base(command)
        {
            Callback = callback;
        }

        #endregion Constructor

        #region Internal

        /// <summary>
        /// Traite la notification reçue.
        /// </summary>
        /// <param name="jsonString"></param>
        /// <param name="workflowDataContext"></param>
        internal override void ManageRequest(string jsonString, IWorkflowDataContext workflowDataContext)
        {
            // With no callback, the JSON is never deserialized.
            if (Callback == null)
            {
                return;
            }

            // Checked again here because ManageRequest can also be reached without going through
            // the collection.
            if (workflowDataContext != null && workflowDataContext.IgnoreNotifications)
            {
                return;
            }

            // Deserializes into TType; a payload that does not fit makes the serializer helper
            // throw to the caller.
            var deserializedType = DataContractJsonSerializerHelper.Deserialize<TType>(jsonString);
            // La notification de workflow n'étant pas remplie côté client, null est passé.
            Callback(deserializedType, workflowDataContext, null);
        }
        #endregion Internal
    }


}
