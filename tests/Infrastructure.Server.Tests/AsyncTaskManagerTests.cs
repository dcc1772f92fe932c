using System;
using System.Globalization;
using System.Threading;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.Server.AsyncTask;
using Infrastructure.Server.Context;
using Xunit;

namespace Infrastructure.Server.Tests
{
    public class AsyncTaskManagerTests
    {
        [Fact]
        public void TheTaskRunsWithTheCallersTenantAndUserContext()
        {
            var user = new SimpleUserContext
            {
                TenantId = 7,
                TenantUniqueId = Guid.NewGuid(),
                TenantName = "North",
                Culture = new CultureInfo("fr-CA")
            };
            IAsyncContext received = null;
            ITenant tenantInTask = null;
            IUserContext userInTask = null;
            var done = new ManualResetEventSlim();

            GlobalContext.CurrentUserContext = user;
            try
            {
                new AsyncTaskManager(() => null).Start(context =>
                {
                    received = context;
                    tenantInTask = GlobalContext.CurrentTenant;
                    userInTask = GlobalContext.CurrentUserContext;
                    done.Set();
                });
                Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            }
            finally
            {
                GlobalContext.ClearCurrentUserContext();
            }

            Assert.Same(user, received.UserContext);
            Assert.Same(user, userInTask);
            Assert.Equal(7, received.TenantContext.Id);
            Assert.Equal("North", received.TenantContext.Name);
            Assert.Same(received.TenantContext, tenantInTask);
        }

        /// <summary>Signals each error it is given.</summary>
        private sealed class SignallingLogger : IApplicationLogger
        {
            public readonly ManualResetEventSlim Logged = new ManualResetEventSlim();
            public Exception Exception;
            public ErrorCode ErrorCode;
            public IUserContext UserContext;

            public void LogError(Exception ex, ErrorCode errorCode, IUserContext userContext = null)
            {
                Exception = ex;
                ErrorCode = errorCode;
                UserContext = userContext;
                Logged.Set();
            }

            public void LogTrace(string message, ErrorCode errorCode, IUserContext userContext = null)
            {
            }

            public void LogErrorSync(Exception exception, ErrorCode errorCode, IUserContext userContext)
            {
            }
        }

        [Fact]
        public void AFailingTaskIsLoggedWithTheCallersUserContext()
        {
            var user = new SimpleUserContext { TenantId = 2, Culture = new CultureInfo("en-CA") };
            var logger = new SignallingLogger();
            var failure = new InvalidOperationException("Database unreachable");

            GlobalContext.CurrentUserContext = user;
            try
            {
                new AsyncTaskManager(() => logger).Start(context => { throw failure; });
                Assert.True(logger.Logged.Wait(TimeSpan.FromSeconds(10)));
            }
            finally
            {
                GlobalContext.ClearCurrentUserContext();
            }

            Assert.Same(failure, logger.Exception);
            Assert.Equal(ErrorCode.DBConnectionError, logger.ErrorCode);
            Assert.Same(user, logger.UserContext);
        }
    }
}
