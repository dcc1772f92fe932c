/*
 * Contract giving an endpoint configuration for each security channel type, plus a flag for SSL
 * offload binding.
 */
using System.Collections.Generic;
using Infrastructure.Common.Enums;

namespace Infrastructure.Common.Interfaces
{
    public interface IConfigurationReader
    {
        Dictionary<SecurityChannelType, IEndpointConfiguration> Issuers { get; }
        bool IsSslOffloadBinding { get; set; }
    }
}
