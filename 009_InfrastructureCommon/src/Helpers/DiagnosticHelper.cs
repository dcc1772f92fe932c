using System;
using System.DirectoryServices;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Web;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Diagnostic;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Infrastructure.Common.Helpers
{
    /// <summary>
    /// Builds diagnostic error logs from exceptions, folding inner exceptions, fault details and
    /// validation messages into one message and one stack trace.
    /// </summary>
    public static class DiagnosticHelper
    {
        public const string MessageTagName = "Message";
        public const string StacktraceTagName = "StackTrace";
        public const string ExceptionTagName = "Exception";
        public const string DiagnosticAttributeName = "diagnostic";
        public const string DiagnosticLogFilePrefix = "Diagnostic_";
        public const string DiagnosticLogFileExtension = "log";
        public const string DiagnosticLogExceptionFileExtension = "txt";

        public const string DiagnosticLogFolderPath = "JALSAVAN\\Pharmacy\\DiagnosticLogs";

        private const string AspNetNamespace = "ASP";

        public static string GetMachineName()
        {
            return Environment.MachineName;
        }

        public static Guid GetLicense()
        {
            return Guid.Parse("00000000-0000-0000-0000-000000000000");
        }

        /// <summary>
        /// Walks the whole InnerException chain. TraceException messages are kept bare, while every
        /// other type is prefixed with its type name.
        /// </summary>
        public static void GenerateMessageStackTraceFromException(System.Exception exception, string environmentStackTrace, out string message, out string stackTrace)
        {
            var messageBuilder = exception is TraceException ?
                new StringBuilder(exception.Message)
                : new StringBuilder($"{exception.GetType()}: {exception.Message}");

            var stackTraceBuilder = new StringBuilder(exception.StackTrace);

            // Directory service errors carry their useful detail in ExtendedErrorMessage, which
            // Message alone does not show.
            if (exception is DirectoryServicesCOMException servicesEx && !string.IsNullOrEmpty(servicesEx.ExtendedErrorMessage))
            {
                messageBuilder.AppendLine(servicesEx.ExtendedErrorMessage);
            }
            var currentException = exception.InnerException;
            while (currentException != null)
            {
                messageBuilder.AppendFormat("{0}Inner Exception :{0}{1} {2}", Environment.NewLine, currentException.GetType(), currentException.Message);
                stackTraceBuilder.AppendFormat("{0}{1}", Environment.NewLine, currentException.StackTrace);

                // JalsavanError specific generation
                if (currentException is FaultException<JalsavanError> faultException)
                {
                    // Placeholder order differs from argument order on purpose: the output reads
                    // "Description(TypeNumber) InternalDescription" on a new line.
                    messageBuilder.AppendFormat("{3}{1}({0}) {2}", (int)faultException.Detail.Type, faultException.Detail.Description, faultException.Detail.InternalDescription,
                                   Environment.NewLine);
                }

                if (currentException is FaultException<ValidationJalsavanError> validationFaultException)
                {
                    foreach (var validationResult in validationFaultException.Detail.ValidationsErrors)
                    {
                        messageBuilder.AppendFormat("{0}{1}", Environment.NewLine, validationResult.Message);
                    }
                }

                currentException = currentException.InnerException;
            }

            // The messaging exception's own stack trace goes first, ahead of everything else. Two
            // newlines keep it visually apart from the local trace that follows.
            if (exception is MessagingJalsavanException messagingException)
            {
                if (!string.IsNullOrWhiteSpace(messagingException.ExceptionMessage))
                {
                    messageBuilder.AppendFormat("{0}{1}", Environment.NewLine, messagingException.ExceptionMessage);
                }

                if (!string.IsNullOrWhiteSpace(messagingException.ExceptionStackStrace))
                {
                    stackTraceBuilder.Insert(0, $"{messagingException.ExceptionStackStrace}{Environment.NewLine}{Environment.NewLine}");
                }
            }

            message = messageBuilder.ToString();
            stackTrace = stackTraceBuilder.ToString();
            // TraceException is exempt, so a trace log may legitimately carry an empty stack
            // trace.
            if (string.IsNullOrEmpty(stackTrace) && !(exception is TraceException))
            {
                // In case something wrong happened during generation and not caused by exception itself then try to use passed one.
                // Otherwise use General message
                stackTrace = !string.IsNullOrEmpty(environmentStackTrace) ? environmentStackTrace : "Unknown stack trace.";
            }
        }

        /// <summary>
        /// Generates the error log from exception.
        /// </summary>
        /// <param name="userName">Username linked to the exception.</param>
        /// <param name="tenantName">The tenant.</param>
        /// <param name="workstationUniqueId">The workstation unique identifier.</param>
        /// <param name="exception">The exception.</param>
        /// <param name="errorCode">The error code.</param>
        /// <param name="environmentStackTrace">The environment stack trace.</param>
        /// <returns></returns>
        public static ErrorLogDataContract GenerateErrorLogFromException(string userName, string tenantName, Guid? workstationUniqueId,
            System.Exception exception, ErrorCode errorCode, string environmentStackTrace)
        {
            // Trace exceptions are logged at Debug severity; everything else is Error.
            var severity = exception is TraceException ? ErrorSeverity.Debug : ErrorSeverity.Error;
            // Runs before the fault branches, so they receive the code derived from the exception
            // chain and not just the caller's value.
            GetErrorCodeFromException(exception, ref errorCode);

            // Fault exceptions get dedicated overloads whose message is built from the fault
            // detail rather than from the generic chain text.
            if (exception is FaultException<JalsavanError> faultException)
            {
                return GenerateErrorLogFromException(userName, tenantName, workstationUniqueId, faultException, errorCode);
            }

            if (exception is FaultException<ValidationJalsavanError> faultValidationEx)
            {
                return GenerateErrorLogFromException(userName, tenantName, workstationUniqueId, faultValidationEx, errorCode);
            }

            GenerateMessageStackTraceFromException(exception, environmentStackTrace, out string message, out string stackTrace);

            return GenerateErrorLogFromDescription(userName, tenantName, workstationUniqueId, message, stackTrace, errorCode, severity);
        }

        private static ErrorLogDataContract GenerateErrorLogFromException(string userName, string tenantName, Guid? workstationUniqueId,
            FaultException<ValidationJalsavanError> faultException, ErrorCode errorCode)
        {
            // Only the stack trace is reused here. The message is rebuilt from the validation
            // results alone, one per line.
            GenerateMessageStackTraceFromException(faultException, null, out _, out var stackTrace);

            var message = new StringBuilder();
            foreach (var validationResult in faultException.Detail.ValidationsErrors)
            {
                message.AppendLine(validationResult.Message);
            }

            return GenerateErrorLogFromDescription(userName, tenantName, workstationUniqueId, message.ToString(), stackTrace, errorCode, ErrorSeverity.Error);
        }

        private static ErrorLogDataContract GenerateErrorLogFromException(string userName, string tenantName, Guid? workstationUniqueId,
            FaultException<JalsavanError> faultException, ErrorCode errorCode)
        {
            // With a null environment trace and an empty stack, the trace falls back to "Unknown
            // stack trace."
            GenerateMessageStackTraceFromException(faultException, null, out var faultMessage, out var stackTrace);

            var message = new StringBuilder();
            message.AppendFormat("{1}({0}) {2} {3}{4}", (int)faultException.Detail.Type, faultException.Detail.Description, faultException.Detail.InternalDescription, Environment.NewLine, faultMessage);

            return GenerateErrorLogFromDescription(userName, tenantName, workstationUniqueId, message.ToString(), stackTrace, errorCode, ErrorSeverity.Error);
        }

        public static ErrorLogDataContract GenerateErrorLogFromDescription(string userName, string tenantName, Guid? workstationUniqueId, string errorDescription, string stackTraceDescription,
            ErrorCode errorCode, ErrorSeverity severity)
        {
            var assembly = GetApplicationAssembly();
            // The version comes from the file's ProductVersion, not the assembly version. This
            // needs a non-empty Location, so in-memory assemblies are not handled.
            var version = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location).ProductVersion;
            var errorLog = new ErrorLogDataContract
            {
                ApplicationName = assembly.GetName().Name,
                ApplicationVersion = version,
                Message = errorDescription,
                StackTrace = stackTraceDescription,
                License = GetLicense(),
                Timestamp = DateTimeContext.UtcNow,
                MachineName = GetMachineName(),
                UserName = !string.IsNullOrEmpty(userName) ? userName : null,
                IpAddress = IpAddressHostResolver.GetLocalIpAddress().ToString(),
                ClientUniqueId = workstationUniqueId.HasValue ? workstationUniqueId.Value : Guid.Empty,
                ClientName = tenantName,
                ErrorCode = (int)errorCode,
                Severity = severity,
            };

            return errorLog;
        }

        /// <summary>
        /// The precedence is an interface-provided code first, then DatabaseVersionException
        /// anywhere in the chain wins outright. After that, a null-reference or argument-null
        /// anywhere in the chain overrides the interface code. With a null exception, the caller's
        /// code is left untouched.
        /// </summary>
        public static void GetErrorCodeFromException(System.Exception exception, ref ErrorCode errorCode)
        {
            if (exception == null)
            {
                return;
            }

            if (exception is IDiagnosticExceptionInfo diagnosticExceptionInfo)
            {
                errorCode = diagnosticExceptionInfo.ErrorCode;
            }

            // The early return keeps the database version code from being overwritten by the null
            // checks below.
            if (HasExceptionOfType<DatabaseVersionException>(exception))
            {
                errorCode = ErrorCode.DatabaseVersionException;
                return;
            }

            if (HasExceptionOfType<NullReferenceException>(exception) || HasExceptionOfType<ArgumentNullException>(exception))
            {
                errorCode = ErrorCode.ErrorSourced;
            }
        }

        /// <summary>
        /// Also matches the outer exception itself, not only its inner ones.
        /// </summary>
        private static bool HasExceptionOfType<T>(System.Exception exception)
        {
            var currentException = exception;
            while (currentException != null)
            {
                if (currentException is T)
                {
                    return true;
                }
                currentException = currentException.InnerException;
            }
            return false;
        }

        /// <summary>
        /// Get application assembly.
        /// </summary>
        /// <returns>Application assembly.</returns>
        private static System.Reflection.Assembly GetApplicationAssembly()
        {
            // Default to entry assembly.
            var applicationAssembly = System.Reflection.Assembly.GetEntryAssembly();

            // Under ASP.NET the entry assembly is usually null, so the web application's own
            // assembly is looked up instead.
            HttpContext context = HttpContext.Current;
            if (context != null)
            {
                applicationAssembly = GetWebApplicationAssembly(context);
            }

            // The last fallback is this library's assembly, so the result is never null.
            return applicationAssembly ?? System.Reflection.Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// Gets the web application assembly.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>Web application assembly.</returns>
        private static System.Reflection.Assembly GetWebApplicationAssembly(HttpContext context)
        {
            if (context == null)
            {
                return null;
            }

            var applicationInstance = context.ApplicationInstance;
            if (applicationInstance == null)
            {
                return null;
            }

            var type = applicationInstance.GetType();

            // ASP.NET generates global application types in the "ASP" namespace. Climbing base
            // types reaches the developer's Global class and so its real assembly.
            while (type != null && type != typeof(object) && type.Namespace == AspNetNamespace)
            {
                type = type.BaseType;
            }

            if (type == null)
            {
                return null;
            }

            return type.Assembly;
        }

        /// <summary>
        /// Get stack trace from exception
        /// </summary>
        /// <param name="exception"></param>
        /// <returns>Exception stack trace generated</returns>
        public static string GetExceptionStackTrace(System.Exception exception)
        {
            if (exception != null)
            {
                // Passes the current environment stack, so an exception that was never thrown
                // still yields a trace.
                GenerateMessageStackTraceFromException(exception, Environment.StackTrace, out _, out var stackTrace);
                return stackTrace;
            }
            return null;
        }
    }
}
