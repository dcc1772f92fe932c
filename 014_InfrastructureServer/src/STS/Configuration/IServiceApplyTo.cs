/*
 * A configuration item with a required uri attribute that also serves as its key.
 */
using System;
using System.Configuration;

namespace Infrastructure.Server.STS.Configuration
{
    public interface IServiceApplyTo
    {
        [ConfigurationProperty("uri", IsRequired = true, IsKey = true)]
        string Uri { get; set; }
    }
}
