using System;
using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.Common.CustomBinding;
using Infrastructure.Common.Configuration;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Security;
using Xunit;

namespace Infrastructure.Common.Tests
{
    public class TokenHandlerTests
    {
        [ServiceContract]
        public interface IProbe
        {
            [OperationContract]
            void Ping();
        }

        private class Reader : IConfigurationReader
        {
            public Dictionary<SecurityChannelType, IEndpointConfiguration> Issuers { get; set; }
            public bool IsSslOffloadBinding { get; set; }
        }

        private class Handler : TokenHandlerBase
        {
            public Handler(IConfigurationReader reader) : base(reader)
            {
            }

            public IEndpointConfiguration IssuedTokenEndpoint(EndpointAddress address)
            {
                return GetIssuedTokenEndPointConfiguration(address);
            }

            public EndpointIdentity Identity()
            {
                return GetIdentity();
            }

            public static void Assign(ChannelFactory factory)
            {
                AssignCertificate(factory);
            }
        }

        private static Reader SslOffloadReader()
        {
            // An address on this machine where no token service listens.
            var address = new EndpointAddress("http://127.0.0.1:9/SecurityTokenService");
            return new Reader
            {
                IsSslOffloadBinding = true,
                Issuers = new Dictionary<SecurityChannelType, IEndpointConfiguration>
                {
                    { SecurityChannelType.UsernameSecurityService, new EndpointConfiguration(new WSHttpBinding(SecurityMode.None), address) },
                    { SecurityChannelType.IssuedTokenSecurityService, new EndpointConfiguration(new WSHttpBinding(SecurityMode.None), address) }
                }
            };
        }

        [Fact]
        public void IssuedTokenEndpoint_BehindSslOffloading_FollowsTheAddressScheme()
        {
            var handler = new Handler(SslOffloadReader());

            var https = handler.IssuedTokenEndpoint(new EndpointAddress("https://127.0.0.1:9/Service"));
            var http = handler.IssuedTokenEndpoint(new EndpointAddress("http://127.0.0.1:9/Service"));

            Assert.Equal(SecurityMode.Transport, ((SslOffloadBinding)https.Binding).SecurityMode);
            Assert.Equal("https", https.Binding.Scheme);
            Assert.Equal(BindingType.IssuedToken, ((SslOffloadBinding)https.Binding).BindingType);
            Assert.Equal(SecurityMode.None, ((SslOffloadBinding)http.Binding).SecurityMode);
            Assert.Equal("http", http.Binding.Scheme);
            Assert.Null(handler.Identity());
        }

        [Fact]
        public void AssignCertificate_UsesTheEmbeddedServiceCertificate()
        {
            var factory = new ChannelFactory<IProbe>(new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:9/probe"));

            Handler.Assign(factory);

            Assert.Contains("CN=localhost", factory.Credentials.ServiceCertificate.DefaultCertificate.Subject);
        }
    }
}
