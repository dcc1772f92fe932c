namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Extensions methods for device configuration datacontract to simplify the null management
    /// </summary>
    public static class DeviceConfigurationDataContractExtensions
    {
        /// <summary>
        /// Returns null if <see cref="DeviceConfigurationDataContract.Value"/> is <see cref="DeviceConfigurationDataContract.EmptyValue"/> or null
        /// </summary>
        /// <param name="deviceConfiguration">Device configuration instance</param>
        /// <returns>Null if the device configuration value is empty otherwise the device configuration value</returns>
        public static string ActualValue(this DeviceConfigurationDataContract deviceConfiguration)
        {
            // Both a missing configuration and the EmptyValue marker give null, so callers need
            // only one null check. A null Value is returned as null by the next line.
            if (deviceConfiguration == null || deviceConfiguration.Value == DeviceConfigurationDataContract.EmptyValue)
            {
                return null;
            }

            return deviceConfiguration.Value;
        }
    }
}
