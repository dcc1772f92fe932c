/*
 * Declares the facade contract: a user context, initialization, switches for interception and
 * transactions, a tenant override, and actions tied to transaction completion.
 */
using System;
using Infrastructure.DataContract;

namespace Infrastructure.Server.Facades.Interfaces
{
    public interface IFacade
    {
        IUserContext UserContext { get; set; }

        void Initialize();

        bool SkipInterceptionProcessing { get; set; }

        bool SkipTransaction { get; set; }

        bool ForceNewTransaction { get; set; }

        void OverrideTenant(ITenant tenant);

        void AddOnTransactionCompletedAction(Action action);

        void ExecuteActionAfterTransactionCompleted();
    }
}
