/*
 * Locates the current request's HTTP or WCF context and derives the caller's IP address from
 * whichever applies. HttpContext and OperationContext fall back to wrapping the ambient System.Web
 * and System.ServiceModel contexts when nothing was assigned, and keep that wrapper for the
 * handler's lifetime. IpAddress first asks IsNormalHttpRequest whether a non-SOAP HTTP request is
 * present. If so it reads the request's host address; otherwise it reads the remote endpoint
 * property of the WCF message. On both paths a loopback address is replaced by the local host's
 * own address.
 */
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web;
using Infrastructure.DataContract;

namespace Infrastructure.Common.Context
{
    public class OperationContextHandler : IOperationContextHandler
    {

        #region Private

        private HttpContextBase _httpRequest;
        private IOperationContext _currentOperationContext;
        #endregion

        #region Properties
        /// <summary>
        /// A value assigned here wins; otherwise the first read wraps HttpContext.Current and keeps
        /// that wrapper, so later reads return it even after the ambient context changes.
        /// </summary>
        public HttpContextBase HttpContext
        {
            set
            {
                _httpRequest = value;
            }
            get
            {
                if (_httpRequest == null && System.Web.HttpContext.Current != null)
                {
                    _httpRequest = new HttpContextWrapper(System.Web.HttpContext.Current);
                }
                return _httpRequest;
            }
        }

        /// <summary>
        /// Same lazy wrapping as HttpContext, over the ambient WCF OperationContext.
        /// </summary>
        public IOperationContext OperationContext
        {
            set
            {
                _currentOperationContext = value;
            }
            get
            {
                if (_currentOperationContext == null && System.ServiceModel.OperationContext.Current != null)
                {
                    _currentOperationContext = new OperationContextWrapper(System.ServiceModel.OperationContext.Current);
                }
                return _currentOperationContext;
            }
        }

        #endregion

        /// <summary>
        /// Each member returns null instead of throwing when it wraps a null OperationContext,
        /// which SetOperationContext can pass in.
        /// </summary>
        protected class OperationContextWrapper : IOperationContext
        {
            private readonly System.ServiceModel.OperationContext _operationContext;

            public OperationContextWrapper(System.ServiceModel.OperationContext operationContext)
            {
                _operationContext = operationContext;

            }
            public MessageHeaders IncomingMessageHeaders
            {

                get
                {
                    return _operationContext != null ? _operationContext.IncomingMessageHeaders : null;
                }
            }

            public MessageProperties IncomingMessageProperties
            {
                get
                {
                    return _operationContext != null ? _operationContext.IncomingMessageProperties : null;
                }
            }

            public ServiceSecurityContext ServiceSecurityContext
            {
                get
                {
                    return _operationContext != null ? _operationContext.ServiceSecurityContext : null;
                }
            }

            public System.Security.Claims.ClaimsPrincipal ClaimsPrincipal
            {
                get
                {
                    return _operationContext != null ? _operationContext.ClaimsPrincipal : null;
                }
            }
        }

        /// <summary>
        /// Whether it is a http web request from local IIS server;
        /// or it is from a WCF end point implemented by wcf framework.
        /// </summary>
        /// <returns></returns>
        protected bool IsNormalHttpRequest()
        {
            // A request whose ContentType contains application/soap is treated as a WCF call and
            // sent to the operation-context path even though an HttpContext exists.
            if (HttpContext != null && HttpContext.Request != null && !HttpContext.Request.ContentType.Contains("application/soap"))
            {
                return true;
            }
            return false;
        }

        protected string GetIpAddressFromHttpRequest()
        {
            if (!string.IsNullOrEmpty(HttpContext.Request.UserHostAddress) && IPAddress.TryParse(HttpContext.Request.UserHostAddress, out IPAddress ipAddress))
            {
                if (IPAddress.IsLoopback(ipAddress))
                {
                    return IpAddressHostResolver.GetLocalIpAddress().ToString();
                }
                return ipAddress.ToString();
            }

            return HttpContext.Request.UserHostAddress;
        }

        protected string GetIpAddressFromOperationContext()
        {
            // Returns null when there is no operation context, no incoming properties, or no
            // RemoteEndpointMessageProperty under its standard name.
            IOperationContext oc = OperationContext;

            if (oc == null)
            {
                return null;
            }

            string ipAddress = null;

            MessageProperties properties = oc.IncomingMessageProperties;
            if (properties != null)
            {
                if (properties.TryGetValue(RemoteEndpointMessageProperty.Name, out object endpointMessageProperty))
                {
                    RemoteEndpointMessageProperty endpointProperty = endpointMessageProperty as RemoteEndpointMessageProperty;

                    if (endpointProperty != null)
                    {
                        // An address string that is not an IP is returned as given.
                        if (IPAddress.TryParse(endpointProperty.Address, out IPAddress remoteIp))
                        {
                            ipAddress = IPAddress.IsLoopback(remoteIp) ? IpAddressHostResolver.GetLocalIpAddress().ToString() : remoteIp.ToString();
                        }
                        else
                        {
                            ipAddress = endpointProperty.Address;
                        }
                    }
                }
            }
            return ipAddress;
        }

        /// <summary>
        /// Replaces any cached or ambient operation context with a wrapper around the one supplied.
        /// </summary>
        protected void SetOperationContext(System.ServiceModel.OperationContext operationContext)
        {
            OperationContext = new OperationContextWrapper(operationContext);
        }

        public string IpAddress
        {
            get
            {
                if (IsNormalHttpRequest())
                {
                    return GetIpAddressFromHttpRequest();
                }
                return GetIpAddressFromOperationContext();
            }
        }
    }

}
