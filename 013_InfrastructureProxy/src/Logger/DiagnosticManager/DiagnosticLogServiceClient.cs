/*
 * Sends error logs through a WCF channel and swallows any exception. For one specific diagnostic
 * host, it first registers a certificate check and skips logs from certain application versions.
 */
using System.Net;
using System.Net.Security;
using Infrastructure.DataContract.Diagnostic;
using Infrastructure.Interface.Diagnostic;
using System.ServiceModel;

namespace Infrastructure.Proxy.Logger.DiagnosticManager
{
	public class DiagnosticLogServiceClient : ClientBase<IDiagnosticLogService>, IDiagnosticLogService
	{
		public void LogError(ErrorLogDataContract errorLog)
		{
			// Because the catch block is empty, a logging failure never reaches the caller.
			try
			{
				CallWebService(errorLog);
			}
			catch
			{

			}
		}

		private void CallWebService(ErrorLogDataContract errorLog)
		{
			#region servicio de diagnostico subordinado
			if (Endpoint.Address.Uri.Host == "diagnostic.vendor.example")
			{
				// The callback is set only when none exists, so an earlier one is kept;
				// ServicePointManager applies it process-wide.
				if (ServicePointManager.ServerCertificateValidationCallback == null) ServicePointManager.ServerCertificateValidationCallback =
						(sender, certificate, chain, errors) =>
						{
							return errors == SslPolicyErrors.None;
						};
				// A null log or null version skips this filter and is still sent.
				if (errorLog?.ApplicationVersion != null) if (errorLog.ApplicationVersion.StartsWith("1.") || errorLog.ApplicationVersion.StartsWith("99.")) return;
			}
			#endregion
			Channel.LogError(errorLog);
		}
	}
}
