/*
 * Parameter for reading a configuration value by its unique id, paired with a default value.
 */
using System;

namespace Infrastructure.DataContract.Parameter
{
    public class GetConfigurationParam
    {
        public GetConfigurationParam(Guid parameterUniqueId, object defaultValue)
        {
            // Rejects a null default when the object is built; the Guid needs no check because it
            // is a value type.
            if (defaultValue == null)
                throw new ArgumentNullException("defaultValue");
            ParameterUniqueId = parameterUniqueId;
            DefaultValue = defaultValue;
        }

        public object DefaultValue { get; set; }
        public Guid ParameterUniqueId { get; set; }
    }
}
