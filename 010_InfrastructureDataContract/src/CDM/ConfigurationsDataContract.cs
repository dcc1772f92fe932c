/*
 * A named list of configuration contracts; the second constructor copies the given sequence into
 * the new list and, like List<T>, throws on null.
 */
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Resources.CDM;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Infrastructure.DataContract.CDM
{
    public class ConfigurationsDataContract : List<ConfigurationDataContract>
    {
        public ConfigurationsDataContract() { }
        public ConfigurationsDataContract(IEnumerable<ConfigurationDataContract> configs) : base(configs) { }
    }
}
