using System;
using System.Collections.Generic;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Argument;

namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// IWorkflowClientProxy
    /// </summary>
    public interface IWorkflowClientProxy : IWorkflowSendClientProxy
    {
        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        bool IsConnected { get; }

        /// <summary>
        /// Connects the specified callback.
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <param name="useCurrentPrincipal">The use current principal.</param>
        void Connect(Action<WorkflowClientConnectArgument> callback = null, bool useCurrentPrincipal = false);

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Subscribes the specified commands.
        /// </summary>
        /// <param name="commands">The commands.</param>
        /// <param name="context">The context.</param>
        /// <param name="methodToCall">The method to call.</param>
        /// <param name="subscriptionCallback">The subscription callback.</param>
        void Subscribe(string[] commands, IWorkflowDataContext context, Action<string, string> methodToCall, Action<IWorkflowDataContext> subscriptionCallback = null);       

        /// <summary>
        /// Subscribes the specified command.
        /// </summary>
        /// <typeparam name="TType">The type of the type.</typeparam>
        /// <param name="command">The command.</param>
        /// <param name="methodToCall">The method to call.</param>
        void Subscribe<TType>(ReceiveWorkflowCommand command, Action<TType> methodToCall) 
            where TType : class, new();

        /// <summary>
        /// Subscribes the specified command.
        /// </summary>
        /// <typeparam name="TType">The type of the type.</typeparam>
        /// <param name="command">The command.</param>
        /// <param name="methodToCall">The method to call.</param>
        void Subscribe<TType>(String command, Action<TType> methodToCall)
            where TType : class, new();

        /// <summary>
        /// Subscribes the specified command.
        /// </summary>
        /// <typeparam name="TType">The type of the type.</typeparam>
        /// <param name="command">The command.</param>
        /// <param name="context">The context.</param>
        /// <param name="methodToCall">The method to call.</param>
        void Subscribe<TType>(ReceiveWorkflowCommand command, IWorkflowDataContext context, Action<TType, IWorkflowDataContext> methodToCall) 
            where TType : class, new();

        /// <summary>
        /// Subscribes the specified command.
        /// </summary>
        /// <typeparam name="TType">The type of the type.</typeparam>
        /// <param name="command">The command.</param>
        /// <param name="context">The context.</param>
        /// <param name="methodToCall">The method to call.</param>
        void Subscribe<TType>(ReceiveWorkflowCommand command, IWorkflowDataContext context, Action<TType, IWorkflowDataContext, bool> methodToCall)
            where TType : class, new();

        /// <summary>
        /// Unsubscribes the specified command.
        /// </summary>
        /// <param name="command">The command.</param>
        void Unsubscribe(String command);

        /// <summary>
        /// Unsubscribes the specified command.
        /// </summary>
        /// <param name="command">The command.</param>
        void Unsubscribe(ReceiveWorkflowCommand command);

        /// <summary>
        /// Unsubscribes the specified commands.
        /// </summary>
        /// <param name="commands">The commands.</param>
        /// <param name="context">The context.</param>
        /// <param name="unsubscribeCallback">The unsubscribe callback.</param>
        void Unsubscribe(string[] commands, IWorkflowDataContext context, Action<IWorkflowDataContext> unsubscribeCallback = null);

        /// <summary>
        /// Unsubscribes the specified command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="context">The context.</param>
        void Unsubscribe(ReceiveWorkflowCommand command, IWorkflowDataContext context);

        /// <summary>
        /// Creates the specified workflow to create.
        /// </summary>
        /// <param name="workflowToCreate">The workflow to create.</param>
        /// <param name="creationMethodToCall">The creation method to call.</param>
        /// <param name="masterWorkflowIdentifier">The master workflow identifier.</param>
        /// <param name="parameters">The parameters.</param>      
        void Create(IWorkflowDataContext workflowToCreate, Action<bool, IWorkflowDataContext> creationMethodToCall, WorkflowMasterIdentifier masterWorkflowIdentifier, IEnumerable<WorkflowParameter> parameters);     

        /// <summary>
        /// Creates the workflow with stash.
        /// </summary>
        /// <param name="workflowToCreate">The workflow to create.</param>
        /// <param name="creationMethodToCall">The creation method to call.</param>
        /// <param name="creationFailedMethodToCall">The creation failed method to call.</param>
        /// <param name="masterWorkflowIdentifier">The master workflow identifier.</param>
        /// <param name="parameters">The parameters.</param>
        void CreateWithStash(IWorkflowDataContext workflowToCreate, 
            Action<bool, IWorkflowDataContext> creationMethodToCall,
            Action<IWorkflowDataContext> creationFailedMethodToCall, 
            WorkflowMasterIdentifier masterWorkflowIdentifier, 
            IEnumerable<WorkflowParameter> parameters);

        /// <summary>
        /// Cancels the specified workflow.
        /// </summary>
        /// <param name="workflowInstanceDataContract">The workflow to cancel.</param>
        void Cancel(WorkflowInstanceDataContract workflowInstanceDataContract);

        /// <summary>
        /// Sets the active workflow.
        /// </summary>
        /// <param name="activeWorkflowParams">The active workflow parameters.</param>
        /// <param name="activationCallback">The activation callback.</param>
        /// <param name="exceptionCallback">The exception callback.</param>
        void SetActiveWorkflow(IActiveWorkflowParams activeWorkflowParams, Action<IActiveWorkflowParams> activationCallback = null, Action<Exception> exceptionCallback = null);      

        /// <summary>
        /// Creates a batch of workflows.
        /// </summary>
        /// <param name="workflowType">The workflow type.</param>
        /// <param name="masterWorkflowIdentifier">The master workflow identifier.</param>
        /// <param name="setFirstActiveWorkflow">if set to <c>true</c> [set first active workflow].</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="creationMethodToCall">The creation method to call.</param>
        void CreateBatch(WorkflowType workflowType,
            WorkflowMasterIdentifier masterWorkflowIdentifier,
            bool setFirstActiveWorkflow,            
            IEnumerable<KeyValuePair<Guid, IEnumerable<WorkflowParameter>>> parameters,
            Action<bool> creationMethodToCall = null);

        /// <summary>
        /// Creates a batch of workflows.
        /// </summary>
        /// <param name="workflowType">The workflow type.</param>
        /// <param name="masterWorkflowIdentifier">The master workflow identifier.</param>
        /// <param name="setFirstActiveWorkflow">if set to <c>true</c> [set first active workflow].</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="creationMethodToCall">The creation method to call.</param>
        void CreateBatch(WorkflowType workflowType,
            WorkflowMasterIdentifier masterWorkflowIdentifier,
            bool setFirstActiveWorkflow,
            IEnumerable<WorkflowParameter> parameters,
            Action<bool> creationMethodToCall = null);

        /// <summary>
        /// Publish a request to the specified channel
        /// The datacontext must implement WorkflowRequestDataContract class
        /// </summary>
        /// <typeparam name="TType"></typeparam>
        /// <param name="channel"></param>
        /// <param name="request"></param>
        void Publish<TType>(string channel, TType request);
    }
}
