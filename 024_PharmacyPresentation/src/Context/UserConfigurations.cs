/*
 * A Guid-keyed dictionary of configuration contracts that also records an owner identifier.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Context
{
    public class UserConfigurations : Dictionary<Guid, ConfigurationDataContract>
    {
        public Guid OwnerUniqueId { get; set; }
    }
}
