/*
 * Converts exceptions from the Enterprise Library handling pipeline into faults built by
 * FaultManager. Four application exception types go straight to matching GenerateFault overloads;
 * any other exception becomes an Unknown-coded fault whose reason combines its message, any
 * directory-service extended error and the inner exception's message.
 */
using System;
using System.Collections.Specialized;
using System.DirectoryServices;
using System.Security.Authentication;
using System.ServiceModel;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Infrastructure.Server.Common;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;

namespace Infrastructure.Server.Common
{
	[ConfigurationElementType(typeof (CustomHandlerData))]
	public class FaultManagerExceptionHandler : IExceptionHandler
	{
		/// <summary>
		/// The configuration collection is accepted so the handler can be built from
		/// CustomHandlerData, but nothing in it is read.
		/// </summary>
		public FaultManagerExceptionHandler(NameValueCollection ignore)
		{
		}

		public Exception HandleException(Exception e, Guid handlingInstanceId)
		{
		    // Checks run in this order and the first match returns, so an exception matching
		    // several of these types uses the earliest overload.
		    if (e is ValidationJalsavanException)
			{
				return FaultManager.GenerateFault(e as ValidationJalsavanException);
			}

		    if (e is PricingJalsavanException)
			{
				return FaultManager.GenerateFault(e as PricingJalsavanException);
			}

		    if (e is TorsaTroJalsavanException)
			{
				return FaultManager.GenerateFault(e as TorsaTroJalsavanException);
			}

		    if (e is MessagingJalsavanException)
			{
				return FaultManager.GenerateFault(e as MessagingJalsavanException);
			}

			// For example, message "A", extended error "B" and inner message "C" give "A", a
			// newline, "B", then a newline and tab before "Inner Exception : C".
			string reason = e.Message;

            if (e is DirectoryServicesCOMException ds && !string.IsNullOrEmpty(ds.ExtendedErrorMessage))
            {
                reason += $"{Environment.NewLine}{ds.ExtendedErrorMessage}";
            }

            if (e.InnerException != null)
			{
				reason += "\n\tInner Exception : " + e.InnerException.Message;
			}

		    return FaultManager.GenerateFault(eErrorCodes.Unknown, reason, e.StackTrace, e);
		}
	}
}
