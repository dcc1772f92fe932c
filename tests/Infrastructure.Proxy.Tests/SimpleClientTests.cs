using System.Collections.Generic;
using Infrastructure.Common.Context;
using Infrastructure.Interface;
using Pharmacy.DataContract.Help;
using Unity;
using Xunit;

namespace Infrastructure.Proxy.Tests
{
    /// <summary>
    /// A help service channel that fails its calls while Failing is set.
    /// </summary>
    public class HelpChannel : EchoChannel, IHelpService
    {
        public HelpChannel(int number, bool failing) : base(number, failing)
        {
        }

        public HelpServiceMessageContractResponse GetHelpUrl(HelpServiceMessageContract request)
        {
            return new HelpServiceMessageContractResponse { Url = Echo("help") };
        }

        public HelpServiceAllUrlContractResponse GetAllHelpUrls(HelpServiceMessageContract helpServiceMessageContract)
        {
            return new HelpServiceAllUrlContractResponse();
        }
    }

    /// <summary>
    /// A simple client as the programs resolve it: it checks the session, repairs its channel and
    /// calls through ServiceRepair.
    /// </summary>
    public class SimpleClientTests
    {
        private readonly List<HelpChannel> _channels = new List<HelpChannel>();

        private IUnityContainer Container(IUserContextSensitive session)
        {
            var container = new UnityContainer();
            container.RegisterInstance(session);
            // The first channel resolved fails, as a channel whose server went away.
            container.RegisterFactory<IHelpService>(c =>
            {
                var channel = new HelpChannel(_channels.Count + 1, _channels.Count == 0);
                _channels.Add(channel);
                return channel;
            });
            return container;
        }

        [Fact]
        public void AFailedCallAbortsTheChannel_AndIsAnsweredOnANewOne_WhichLaterCallsKeep()
        {
            var client = new HelpServiceSimpleClient(Container(new UserContextSensitive()));

            Assert.Equal("help:2", client.GetHelpUrl(new HelpServiceMessageContract()).Url);
            Assert.True(_channels[0].Aborted);

            Assert.Equal("help:2", client.GetHelpUrl(new HelpServiceMessageContract()).Url);
            Assert.Equal(2, _channels.Count);
        }

        [Fact]
        public void OutsideAnActiveSession_NothingIsCalled()
        {
            var session = new UserContextSensitive();
            var client = new HelpServiceSimpleClient(Container(session));
            session.Logout();

            Assert.Null(client.GetHelpUrl(new HelpServiceMessageContract()));
            Assert.False(_channels[0].Aborted);
            Assert.Single(_channels);
        }
    }
}
