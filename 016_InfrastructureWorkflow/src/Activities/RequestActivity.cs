using System;
using System.Activities;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Server.Context;
using Infrastructure.Server.InputContextParameters;
using Infrastructure.Workflow.Helper;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Activities
{
    /// <summary>
    /// A custom code activity that request user's input and provide a default value, a validation can be applied.
    /// </summary>
    public class RequestActivity<TResult> : RequestActivityBase<TResult> where TResult : class
    {
        /// <summary>
        /// Rule to apply for validation when the result of RequestData is provided
        /// </summary>       
        public InArgument<Func<TResult, ValidationJalsavanError>> Validator { get; set; }

        /// <summary>
        /// Default value provided to the user
        /// </summary>
        public InArgument<TResult> DefaultValue { get; set; }

        /// <summary>
        /// Return the default value
        /// *NOT IN CANCEL MODE*
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override object GetDefaultValue(ActivityContext context)
        {
            // Returns null when DefaultValue is unbound.
            return context.GetValue<TResult>(DefaultValue);
        }

        /// <summary>
        /// Called when BookmarkResumptionResults.Success is returned from a Bookmark resumption (ResumeBookmark)
        /// </summary>
        /// <param name="context"></param>
        /// <param name="bookmark"></param>
        /// <param name="value"></param>
        protected override void OnResumeRequestData(NativeActivityContext context, Bookmark bookmark, object value)
        {
            // Values that are not TResult are ignored, leaving the activity complete with no
            // Result set.
            using (new ThreadHelper(context.GetWorkflowInstanceId()))
            {
                TResult result = value as TResult;
                if (result != null)
                {
                    ValidationJalsavanError validation;
                    //manage the validation
                    if (!ProcessValidation(context, result, out validation))
                    {
                        // resume with validation error
                        string requestName = context.GetValue(RequestName);
                        IWorkflowEventManager eventManager = context.GetExtension<IWorkflowEventManager>();
                        // A new bookmark under the same name keeps the activity waiting, so the
                        // user can submit again after a validation failure.
                        context.CreateBookmark(requestName, OnResumeRequestData);
                        // The rejected value is re-offered as the new default, followed by the
                        // validation notification.
                        eventManager.RequestData(requestName, result);
                        eventManager.SendValidationNotification(requestName, result, validation);
                    }
                    else
                    {
                        //mark submitted
                        if (value is WorkingWorkflowDataContract)
                        {
                            (value as WorkingWorkflowDataContract).IsSubmitted = true;
                        }
                        // IsSubmitted is set only after validation passes, so a rejected value
                        // stays unsubmitted.
                        context.SetValue(Result, result);
                    }
                }
            }
        }

        /// <summary>
        /// Execute the validator if valid
        /// call the Validate method
        /// </summary>
        /// <param name="context">the context</param>
        /// <returns></returns>
        private bool ProcessValidation(NativeActivityContext context, TResult value, out ValidationJalsavanError validation)
        {
            // Same validation routine as RequestFlowDecision but on a native context; changes to
            // one should be mirrored in the other.
            Tenant tenant = context.GetExtension<Tenant>();
            UserContextContainer userContainer = context.GetExtension<UserContextContainer>();

            IUserContext user = userContainer?.UserContext;
            Func<TResult, ValidationJalsavanError> validator = context.GetValue(Validator);
            object inputContextParameter = null;

            IWorkflowContextParameter workflowContextParameter = context.GetExtension<IWorkflowContextParameter>();
            if (workflowContextParameter != null)
            {
                workflowContextParameter.TryGetValue(typeof(InputContextParameter).Name, out inputContextParameter);
            }

            //return validation not null and there is no errors
            validation = null;
            // A null validator counts as a pass and leaves validation null.
            if (validator != null)
            {
                using (CurrentContext currentContext = new CurrentContext(tenant, user, inputContextParameter as IInputContextParameter))
                {
                    // A validator result without errors or messages counts as a pass.
                    validation = validator(value);
                    if (validation != null && ((validation.ValidationsErrors != null && validation.ValidationsErrors.Count > 0) || (validation.LocalizedValidationMessages != null && validation.LocalizedValidationMessages.Count > 0)))
                    {
                        //validation
                        return false;
                    }
                }
            }

            // Reached when there is no validator or the validator reported nothing.
            return true;
        }
    }
}
