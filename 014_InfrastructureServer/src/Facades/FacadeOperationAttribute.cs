/*
 * Attribute that picks a transaction type for a facade operation. CreateHandler returns a lazy
 * handler that resolves ICallHandler from the container on first use and passes this OperationInfo
 * as the operationInfo argument.
 */
using System;
using Infrastructure.Server.Enums;
using Infrastructure.Server.Facades.Interfaces;
using Unity;
using Unity.Resolution;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace Infrastructure.Server.Facades
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public class FacadeOperationAttribute : HandlerAttribute, IFacadeAttribute
	{
		public FacadeOperationInfo OperationInfo { get; private set; }


		public FacadeOperationAttribute(FacadeTransactionType transactionType)
		{
			OperationInfo = new FacadeOperationInfo
			{
				TransactionType = transactionType
			};
		}

		public override ICallHandler CreateHandler(IUnityContainer container)
		{
			return new LazyCallHandler(() => container.Resolve<ICallHandler>(
				new ParameterOverride("operationInfo", OperationInfo)));
		}
	}
}
