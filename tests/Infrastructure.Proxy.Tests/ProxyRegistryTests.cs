using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Infrastructure.Interface;
using Unity;
using Unity.Resolution;
using Xunit;

namespace Infrastructure.Proxy.Tests
{
    public class ProxyRegistryTests
    {
        [Fact]
        public void ChannelFactory_ResolvedWithAnEndpointName_IsBuiltForThatConfiguredEndpoint()
        {
            var container = new UnityContainer();
            new ProxyRegistry().Configure(container);

            // The same resolve NonHttpConnectionHelper.CreateFactory makes.
            var factory = container.Resolve<IChannelFactory<IReportDataProcessingService>>(new DependencyOverride<string>("ReportDataProcessingServiceEndpoint"));

            Assert.Equal(new Uri("net.tcp://localhost:8732/ReportDataProcessing"), ((ChannelFactory)factory).Endpoint.Address.Uri);
        }
    }
}
