using System;

namespace Infrastructure.Common.Exception
{
    /// <summary>
    /// A view model was asked to navigate by a request form that it no longer supports.
    /// </summary>
    public class RequestNavigateDeprecatedException : System.Exception
    {
        public RequestNavigateDeprecatedException(Type viewModelType, string requestType)
            : base(string.Format("{0} no longer supports the navigation request {1}.", viewModelType?.FullName, requestType))
        {
            ViewModelType = viewModelType;
            RequestType = requestType;
        }

        /// <summary>
        /// The view model that refused the request.
        /// </summary>
        public Type ViewModelType { get; private set; }

        /// <summary>
        /// The request that was refused.
        /// </summary>
        public string RequestType { get; private set; }
    }
}
