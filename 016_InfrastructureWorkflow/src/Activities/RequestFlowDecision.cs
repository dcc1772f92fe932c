using System;
using System.Activities;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Server.Context;
using Infrastructure.Server.InputContextParameters;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Activities
{
    /// <summary>
    /// Used for Request
    /// Should be used inside a Decide activity in a call to a validation requestFlow
    /// On mode Validate true, we call the validator if existing
    /// </summary>
    /// <typeparam name="TResult"></typeparam>
    public class RequestFlowDecision<TResult> : CodeActivity where TResult : class
    {
        /// <summary>
        /// The RequestActivity Name
        /// </summary>
        public InArgument<string> RequestName { get; set; }

        /// <summary>
        /// The validator
        /// Could be null
        /// </summary>
        public InArgument<Func<TResult, ValidationJalsavanError>> Validator { get; set; }

        /// <summary>
        /// the request default Value
        /// </summary>
        public InArgument<TResult> DefaultValue { get; set; }

        /// <summary>
        /// Boolean to run the execute in order to know if we need to process the validator
        /// Should be used with Parallel activity validator mode
        /// </summary>
        public InArgument<bool> Validate { get; set; }

        /// <summary>
        /// return true if we can continue to process the request flow
        /// false if we have a validation error
        /// </summary>
        public OutArgument<bool> ContinueProcess { get; set; }

        /// <summary>
        /// decide execute method
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(CodeActivityContext context)
        {
            // ContinueProcess starts as true, so a disabled validator, a null value or a blank
            // request name all let the flow continue.
            context.SetValue(ContinueProcess, true);
            TResult value = context.GetValue(DefaultValue);
            bool validatorIsActive = context.GetValue(Validate);
            string requestName = context.GetValue(RequestName);

            // Validation runs only when the Validate flag is on, a value is present and the
            // request has a name to attach a notification to.
            if (validatorIsActive && value != null && !string.IsNullOrWhiteSpace(requestName))
            {
                ValidationJalsavanError validation;

                //validationError
                if (!ProcessValidation(context, value, out validation))
                {
                    // The event manager extension is fetched only on failure, so a passing
                    // validation needs no event manager.
                    IWorkflowEventManager eventManager = context.GetExtension<IWorkflowEventManager>();
                    // The user is told why the value was rejected, keyed by the request name, and
                    // the flow is then stopped.
                    eventManager.SendValidationNotification(requestName, value, validation);
                    context.SetValue(ContinueProcess, false);
                }
            }
        }

        /// <summary>
        /// Execute the validator if valid
        /// call the Validate method
        /// </summary>
        /// <param name="context">the context</param>
        /// <returns></returns>
        private bool ProcessValidation(CodeActivityContext context, TResult value, out ValidationJalsavanError validation)
        {
            // Tenant and user extensions may be absent; the user is read with a null-conditional,
            // so a missing container yields a null user.
            Tenant tenant = context.GetExtension<Tenant>();
            UserContextContainer userContainer = context.GetExtension<UserContextContainer>();

            IUserContext user = userContainer?.UserContext;
            Func<TResult, ValidationJalsavanError> validator = context.GetValue(Validator);
            // Stays null when no context parameter extension exists or it has no entry under the
            // InputContextParameter type name.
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
                // The validator runs inside a CurrentContext scope so it sees this workflow's
                // tenant, user and input parameters; the scope is disposed before returning.
                using (CurrentContext currentContext = new CurrentContext(tenant, user, inputContextParameter as IInputContextParameter))
                {
                    validation = validator(value);
                    // A non-null result with no errors and no localized messages still counts as a
                    // pass, so callers must not treat a non-null validation as failure.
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
