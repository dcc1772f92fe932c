using System.IdentityModel.Tokens;
using Infrastructure.Client.Security;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;
using CommonServiceLocator;
using Unity;
using Unity.Resolution;

namespace Pharmacy.Presentation
{
    /// <summary>
    /// Token handler that builds the UserContext off the Generic XML Token.  This
    /// replaces the base TokenHandler.GetUserContext.
    /// </summary>
    public class ShellTokenHandler : TokenHandler
    {
        /// <summary>Initializes a new instance of the <see cref="ShellTokenHandler"></see> class.</summary>
        /// <param name="configurationReader">The configuration reader.</param>
        public ShellTokenHandler(IConfigurationReader configurationReader)
            : base(configurationReader)
        {
            
        }

        /// <summary>Gets the user context.</summary>
        /// <param name="token">The token.</param>
        /// <returns>The IUserContext</returns>
        protected override IUserContext GetUserContext(GenericXmlSecurityToken token)
        {
            // The parameter name must match the "token" constructor parameter of the registered
            // IUserContext, or Unity will not apply the override.
            ParameterOverride overrideToken = new ParameterOverride("token", token);
            // Each call resolves a user context through the container with this token injected,
            // replacing how the base handler builds it.
            return ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IUserContext>(overrideToken);
        }
    }
}
