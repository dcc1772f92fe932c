/*
 * Gives components a user context read from the global context and a helper that validates input
 * and turns any failures into a fault before running an action. It also routes validation logging
 * through a ValidationHandler owned by each instance.
 */
using Infrastructure.Server.Common;
using Infrastructure.Server.Context;
using Infrastructure.DataContract;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Infrastructure.Server.Components
{
    using System;

    /// <summary>
    /// Abstract base class for any component classes that require IUserContext.
    /// </summary>
    public abstract class ComponentBase
    {
        private IUserContext _currentUserContext;
        private readonly ValidationHandler _validationHandler;

        protected IUserContext UserContext
        {
            get
            {
                // The getter reloads the field from GlobalContext.CurrentUserContext on every
                // read, so it returns the global value even after the setter has run.
                _currentUserContext = GlobalContext.CurrentUserContext;
                return _currentUserContext;
            }
            set
            {
                _currentUserContext = value;
            }
        }

        protected ComponentBase()
        {
            _validationHandler = new ValidationHandler();
        }

        protected TDataOut ValidateThenDo<TDataIn, TDataOut>(Func<TDataIn, ValidationResults> validator, Func<TDataIn, TDataOut> action, TDataIn data)
            where TDataIn : class
            where TDataOut : class
        {
            var validationResults = validator.Invoke(data);

            // A null result and an empty collection both count as success, and only then does
            // action run with the same data. If there is any entry, the fault is thrown and action
            // is never called.
            if (validationResults != null && validationResults.Count > 0)
            {
                throw FaultManager.GenerateFault(validationResults);
            }

            return action(data);
        }

        /// <summary>
        /// This is virtual so derived components can replace logging; by default it returns
        /// whatever the handler's LogValidation returns.
        /// </summary>
        protected virtual int LogValidation(ValidationResults results, string traceId)
        {
            return _validationHandler.LogValidation(results, traceId);
        }
    }
}
