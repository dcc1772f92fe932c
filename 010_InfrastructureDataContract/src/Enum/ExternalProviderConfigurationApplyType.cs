/*
 * How an external provider configuration applies: None at 0, or always applied with or without
 * sending, at 1 and 2.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.ExternalProviderConfigurationApplyType))]
    public enum ExternalProviderConfigurationApplyType
    {
        None = 0,
        AlwaysApplyWithSend = 1,
        AlwaysApplyWithoutSend = 2,
    }
}
