using System.Security.Claims;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Infrastructure.DataContract
{
    /// <summary>
    /// Abstraction of the context of the current service operation
    /// </summary>
    public interface IOperationContext
    {
        /// <summary>
        /// Headers of the incoming message
        /// </summary>
        MessageHeaders IncomingMessageHeaders { get; }

        /// <summary>
        /// Properties of the incoming message
        /// </summary>
        MessageProperties IncomingMessageProperties { get; }

        /// <summary>
        /// Security context of the service
        /// </summary>
        ServiceSecurityContext ServiceSecurityContext { get; }

        /// <summary>
        /// Claims principal of the caller
        /// </summary>
        ClaimsPrincipal ClaimsPrincipal { get; }
    }
}
