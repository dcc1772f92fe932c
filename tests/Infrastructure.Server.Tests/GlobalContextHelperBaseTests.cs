using System;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.Server.Context;
using Infrastructure.Server.InputContextParameters;
using Xunit;

namespace Infrastructure.Server.Tests
{
    /// <summary>
    /// Third-party configurations looked up through the input context of the call, read from the
    /// service when the context does not hold them.
    /// </summary>
    public class GlobalContextHelperBaseTests
    {
        private readonly InputContextParameter _input = new InputContextParameter { UserUniqueId = Guid.NewGuid() };

        private static TenantThirdPartyConfigurationDataContract Configuration(Guid thirdParty)
        {
            return new TenantThirdPartyConfigurationDataContract { ThirdParty = new ThirdPartyDataContract { UniqueId = thirdParty } };
        }

        [Fact]
        public void Configurations_OfThirdPartiesNotYetInTheContext_AreRead()
        {
            var cached = Guid.NewGuid();
            var notCached = Guid.NewGuid();
            _input.ThirdPartyConfigurations.Add(Configuration(cached));
            var request = new TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract { ThirdParties = new[] { cached, notCached } };

            using (new CurrentContext(null, null, _input))
            {
                var result = GlobalContextHelperBase.GetTenantThirdPartyConfigurations(request, null, (r, service) => r.ThirdParties.Select(Configuration).ToArray());

                Assert.Contains(result, c => c.ThirdParty.UniqueId == cached);
                Assert.Contains(result, c => c.ThirdParty.UniqueId == notCached);
            }
        }

        [Fact]
        public void Configuration_ByThirdParty_SkipsACachedConfigurationWithoutThirdParty()
        {
            var thirdParty = Guid.NewGuid();
            _input.ThirdPartyConfigurations.Add(new TenantThirdPartyConfigurationDataContract());

            using (new CurrentContext(null, null, _input))
            {
                var result = GlobalContextHelperBase.GetTenantThirdPartyConfigurationByThirdParty(thirdParty, null, (id, service) => Configuration(id));

                Assert.Equal(thirdParty, result.ThirdParty.UniqueId);
            }
        }
    }
}
