using System.IdentityModel.Claims;
using System.IdentityModel.Tokens;
using System.Net.Http.Headers;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Security;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Server.Web.Security
{
    /// <summary>
    /// This class to be used for HTTPRequest claim and token creation
    /// </summary>
    public class HttpTokenHandler : TokenHandlerBase
    {
        /// <summary>
        /// Constructor that creates the token handler using config reader
        /// </summary>
        /// <param name="configurationReader"></param>
        public HttpTokenHandler(IConfigurationReader configurationReader)
            : base(configurationReader)
        {
        }

        /// <summary>
        /// Issuse the token for the given user credential.
        /// </summary>
        /// <param name="userCredential"></param>
        /// <returns></returns>
        public SecurityToken Issue(UserCredential userCredential, out string token)
        {
            // Only the user credential is passed in, and the user-name endpoint configuration
            // decides how the token is built.
            var tokenParamters = new TokenParameters(null, userCredential, null)
            {
                EndPointConfiguration = GetUserNameEndPointConfiguration()
            };

            var generatedToken = Issue(tokenParamters);
            // The raw token XML goes out through the out parameter before the null check, so a
            // failed issue gives null there as well.
            token = generatedToken?.TokenXml.OuterXml;

            if (generatedToken == null)
            {
                return null;
            }

            // The issued token is read back into a SecurityToken form for the caller.
            return Infrastructure.Common.Context.SecurityTokenReader.Read(generatedToken);
        }
    }
}
