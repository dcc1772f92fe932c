/*
 * Defers building the real handler until the first intercepted call, then forwards every call to
 * it. Lazy's default thread-safety runs the factory once even when calls arrive at the same time.
 */
using System;
using System.Diagnostics;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace Infrastructure.Server.Facades
{
	[DebuggerStepThrough]
	public class LazyCallHandler : ICallHandler
	{
		private readonly Lazy<ICallHandler> _callHandler;

		private ICallHandler CallHandler => _callHandler.Value;

		public LazyCallHandler(Func<ICallHandler> callHandlerFactory)
		{
			_callHandler = new Lazy<ICallHandler>(callHandlerFactory);
		}

		// Interface implementations
		public IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext)
		{
			return CallHandler.Invoke(input, getNext);
		}

		/// <summary>
		/// Always reports 1, and assignments are discarded.
		/// </summary>
		public int Order
		{
			get
			{
				return 1;
			}

			set
			{
				// Ignored
			}
		}
	}
}
