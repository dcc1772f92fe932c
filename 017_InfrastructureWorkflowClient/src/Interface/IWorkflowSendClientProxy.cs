using System;
using Infrastructure.Workflow.Client.Command;

namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// IWorkflowSendClientProxy
    /// </summary>
    public interface IWorkflowSendClientProxy
    {             
        /// <summary>
        /// Send a workflow command to the server
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="context">The context.</param>
        /// <returns>Return if the send was successfull </returns>
        bool Send(SendWorkflowCommand command, IWorkflowDataContext context);

        /// <summary>
        /// Send a workflow command to the server
        /// </summary>
        /// <typeparam name="TType">The type of the type.</typeparam>
        /// <param name="command">The command.</param>
        /// <param name="context">The context.</param>
        /// <param name="dataToSend">The data to send.</param>
        /// <returns>Return if the send was successfull </returns>
        bool Send<TType>(SendWorkflowCommand command, IWorkflowDataContext context, TType dataToSend)
            where TType : DataContract.Workflow.WorkflowInstanceDataContract;

        /// <summary>
        /// Sends the specified command.
        /// </summary>
        /// <typeparam name="TType">The type of the type.</typeparam>
        /// <typeparam name="TResponseType">The type of the response type.</typeparam>
        /// <param name="command">The command.</param>
        /// <param name="context">The context.</param>
        /// <param name="dataToSend">The data to send.</param>
        /// <param name="responseMethod">The response method.</param>
        /// <param name="exceptionCallback">The exception callback.</param>
        /// <returns>
        /// Return if the send was successfull
        /// </returns>
        bool Send<TType, TResponseType>(SendWorkflowCommand command, IWorkflowDataContext context, TType dataToSend, Action<TResponseType> responseMethod = null, Action<Exception> exceptionCallback = null)
            where TType : DataContract.Workflow.WorkflowInstanceDataContract where TResponseType : class;


        /// <summary>
        /// Send the command asynchronously
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="context">The context.</param>
        /// <param name="communicationStatus">The communicaiton status.</param>
        void Send(SendWorkflowCommand command, IWorkflowDataContext context, Action<Boolean> communicationStatus);

        /// <summary>
        /// Send the command asynchronously
        /// </summary>
        /// <typeparam name="TType">The type of the type.</typeparam>
        /// <param name="command">The command.</param>
        /// <param name="context">The context.</param>
        /// <param name="dataToSend">The data to send.</param>
        /// <param name="communicationStatus">The communicaiton status.</param>
        void Send<TType>(SendWorkflowCommand command, IWorkflowDataContext context, TType dataToSend, Action<Boolean> communicationStatus)
            where TType : DataContract.Workflow.WorkflowInstanceDataContract;

        /// <summary>
        /// Send the command asynchronously
        /// </summary>
        /// <typeparam name="TType">The type of the type.</typeparam>
        /// <typeparam name="TResponseType">The type of the response type.</typeparam>
        /// <param name="command">The command.</param>
        /// <param name="context">The context.</param>
        /// <param name="dataToSend">The data to send.</param>
        /// <param name="communicationStatus">The communicaiton status.</param>        
        void Send<TType, TResponseType>(SendWorkflowCommand command, IWorkflowDataContext context, TType dataToSend, Action<Boolean> communicationStatus, Action<TResponseType> responseMethod = null)
            where TType : DataContract.Workflow.WorkflowInstanceDataContract where TResponseType : class;
    }
}
