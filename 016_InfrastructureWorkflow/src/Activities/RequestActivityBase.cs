using System.Activities;
using Infrastructure.Common;
using Infrastructure.Workflow.Helper;
using Infrastructure.Workflow.Interfaces;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Activities
{
    /// <summary>
    /// A custom code activity that request user's input and provide a default value, a validation can be applied
    /// </summary>
    public abstract class RequestActivityBase<TResult> : NativeActivity where TResult : class
    {
        #region Parameters

        /// <summary>
        /// see base for summary
        /// </summary>      
        [RequiredArgument]
        public InArgument<string> RequestName { get; set; }

        /// <summary>
        /// The data received
        /// </summary>
        public OutArgument<TResult> Result { get; set; }
        #endregion // Parameters

        #region Overrides
        /// <summary>
        /// Overrided method
        /// The activity can induce idle while waiting for the request
        /// </summary>
        protected override bool CanInduceIdle
        {
            get
            {
                // Must stay true: the activity creates a bookmark and the workflow goes idle until
                // the user answers.
                return true;
            }
        }

        /// <summary>
        /// See base for summary
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // The first request carries no validation error and uses GetDefaultValue.
            RequestData(context, null);
        }

        /// <summary>
        /// Request the data
        /// </summary>
        /// <param name="context"></param>
        /// <param name="validation"></param>
        /// <param name="defaultValue"></param>
        protected void RequestData(NativeActivityContext context, ValidationJalsavanError validation, object defaultValue = null)
        {
            using (new ThreadHelper(context.GetWorkflowInstanceId()))
            {
                // An explicit default takes precedence; only null falls back to GetDefaultValue.
                if (defaultValue == null)
                {
                    defaultValue = GetDefaultValue(context);
                }
                IWorkflowEventManager eventManager = context.GetExtension<IWorkflowEventManager>();
                // The request name is both the published request key and the bookmark name, so
                // resumption must use the same string.
                string requestName = context.GetValue(RequestName);

                //if we recall we should set flag to false
                if (defaultValue is WorkingWorkflowDataContract)
                {
                    (defaultValue as WorkingWorkflowDataContract).IsSubmitted = false;
                }
                // The request is published before the bookmark is created, and a re-request resets
                // IsSubmitted so the client sees an unsubmitted contract.
                eventManager.RequestData(requestName, defaultValue, validation: validation);

                // The activity stays executing until a ResumeBookmark with this name arrives.
                context.CreateBookmark(requestName, OnResumeRequestData);
            }
        }

        /// <summary>
        /// Called when BookmarkResumptionResults.Success is returned from a Bookmark resumption (ResumeBookmark)
        /// </summary>
        /// <param name="context"></param>
        /// <param name="bookmark"></param>
        /// <param name="value"></param>
        protected virtual void OnResumeRequestData(NativeActivityContext context, Bookmark bookmark, object value)
        {
            using (new ThreadHelper(context.GetWorkflowInstanceId()))
            {
                TResult result = value as TResult;
                WorkingWorkflowDataContract data = value as WorkingWorkflowDataContract;
                // A working contract is marked submitted even when it is not a TResult.
                if (data != null)
                {
                    data.IsSubmitted = true;
                }
                // A value that is not TResult leaves Result unset.
                if (result != null)
                {
                    context.SetValue(Result, result);
                }
            }
        }

        /// <summary>
        /// Override
        /// Called when the request activity (us) is cancelled
        /// </summary>
        /// <param name="context"></param>
        protected override void Cancel(NativeActivityContext context)
        {
            using (new ThreadHelper(context.GetWorkflowInstanceId()))
            {
                // The pending request is withdrawn from the event manager before normal
                // cancellation completes.
                string requestName = context.GetValue(RequestName);
                IWorkflowEventManager eventManager = context.GetExtension<IWorkflowEventManager>();
                eventManager.CancelRequest(requestName);
                // base.Cancel marks the activity canceled, so the request must be withdrawn before
                // it.
                base.Cancel(context);
            }
        }
        #endregion // Overrides

        #region Methods

        /// <summary>
        /// Return the default value
        /// *NOT IN CANCEL MODE*
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected abstract object GetDefaultValue(ActivityContext context);

        #endregion // Methods

    }
}
