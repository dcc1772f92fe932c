/*
 * Maps service interfaces to implementations for a Unity registry and chooses the INodeCouncil
 * implementation by whether the Redis cache is in use. After the base configuration runs, it also
 * registers the closed ChannelFactory type so Unity builds it through its single-string
 * constructor.
 */
using Infrastructure.Cache.Redis;
using Infrastructure.Server.Cache;
using Infrastructure.Server.Common;
using Infrastructure.Server.Facades;
using Infrastructure.Server.Interface;
using Infrastructure.Server.Interface.Repository;
using Infrastructure.Server.Interface.Session;
using Infrastructure.Server.InputContextParameters;
using Infrastructure.Server.Repository;
using Infrastructure.Server.Web;
using Microsoft.Practices.Unity.InterceptionExtension;

using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Web;
using System.Web.Caching;
using Unity;
using Unity.Injection;
using UnityConfiguration;

namespace Infrastructure.Server
{
    public class BusinessRegistry : UnityRegistry
    {
        public BusinessRegistry()
        {
            // These mappings are declared when the registry is constructed. Configure then runs
            // against a container that is passed in.
            Register<ISsrsReportRepository, SsrsReportRepository>();
            Register<ICookieHelper, CookieHelper>();
            Register<IChannelFactory<IServerSecurityTokenCache>, ChannelFactory<IServerSecurityTokenCache>>();
            Register<ICallHandler, FacadeCallHandler>();
            Register<ITransactionHandler, TransactionRules>();
            Register<IInputContextParameter, InputContextParameter>();

            // The cache check runs once, in the constructor. A later change to the cache setting
            // does not alter which INodeCouncil mapping this instance declares.
            if (RedisConnectionHelper.IsUsingCache())
            {
                Register<INodeCouncil, NodeCouncilCache>();                
            }
            else
            {
                Register<INodeCouncil, NodeCouncilMemory>();
            }
        }

        /// <summary>
        /// Builds the security token cache channel factory through its endpoint-name constructor,
        /// so the name that NonHttpConnectionHelper passes as a string override selects the
        /// configured endpoint.
        /// </summary>
        public override void Configure(IUnityContainer container)
        {
            // The base configuration runs first. The RegisterType call after it then adds the
            // constructor choice for the ChannelFactory type.
            base.Configure(container);

            container.RegisterType<ChannelFactory<IServerSecurityTokenCache>>(new InjectionConstructor(typeof(string)));
        }
    }
}
