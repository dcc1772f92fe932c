using System.Web;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;

namespace Infrastructure.Common.Context
{
    /// <summary>
    /// Holds the HTTP and operation context for the current call.
    /// </summary>
    public interface IOperationContextHandler
    {
        /// <summary>
        /// Gets or sets the current http context.
        /// </summary>
        /// <value>
        /// The current http context.
        /// </value>
        HttpContextBase HttpContext { get; set; }

        /// <summary>
        /// Gets or sets the current OperationContext.
        /// </summary>
        /// <value>
        /// The current OperationContext.
        /// </value>
        IOperationContext OperationContext { get; set; }

        /// <summary>
        /// Gets the IP address of the remote client located at the other end of the wire.
        /// </summary>
        /// <value>The IP address.</value>
        string IpAddress { get; }
    }
}
