using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.Server.Configuration;
using Infrastructure.Server.Context;
using Infrastructure.Server.InputContextParameters;
using Xunit;

namespace Infrastructure.Server.Tests
{
    public class ConfigurationHelperTests
    {
        private static ConfigurationDataContract Setting(Guid parameter, string value, FormatType formatType)
        {
            return new ConfigurationDataContract
            {
                Value = value,
                Parameter = new ParameterDataContract { UniqueId = parameter, FormatType = formatType }
            };
        }

        [Fact]
        public void ASettingIsTypedByTheFormatOfItsParameter()
        {
            var maximumPost = Guid.NewGuid();
            var configurations = new ConfigurationsDataContract(new[]
            {
                Setting(Guid.NewGuid(), "true", FormatType.Bool),
                Setting(maximumPost, "12", FormatType.Int)
            });

            Assert.Equal(12, ConfigurationHelper.GetConfiguration<int>(configurations, maximumPost));
        }

        [Fact]
        public void TheServiceIsAskedOnceARequestAndAtEachCallOutsideOne()
        {
            var parameter = Guid.NewGuid();
            var reads = 0;
            Func<ReadConfigurationDataContract, ConfigurationDataContract> read = request =>
            {
                reads++;
                return Setting(request.UniqueId, "true", FormatType.Bool);
            };

            GlobalContext.CurrentInputContextParameter = new InputContextParameter { UserUniqueId = Guid.NewGuid() };
            try
            {
                Assert.True(ConfigurationHelperBase.GetConfiguration<bool>(parameter, read));
                Assert.True(ConfigurationHelperBase.GetConfiguration<bool>(parameter, read));
                Assert.Equal(1, reads);
            }
            finally
            {
                GlobalContext.ClearCurrentInputContextParameter();
            }

            Assert.True(ConfigurationHelperBase.GetConfiguration<bool>(parameter, read));
            Assert.Equal(2, reads);
        }
    }
}
