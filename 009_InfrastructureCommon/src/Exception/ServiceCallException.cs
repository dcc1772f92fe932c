using System.Reflection;
using System.ServiceModel;

namespace Infrastructure.Common.Exception
{
    /// <summary>
    /// A service operation that failed on its channel; the cause is the exception the operation threw.
    /// </summary>
    public class ServiceCallException : System.Exception
    {
        public ServiceCallException(TargetInvocationException targetInvocationException, MethodInfo method, IContextChannel channel)
            : base(GetMessage(targetInvocationException, method), targetInvocationException?.InnerException ?? targetInvocationException)
        {
            Method = method;
            Channel = channel;
        }

        /// <summary>
        /// The operation that was called.
        /// </summary>
        public MethodInfo Method { get; private set; }

        /// <summary>
        /// The channel the operation was called on.
        /// </summary>
        public IContextChannel Channel { get; private set; }

        private static string GetMessage(TargetInvocationException targetInvocationException, MethodInfo method)
        {
            var cause = targetInvocationException?.InnerException ?? targetInvocationException;
            return string.Format("The call to {0} failed: {1}", method != null ? method.Name : string.Empty, cause != null ? cause.Message : string.Empty);
        }
    }
}
