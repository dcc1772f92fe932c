using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Transactions;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Interface;
using Infrastructure.Server.Common;
using Infrastructure.Server.Context;
using Infrastructure.Server.Enums;
using Infrastructure.Server.Facades;
using Infrastructure.Server.Facades.Interfaces;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.Unity.InterceptionExtension;
using Unity;
using Xunit;

namespace Infrastructure.Server.Tests
{
    public class FacadeCallHandlerTests
    {
        #region Facade

        public interface IPatientFacade
        {
            [FacadeOperation(FacadeTransactionType.RequireNew)]
            ITenant Save();

            [FacadeOperation(FacadeTransactionType.Require)]
            void Fail();
        }

        /// <summary>What the facade saw during its call.</summary>
        public class CallRecord
        {
            public Transaction Transaction { get; set; }
            public ITenant Tenant { get; set; }
            public IUserContext User { get; set; }
        }

        public class PatientFacade : CommonFacade, IFacadeWithTenant, IPatientFacade
        {
            private readonly CallRecord _record;

            public PatientFacade(IUserContext userContext, CallRecord record) : base(null, userContext)
            {
                _record = record;
                Tenant = new Tenant(userContext);
            }

            public ITenant Tenant { get; set; }

            public override void OverrideTenant(ITenant tenant)
            {
                Tenant = tenant;
            }

            public ITenant Save()
            {
                _record.Transaction = Transaction.Current;
                _record.Tenant = GlobalContext.CurrentTenant;
                _record.User = GlobalContext.CurrentUserContext;
                return Tenant;
            }

            public void Fail()
            {
                throw new InvalidOperationException("Stock is negative");
            }
        }

        public interface IStockFacade
        {
            [FacadeOperation(FacadeTransactionType.RequireNew)]
            void Fail();
        }

        /// <summary>A facade that skips the interception processing but keeps its transaction.</summary>
        public class StockFacade : CommonFacade, IStockFacade
        {
            private readonly CallRecord _record;

            public StockFacade(IUserContext userContext, CallRecord record) : base(null, userContext)
            {
                _record = record;
                SkipInterceptionProcessing = true;
            }

            public override void OverrideTenant(ITenant tenant)
            {
            }

            public void Fail()
            {
                _record.Transaction = Transaction.Current;
                throw new InvalidOperationException("Stock is negative");
            }
        }

        private sealed class RecordingLogger : IApplicationLogger
        {
            public List<Tuple<Exception, ErrorCode>> Errors { get; } = new List<Tuple<Exception, ErrorCode>>();

            public void LogError(Exception ex, ErrorCode errorCode, IUserContext userContext = null)
            {
                Errors.Add(Tuple.Create(ex, errorCode));
            }

            public void LogTrace(string message, ErrorCode errorCode, IUserContext userContext = null)
            {
            }

            public void LogErrorSync(Exception exception, ErrorCode errorCode, IUserContext userContext)
            {
                LogError(exception, errorCode, userContext);
            }
        }

        #endregion

        private readonly RecordingLogger _logger = new RecordingLogger();
        private readonly SimpleUserContext _user = new SimpleUserContext { TenantId = 3, TenantName = "East" };

        private readonly CallRecord _record = new CallRecord();

        private IPatientFacade CreateFacade()
        {
            var container = new UnityContainer();
            container.AddNewExtension<Interception>();
            container.Configure<Interception>().SetDefaultInterceptorFor(typeof(IPatientFacade), new InterfaceInterceptor());
            container.RegisterType<ICallHandler, FacadeCallHandler>();
            container.RegisterType<ITransactionHandler, TransactionRules>();
            container.RegisterInstance<IApplicationLogger>(_logger);
            container.RegisterInstance<IUserContext>(_user);
            container.RegisterInstance(_record);
            container.RegisterType<IPatientFacade, PatientFacade>();
            return container.Resolve<IPatientFacade>();
        }

        private IStockFacade CreateStockFacade()
        {
            var container = new UnityContainer();
            container.AddNewExtension<Interception>();
            container.Configure<Interception>().SetDefaultInterceptorFor(typeof(IStockFacade), new InterfaceInterceptor());
            container.RegisterType<ICallHandler, FacadeCallHandler>();
            container.RegisterType<ITransactionHandler, TransactionRules>();
            container.RegisterInstance<IApplicationLogger>(_logger);
            container.RegisterInstance<IUserContext>(_user);
            container.RegisterInstance(_record);
            container.RegisterType<IStockFacade, StockFacade>();
            return container.Resolve<IStockFacade>();
        }

        [Fact]
        public void AFailedCallThatSkipsTheInterceptionProcessingIsNotCommitted()
        {
            var facade = CreateStockFacade();

            Record.Exception(() => facade.Fail());

            Assert.NotNull(_record.Transaction);
            Assert.Equal(TransactionStatus.Aborted, _record.Transaction.TransactionInformation.Status);
        }

        [Fact]
        public void ACallRunsInItsOwnTransactionWithTheFacadesTenantAndUser()
        {
            var facade = CreateFacade();

            var facadeTenant = facade.Save();

            Assert.Same(facadeTenant, _record.Tenant);
            Assert.Same(_user, _record.User);
            Assert.NotNull(_record.Transaction);
            Assert.Equal(TransactionStatus.Committed, _record.Transaction.TransactionInformation.Status);
            Assert.Null(GlobalContext.CurrentTenant);
            Assert.Null(GlobalContext.CurrentUserContext);
            Assert.Empty(_logger.Errors);
        }

        [Fact]
        public void AFailedCallIsLoggedOnceAndReachesTheClientAsAFault()
        {
            ExceptionPolicy.SetExceptionManager(new ExceptionManager(new[]
            {
                new ExceptionPolicyDefinition(ExceptionHandlingPolicyName.ServerFacade, new[]
                {
                    new ExceptionPolicyEntry(typeof(Exception), PostHandlingAction.ThrowNewException, new IExceptionHandler[] { new FaultManagerExceptionHandler(null) })
                })
            }));
            var facade = CreateFacade();

            var fault = Assert.Throws<FaultException<JalsavanError>>(() => facade.Fail());

            Assert.Equal(eErrorCodes.Unknown, fault.Detail.Type);
            Assert.Equal("Stock is negative", fault.Detail.Description);
            var logged = Assert.Single(_logger.Errors);
            Assert.IsType<InvalidOperationException>(logged.Item1);
            Assert.Equal(ErrorCode.FacadeHandler, logged.Item2);
            Assert.Null(GlobalContext.CurrentTenant);
        }
    }
}
