using System;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.Server.Context;
using Infrastructure.Server.Resources;

namespace Infrastructure.Server.AsyncTask
{
    public class AsyncTaskManager : IAsyncTaskManager
    {
        private readonly Lazy<IApplicationLogger> _applicationLogger;
        public IApplicationLogger ApplicationLogger => _applicationLogger.Value;

        public AsyncTaskManager(Func<IApplicationLogger> applicationLogger)
        {
            _applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);
        }

        public void Start(Action<IAsyncContext> actionToExecute)
        {
            Action<TaskParameter> startAction = ctxt =>
            {
                try
                {
                    GlobalContext.CurrentTenant = ctxt.SecurityContextInstance.Tenant;
                    GlobalContext.CurrentUserContext = ctxt.UserContext;

                    actionToExecute(new AsyncContext(ctxt.SecurityContextInstance.Tenant, ctxt.UserContext));
                }
                catch (Exception ex)
                {
                    ApplicationLogger.LogError(ex, ErrorCode.DBConnectionError, GlobalContext.CurrentUserContext);
                    throw;
                }
                finally
                {
                    GlobalContext.ClearCurrentTenant();
                    GlobalContext.ClearCurrentUserContext();
                }
            };

            TaskParameter parameter = new TaskParameter(GlobalContext.CurrentUserContext.CreateSecurityContextInstance());
            TaskManager.StartNew(startAction, parameter);
        }
    }
}
