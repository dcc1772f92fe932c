/*
 * Intercepts facade method calls in the Unity pipeline and wraps each one in a transaction scope
 * chosen from the operation info and the facade's flags. Unless the facade skips interception, the
 * call also runs inside a CurrentContext built from the facade's tenant and user, and it can be
 * timed in the performance log. After the scope is disposed the facade's post-transaction action
 * runs. An exception, whether returned by the pipeline or thrown here, is logged once and cleared
 * from the result, and CustomExceptionManager then decides whether to rethrow it.
 */
using System;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Log;
using Infrastructure.Common.Properties;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.Server.Common;
using Infrastructure.Server.Context;
using Infrastructure.Server.Enums;
using Infrastructure.Server.Facades.Interfaces;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace Infrastructure.Server.Facades
{
	public class FacadeCallHandler : ICallHandler
	{
		private readonly FacadeOperationInfo _operationInfo;
		/// <summary>
		/// Resolved on first use, so the logger factory runs only when an error is actually logged.
		/// </summary>
		private readonly Lazy<IApplicationLogger> _applicationLogger;
		private readonly ITransactionHandler _transactionHandler;
		/// <summary>
		/// Shared by all handler instances. The End entry passes back the index returned for its
		/// Begin entry.
		/// </summary>
		private static readonly PerformanceLogWriter PerformanceLog = new PerformanceLogWriter();

		protected IApplicationLogger ApplicationLogger => _applicationLogger.Value;
		public FacadeCallHandler(FacadeOperationInfo operationInfo, Func<IApplicationLogger> applicationLogger, ITransactionHandler transactionHandler)
		{
			_operationInfo = operationInfo;
			_applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);
			_transactionHandler = transactionHandler;
		}

		public int Order { get; set; }

		public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
		{
			IMethodReturn result = null;
			// Set once a returned exception has been logged, so the catch block does not log it a
			// second time.
			var methodInvocationExceptionHandled = false;

			try
			{
				var facade = input.Target as IFacade;
				if (facade == null)
				{
					// Thrown inside the try, so it is logged and passed to CustomExceptionManager
					// like any other failure.
					throw FaultManager.GenerateFault(eErrorCodes.InternalERPServerFailure, "Calling facade must implement interface IFacade.");
				}

				// This lighter path sets no CurrentContext, skips Initialize and writes no
				// performance log.
				if (facade.SkipInterceptionProcessing)
				{
					if (facade.SkipTransaction)
					{
						result = getNext().Invoke(input, getNext);
					}
					else
					{
						// This path always opens a new transaction, whatever transaction type the
						// operation's attribute asks for.
						using (var transaction = _transactionHandler.GetTransactionScope(FacadeTransactionType.RequireNew))
						{
							// execute all intercepted logic and subsequent interceptors
							result = getNext().Invoke(input, getNext);
							// The scope is completed only when the pipeline returned no exception;
							// otherwise it is left uncompleted.
							if (result.Exception == null)
							{
								_transactionHandler.Complete(transaction);
							}
						}
					}
					// Runs after the scope is disposed. It is skipped when getNext throws instead
					// of returning an exception.
					facade.ExecuteActionAfterTransactionCompleted();
				}
				else
				{
					// Null for facades without a tenant; CurrentContext then receives nulls and
					// ForceNewTransaction is not checked.
					var facadeWithUserContext = input.Target as IFacadeWithTenant;
					var stopwatch = new Stopwatch();
					var perfIndex = 0L;
					var enablePerformanceLog = Settings.Default.EnablePerformanceLog;
					if (enablePerformanceLog)
					{
						stopwatch.Start();
						perfIndex = PerformanceLog.Write(string.Format("Begin\t{0}.{1}", input.MethodBase.DeclaringType != null ? input.MethodBase.DeclaringType.Name : string.Empty, input.MethodBase.Name), 0L);
					}

					// With no operation info the default is RequireNew. ForceNewTransaction
					// overrides even None, and with None and no force, transaction stays null and
					// no scope is opened.
					var transactionType = _operationInfo != null ? _operationInfo.TransactionType : FacadeTransactionType.RequireNew;
					if (facadeWithUserContext != null && facadeWithUserContext.ForceNewTransaction)
					{
						transactionType = FacadeTransactionType.RequireNew;
					}
					var useTransaction = transactionType != FacadeTransactionType.None;
					using (var transaction = useTransaction ? _transactionHandler.GetTransactionScope(transactionType) : null)
					{
						// Initialize and the target both run inside this context, which is
						// disposed before the transaction scope.
						using (new CurrentContext(facadeWithUserContext?.Tenant, facadeWithUserContext?.UserContext))
						{
							facade.Initialize();

							// execute all intercepted logic and subsequent interceptors
							result = getNext().Invoke(input, getNext);

							if (result.Exception == null)
							{
								if (useTransaction)
								{
									_transactionHandler.Complete(transaction);
								}
								// The End entry is written only on success, so a failed call
								// leaves a Begin entry with no End.
								if (enablePerformanceLog)
								{
									stopwatch.Stop();
									PerformanceLog.Write(string.Format("End\t{0}.{1}\t{2}", input.MethodBase.DeclaringType != null ? input.MethodBase.DeclaringType.Name : string.Empty, input.MethodBase.Name, stopwatch.ElapsedMilliseconds), perfIndex);
								}
							}
						}
					}
					facade.ExecuteActionAfterTransactionCompleted();
				}

				// Covers both paths: the returned exception is logged, then rethrown with its
				// original stack trace into the catch below.
				if (result.Exception != null)
				{
					SendToDiagnosticLog(result.Exception, GetUserContext(input));
					methodInvocationExceptionHandled = true;
					ExceptionDispatchInfo.Capture(result.Exception).Throw();
				}
			}
			catch (Exception exception)
			{
				if (!methodInvocationExceptionHandled)
				{
					SendToDiagnosticLog(exception, GetUserContext(input));
				}
				// Cleared so that, if HandleException decides not to rethrow, the caller receives
				// a result without the exception.
				if (result?.Exception != null)
				{
					// swallow exception
					result.Exception = null;
				}
				// When this returns false, result is returned, and it is null if the failure came
				// before the pipeline produced a result.
				var reThrow = CustomExceptionManager.HandleException(exception, "JALSAVAN_ServerFacade");
				if (reThrow)
				{
					throw;
				}
			}

			return result;
		}

		/// <summary>
		/// Any error while reading the user context is swallowed, so logging goes ahead without it.
		/// </summary>
		private IUserContext GetUserContext(IMethodInvocation input)
		{
			try
			{
				var facadeWithContext = input.Target as IFacadeWithTenant;
				return facadeWithContext?.UserContext;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Every exception other than a steal-ownership one is logged with the FacadeHandler code
		/// and the user context, if any.
		/// </summary>
		private void SendToDiagnosticLog(Exception exception, IUserContext userContext)
		{
			// Those exceptions are already logged at the source and are logged at error and cause unwanted alarms.
			if (exception != null && WorkflowServerException.IsStealOwnerShipException(exception))
			{
				return;
			}
			ApplicationLogger.LogError(exception, ErrorCode.FacadeHandler, userContext);
		}		
	}
}
