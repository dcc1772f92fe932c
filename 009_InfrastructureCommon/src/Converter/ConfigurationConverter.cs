using System;
using System.Globalization;
using Infrastructure.DataContract.CDM;

namespace Infrastructure.Common.Converter
{
    /// <summary>
    /// Turns a configuration into its typed value, by the format type of its parameter.
    /// </summary>
    public class ConfigurationConverter
    {
        /// <summary>
        /// A null configuration gives null; the other arguments are not used.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var configuration = value as ConfigurationDataContract;
            if (configuration == null)
            {
                return null;
            }

            return FormatTypeConverter.Convert(configuration.Parameter.FormatType, configuration.Value);
        }
    }
}
