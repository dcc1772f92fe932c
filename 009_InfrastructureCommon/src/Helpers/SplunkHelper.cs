/*
 * Builds Splunk collector events from exceptions. The public entry picks a severity, refines the
 * error code from the exception chain, then dispatches. A FaultException carrying JalsavanError or
 * ValidationJalsavanError gets its fault detail formatted into the message; any other exception
 * gets a message and stack trace assembled by walking its inner exceptions. Every path ends in
 * GenerateSplunkCollectorDataContractFromDescription, which stamps the application assembly name
 * and version, local IP, machine name and a fresh log id. GetUserContextInformations separately
 * resolves the user and tenant to pass in.
 */
using System;
using System.Text;
using System.Reflection;
using System.Diagnostics;
using System.ServiceModel;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Diagnostic;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Splunk;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Infrastructure.Common.Helpers
{
    public static class SplunkHelper
    {
        /// <summary>
        /// An explicit userContext wins; the task parameter's context is used only as a fallback,
        /// and both outputs stay null when neither is available.
        /// </summary>
        public static void GetUserContextInformations(TaskParameter taskParameter, IUserContext userContext, out string userName, out string tenantName)
        {
            userName = null;
            tenantName = null;
            if (null != userContext)
            {
                userName = userContext.UserName;
                tenantName = userContext.TenantName;
            }
            else if(null != taskParameter && null != taskParameter.UserContext)
            {
                userName = taskParameter.UserContext.UserName;
                tenantName = taskParameter.UserContext.TenantName;
            }
        }

        public static SplunkCollectorDataContract GenerateSplunkCollectorDataContractFromException(string userName, string tenantName, System.Exception exception, ErrorCode errorCode, string environmentStackTrace)
        {
            // Severity is Trace only when the outer exception itself is a TraceException; a
            // TraceException found only among the inner exceptions does not count.
            var severity = exception is TraceException ? ErrorSeverity.Trace : ErrorSeverity.Error;
            // The caller's errorCode is a default that may be replaced by a code found on the
            // exception or its inner chain.
            GetErrorCodeFromException(exception, ref errorCode);
            var faultException = exception as FaultException<JalsavanError>;
            if (null != faultException)
            {
                // Because faultException's static type is FaultException<JalsavanError>, overload
                // resolution calls the private typed overload below rather than recursing into
                // this method; environmentStackTrace is not passed along on this path.
                return GenerateSplunkCollectorDataContractFromException(userName, tenantName, faultException, errorCode);
            }
            var validationFaultException = exception as FaultException<ValidationJalsavanError>;
            if (null != validationFaultException)
            {
                return GenerateSplunkCollectorDataContractFromException(userName, tenantName, validationFaultException, errorCode);
            }
            GenerateMessageStackTraceFromException(exception, environmentStackTrace, out var message, out var stackTrace);
            return GenerateSplunkCollectorDataContractFromDescription(userName, tenantName, message, stackTrace, errorCode, severity);
        }

        private static SplunkCollectorDataContract GenerateSplunkCollectorDataContractFromException(string userName, string tenantName, FaultException<JalsavanError> faultException, ErrorCode errorCode)
        {
            GenerateMessageStackTraceFromException(faultException, null, out var message, out var stackTrace);
            var builder = new StringBuilder();
            // The message is the fault Description, then the numeric Type in parentheses, then
            // InternalDescription, followed by a newline and the message generated from the
            // exception chain.
            builder.AppendFormat("{1}({0}) {2} {3}{4}", (int)faultException.Detail.Type, faultException.Detail.Description, faultException.Detail.InternalDescription, Environment.NewLine, message);
            return GenerateSplunkCollectorDataContractFromDescription(userName, tenantName, builder.ToString(), stackTrace, errorCode, ErrorSeverity.Error);
        }

        private static SplunkCollectorDataContract GenerateSplunkCollectorDataContractFromException(string userName, string tenantName, FaultException<ValidationJalsavanError> faultException, ErrorCode errorCode)
        {
            // The generated message is discarded here; only the stack trace is kept, and the event
            // text is the validation messages, one per line.
            GenerateMessageStackTraceFromException(faultException, null, out _, out var stackTrace);
            var builder = new StringBuilder();
            foreach (var validationResult in faultException.Detail.ValidationsErrors)
            {
                builder.AppendLine(validationResult.Message);
            }

            return GenerateSplunkCollectorDataContractFromDescription(userName, tenantName, builder.ToString(), stackTrace, errorCode, ErrorSeverity.Error);
        }

        private static SplunkCollectorDataContract GenerateSplunkCollectorDataContractFromDescription(string userName, string tenantName, string errorDescription, string stackTraceDescription, ErrorCode errorCode, ErrorSeverity severity)
        {
            var assembly = GetApplicationAssembly();
            // The version is the ProductVersion read from the assembly's file on disk.
            var version = FileVersionInfo.GetVersionInfo(assembly.Location).ProductVersion;
            return new SplunkCollectorDataContract
            {
                Source = assembly.GetName().Name,
                Host = IpAddressHostResolver.GetLocalIpAddress().ToString(),
                Event = new SplunkCollectorEventDataContract
                {
                    MachineName = Environment.MachineName,
                    ClientName = tenantName,
                    UserName = userName,
                    Version = version,
                    Message = errorDescription,
                    Fields = new SplunkCollectorFieldsDataContract
                    {
                        LogId = Guid.NewGuid(),
                        Severity = severity == ErrorSeverity.Trace ? "Trace" :"Error",
                        ErrorCode = (int) errorCode,
                        StackTrace = stackTraceDescription
                    }
                }
            };
            
        }

        /// <summary>
        /// The entry assembly is the default, but under ASP.NET the web application's assembly
        /// replaces it. If that lookup returns null, the result falls back to the assembly
        /// containing this code.
        /// </summary>
        private static Assembly GetApplicationAssembly()
        {
            var assembly = Assembly.GetEntryAssembly();
            var httpContext = System.Web.HttpContext.Current;
            if (null != httpContext)
            {
                assembly = GetWebApplicationAssembly(httpContext);
            }
            return assembly ?? Assembly.GetExecutingAssembly();
        }


        private static Assembly GetWebApplicationAssembly(System.Web.HttpContext context)
        {
            if (context == null)
                return null;

            var applicationInstance = context.ApplicationInstance;
            if (applicationInstance == null)
                return null;

            Type type = applicationInstance.GetType();
            // ASP.NET places the classes it generates in the "ASP" namespace, so the loop climbs
            // base types until it reaches the application's own class and reports that class's
            // assembly.
            while (type != null && type != typeof(object) && type.Namespace == "ASP")
                type = type.BaseType;

            return type != null ? type.Assembly : null;
        }

        private static void GenerateMessageStackTraceFromException(System.Exception exception, string environmentStackTrace, out string message, out string stackTrace)
        {
            // Trace messages keep their plain text, while other exceptions are prefixed with their
            // type name, as in "TypeName: message".
            var messagesBuilder = exception is TraceException ? new StringBuilder(exception.Message) : new StringBuilder(exception.GetType() + ": " + exception.Message);
            // Exception.StackTrace is null for an exception that was never thrown, and the builder
            // then simply starts empty.
            var stackTraceBuilder = new StringBuilder(exception.StackTrace);
            // Each inner exception appends its type and message, then its stack trace on a new
            // line, so traces appear outermost first.
            for (var innerException = exception.InnerException; innerException != null; innerException = innerException.InnerException)
            {
                messagesBuilder.AppendFormat("{0}Inner Exception :{0}{1}{2}", Environment.NewLine, innerException.GetType(), innerException.Message);
                stackTraceBuilder.AppendFormat("{0}{1}", Environment.NewLine, innerException.StackTrace);

                // An inner fault also contributes its detail text, in the same Description(Type)
                // InternalDescription layout used for an outer fault.
                var faultException = innerException as FaultException<JalsavanError>;
                if (null != faultException)
                {
                    messagesBuilder.AppendFormat("{3}{1}({0}) {2}", (int)faultException.Detail.Type, faultException.Detail.Description, faultException.Detail.InternalDescription, Environment.NewLine);
                }

                var validationFaultException = innerException as FaultException<ValidationJalsavanError>;
                if (null != validationFaultException)
                {
                    foreach (var validationResult in validationFaultException.Detail.ValidationsErrors)
                    {
                        messagesBuilder.AppendFormat("{0}{1}", Environment.NewLine, validationResult.Message);
                    }
                }
            }

            // Only the outer exception is checked for MessagingJalsavanException. Its remote stack
            // trace is inserted in front, followed by a blank line, so it appears before the local
            // trace.
            var messagingException = exception as MessagingJalsavanException;
            if (null != messagingException)
            {
                if (!string.IsNullOrWhiteSpace(messagingException.ExceptionMessage))
                {
                    messagesBuilder.AppendFormat("{0}{1}", Environment.NewLine, messagingException.ExceptionMessage);
                }
                if (!string.IsNullOrWhiteSpace(messagingException.ExceptionStackStrace))
                {
                    stackTraceBuilder.Insert(0, string.Format("{0}{1}{2}", messagingException.ExceptionStackStrace, Environment.NewLine, Environment.NewLine));
                }
            }

            message = messagesBuilder.ToString();
            stackTrace = stackTraceBuilder.ToString();
            // An empty trace is replaced by the caller's environment trace or a placeholder, but
            // never for TraceException, whose stack trace may stay empty.
            if (string.IsNullOrEmpty(stackTrace) && !(exception is TraceException))
            {
                stackTrace = !string.IsNullOrEmpty(environmentStackTrace) ? environmentStackTrace : "Unknown stack trace.";
            }
        }

        /// <summary>
        /// Precedence: a code from IDiagnosticExceptionInfo on the outer exception is applied
        /// first. A DatabaseVersionException anywhere in the chain then overrides it; failing that,
        /// a NullReferenceException or ArgumentNullException anywhere in the chain sets
        /// CriticalData.
        /// </summary>
        private static void GetErrorCodeFromException(System.Exception exception, ref ErrorCode errorCode)
        {
            if (null == exception)
            {
                return;
            }

            var diagnosticExceptionInfo = exception as IDiagnosticExceptionInfo;
            if (null != diagnosticExceptionInfo)
            {
                errorCode = diagnosticExceptionInfo.ErrorCode;
            }
            if (HasExceptionOfType<DatabaseVersionException>(exception))
            {
                errorCode = ErrorCode.VersionIncompatible;
            }
            else if (HasExceptionOfType<NullReferenceException>(exception) || HasExceptionOfType<ArgumentNullException>(exception))
            {
                errorCode = ErrorCode.CriticalData;
            }
        }

        /// <summary>
        /// Checks the exception itself and then each inner exception in turn; because it uses an is
        /// test, subclasses of T also count.
        /// </summary>
        private static bool HasExceptionOfType<T>(System.Exception exception)
        {
            for (var printedException = exception; null != printedException; printedException = printedException.InnerException)
            {
                if (printedException is T)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
