using Infrastructure.Interface;
using Infrastructure.Interface.Diagnostic;
using Infrastructure.Proxy.Logger.DiagnosticManager;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Unity;
using Unity.Injection;
using UnityConfiguration;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Represents prox dependency registration.
    /// </summary>
    public class ProxyRegistry : UnityRegistry
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProxyRegistry()
        {
            // Each registration maps an interface to the concrete type Unity builds on resolve.
            Register<IDiagnosticLogService, DiagnosticLogServiceClient>();

            Register<DataContract.Interface.IApplicationLogger, Logger.ApplicationLogger>();

            // The WCF ChannelFactory is registered against its interface so consumers can resolve
            // a factory for these contracts. Configure below picks its constructor.
            Register<IChannelFactory<IReportDataProcessingService>, ChannelFactory<IReportDataProcessingService>>();
            
            Register<IChannelFactory<ICommerceInitializationProcessingService>, ChannelFactory<ICommerceInitializationProcessingService>>();
        }

        #endregion

        /// <summary>
        /// Builds each channel factory through its endpoint-name constructor, so the name that
        /// NonHttpConnectionHelper passes as a string override selects the configured endpoint.
        /// </summary>
        public override void Configure(IUnityContainer container)
        {
            base.Configure(container);

            container.RegisterType<ChannelFactory<IReportDataProcessingService>>(new InjectionConstructor(typeof(string)));
            container.RegisterType<ChannelFactory<ICommerceInitializationProcessingService>>(new InjectionConstructor(typeof(string)));
        }
    }
}
