/*
 * Wraps each WCF call made through the channel in an operation context scope whose outgoing HTTP
 * request carries an Authorization header built from a token, plus a PersistConnection=True
 * cookie. GetContext opens the scope and asks GetToken for the token and its scheme. Execute and
 * ExecuteOneWay then hand the channel, the delegate's method, the single request and the scope to
 * the service call manager inherited from SimplexClientBase. When the call surfaces a
 * TargetInvocationException, BuildErrorMessage adds diagnostics about the credential token and
 * outgoing headers, and the exception is rethrown with the same inner exception.
 */
using System;
using System.Net;
using System.Net.Http.Headers;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Text.RegularExpressions;
using Infrastructure.Common.Context;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common.Service
{
    /// <summary>
    /// T must carry ServiceContractAttribute, either directly or inherited; the constructor checks
    /// this.
    /// </summary>
    public class CredentialChannel<T> : SimplexClientBase<T> where T : class, IClientChannel
    {
        protected OperationContextScope GetContext()
        {
            // The scope must be created before anything else, because it makes
            // OperationContext.Current point at this channel's context, which the property
            // assignment below writes into.
            var scope = new OperationContextScope(Channel);
            TokenType tokenType;
            var uncompressedToken = GetToken(out tokenType);
            var msgProperty = new HttpRequestMessageProperty();
            // The token type's enum name becomes the scheme, so Windows gives a header value of
            // the form "Windows <token>".
            var authHeader = new AuthenticationHeaderValue(tokenType.ToString(), uncompressedToken);
            msgProperty.Headers.Add(HttpRequestHeader.Authorization, authHeader.ToString());
            msgProperty.Headers.Add(HttpRequestHeader.Cookie, _persistCookie.ToString());
            // Registering the property under HttpRequestMessageProperty.Name is what makes the
            // HTTP transport send these headers. The caller must dispose the returned scope to
            // restore the previous context.
            OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = msgProperty;
            return scope;
        }
   
        /// <summary>
        /// Tries three sources in order: the current security context's compressed token, which
        /// also supplies the token mode; then the provider's credential token, Base64-encoded from
        /// its bytes; then the provider's compressed token. Only the first source changes tokenMode
        /// from Windows, and the result is null when none of them yields a value.
        /// </summary>
        protected string GetToken(out TokenType tokenMode)
        {
            tokenMode = TokenType.Windows;
            // have we got context or we have to go back to get a new one ?
            if (SecurityContext.Current != null && SecurityContext.Current.UserContext != null && !string.IsNullOrEmpty(SecurityContext.Current.UserContext.CompressedToken))
            {
                tokenMode = SecurityContext.Current.UserContext.ContextToken.TokenMode;
                return SecurityContext.Current.UserContext.CompressedToken;
            }
            if (_serviceCredential.GetCredentialToken() != null)
            {
                var compressedToken = Convert.ToBase64String(_serviceCredential.GetCredentialToken().CompressedToken);
                return compressedToken;
            }
            var token = _serviceCredential.GetCompressedToken();
            if (token != null) return token;
            return null;
        }


        private readonly IServiceCredentialProvider _serviceCredential;
        private const string Persistconnection = "PersistConnection";

        /// <summary>
        /// One instance is reused for every call, and its ToString yields PersistConnection=True
        /// for the Cookie header.
        /// </summary>
        private readonly Cookie _persistCookie;

        /// <summary>
        ///   Initializes a new instance of the <see cref = "CredentialChannel{T}" /> class.
        /// </summary>
        public CredentialChannel(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory)
        {
            // A contract type without the attribute fails here, at construction, rather than on
            // its first call.
            var attr = typeof(T).GetCustomAttributes(typeof(ServiceContractAttribute), true) as ServiceContractAttribute[];
            if (attr == null || attr.Length == 0)
            {
                throw new InvalidMessageContractException(String.Format("Interface {0} must have a ServiceContractAttribute.", typeof(T)));
            }
            _serviceCredential = serviceCredential;
            _persistCookie = new Cookie(Persistconnection, bool.TrueString);
        }

     
        protected override TResponse Execute<TRequest, TResponse>(ExecuteServiceCallDelegate<TRequest, TResponse> callServiceDelegate, TRequest request)
        {
            // The scope is disposed after the call, even when the call throws, so the attached
            // headers never outlive a single call.
            using (var scope = GetContext())
                {
                    try
                    {
                        return (TResponse)ServiceCallManager.Execute(Channel, callServiceDelegate.Method, new object[] { request }, scope, Endpoint.Address);
                    }
                    catch (TargetInvocationException ex)
                    {
                        // The original inner exception is kept, so callers still see the service's
                        // own error while the message gains the debug block.
                        throw new TargetInvocationException(BuildErrorMessage(ex), ex.InnerException);
                    }
                }
        }

        protected override void ExecuteOneWay<TRequest>(ExecuteServiceCallOneWayDelegate<TRequest> callServiceDelegate, TRequest request)
        {
            using (var scope = GetContext())
                {
                    try
                    {
                        ServiceCallManager.Execute(Channel, callServiceDelegate.Method, new object[] { request }, scope, Endpoint.Address);
                        return;
                    }
                    catch (TargetInvocationException ex)
                    {
                        throw new TargetInvocationException(BuildErrorMessage(ex), ex.InnerException);
                    }
                }
        }

        /// <summary>
        /// Starts from the original message and a DEBUG INFO banner. It then reports whether the
        /// token XML, the ToString text of the compressed bytes, and their Base64 form contain CR,
        /// LF or CRLF, and appends the token and every outgoing message header. It runs inside the
        /// catch while the scope from GetContext is still active, so OperationContext.Current is
        /// set when the headers are listed.
        /// </summary>
        private string BuildErrorMessage(TargetInvocationException ex)
        {
            var message = new StringBuilder(ex.Message + "\n\n-----DEBUG INFO----\n");
            var newLineRegexPattern = new Regex("(\r\n|\r|\n)");
            var credentialToken = _serviceCredential.GetCredentialToken();
            // Concatenating a null leaves just the label, for example "CarriageReturnInToken: "
            // when there is no credential token.
            message.AppendLine("CarriageReturnInToken: " + (credentialToken == null || credentialToken.Token == null ? null : newLineRegexPattern.IsMatch(credentialToken.Token.TokenXml.OuterXml).ToString()));
            message.AppendLine("CarriageReturnInCompressToken: " + (credentialToken == null || credentialToken.CompressedToken == null ? null : newLineRegexPattern.IsMatch(credentialToken.CompressedToken.ToString()).ToString()));
            message.AppendLine("CarriageReturnInConvertedCompressToken: " + (credentialToken == null || credentialToken.CompressedToken == null ? null : newLineRegexPattern.IsMatch(Convert.ToBase64String(credentialToken.CompressedToken)).ToString()));
            message.AppendLine("SecurityToken(\n" + (credentialToken == null ? null : credentialToken.Token));
            message.AppendLine("OutgoingMessageHeaders(");
            foreach (var item in OperationContext.Current.OutgoingMessageHeaders)
            {
                message.AppendLine(item.ToString());
            }
            message.AppendLine(")");
            return message.ToString();
        }

      
    }
}
