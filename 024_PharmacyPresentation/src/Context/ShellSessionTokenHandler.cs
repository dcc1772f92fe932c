/*
 * Gives the base SessionTokenHandler its user context by resolving IUserContext from the Unity
 * container registered with the service locator. The caller's parameter override is passed through
 * to that resolution.
 */
using Infrastructure.Client.Security;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;
using CommonServiceLocator;
using Unity;
using Unity.Resolution;

namespace Pharmacy.Presentation.Context
{
    public class ShellSessionTokenHandler : SessionTokenHandler
    {
        public ShellSessionTokenHandler(IConfigurationReader configurationReader) : base(configurationReader)
        {
        }

        protected override IUserContext GetUserContext(ParameterOverride p)
        {
            return ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IUserContext>(p);
        }
    }
}
