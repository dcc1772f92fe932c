namespace Infrastructure.DataContract.Common
{
    using System;
    using System.Globalization;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Resources.CDM;

    /// <summary>
    /// Extensions of the <see cref="IndicatorContentContainerValidationSignOffDataContract"/> class.
    /// </summary>
    public static class IndicatorContentContainerValidationSignOffDataContractExtensions
    {
        /// <summary>
        /// Converts an "Indicator content container validation sign off" data contract to its database value.
        /// </summary>
        /// <param name="indicatorContentContainerValidationSignOff">The "Indicator content container validation sign off" data contract.</param>
        /// <returns>The database complete value.</returns>
        public static string ToDatabaseValue(this IndicatorContentContainerValidationSignOffDataContract indicatorContentContainerValidationSignOff)
        {
            // Writes all three parts with the type as an int, e.g. "True/2024-01-01/1", which the
            // string constructor reads back; bool.ToString gives "True", and bool.TryParse ignores
            // case.
            return indicatorContentContainerValidationSignOff == null ? (string)null : $"{indicatorContentContainerValidationSignOff.IndicatorContentContainerValidationSignOff.ToString()}/{indicatorContentContainerValidationSignOff.IndicatorContentContainerValidationSignOffStartDate}/{(int)indicatorContentContainerValidationSignOff.IndicatorContentContainerValidationSignOffType}";
        }

        /// <summary>
        /// Gets the "Indicator content container validation sign off" displayable value.
        /// </summary>
        /// <param name="indicatorContentContainerValidationSignOff">The "Indicator content container validation sign off" data contract.</param>
        /// <returns>The "Indicator content container validation sign off" displayable value.</returns>
        public static string GetDisplayableValue(this IndicatorContentContainerValidationSignOffDataContract indicatorContentContainerValidationSignOff)
        {
            return indicatorContentContainerValidationSignOff == null ? (string)null : GetDisplayableValue(indicatorContentContainerValidationSignOff.IndicatorContentContainerValidationSignOff, indicatorContentContainerValidationSignOff.IndicatorContentContainerValidationSignOffStartDate, indicatorContentContainerValidationSignOff.IndicatorContentContainerValidationSignOffType);
        }

        /// <summary>
        /// Gets the "Indicator content container validation sign off" displayable value.
        /// </summary>
        /// <param name="indicatorContentContainerValidationSignOff">The "Indicator content container validation sign off" indicator.</param>
        /// <param name="indicatorContentContainerValidationSignOffStartDate">The "Indicator content container validation sign off" start date.</param>
        /// <param name="indicatorContentContainerValidationSignOffType">The "Indicator content container validation sign off" type.</param>
        /// <param name="cultureInfo">The transaltion culture (optional).</param>
        /// <returns>The "Indicator content container validation sign off" displayable value.</returns>
        public static string GetDisplayableValue(bool indicatorContentContainerValidationSignOff, string indicatorContentContainerValidationSignOffStartDate, MissingContentContainerValidationSignOff indicatorContentContainerValidationSignOffType, CultureInfo cultureInfo = null)
        {
            // The resource text is read in the current UI culture; cultureForTranslation is not
            // passed to it.
            var value = indicatorContentContainerValidationSignOff ? IndicatorContentContainerValidationSignOffDataContractRes.TrueValue : IndicatorContentContainerValidationSignOffDataContractRes.FalseValue;

            var cultureForTranslation = cultureInfo ?? CultureInfo.CurrentUICulture;

            var signOffType = string.Empty;
            switch (indicatorContentContainerValidationSignOffType)
            {
                case MissingContentContainerValidationSignOff.NoNotification:
                    signOffType = IndicatorContentContainerValidationSignOffDataContractRes.NoNotification;
                    break;
                case MissingContentContainerValidationSignOff.NotifyAndCancelRefill:
                    signOffType = IndicatorContentContainerValidationSignOffDataContractRes.NotifyAndCancelRefill;
                    break;
                case MissingContentContainerValidationSignOff.NotifyAndAllowSigningPreviousDispenseAfterRefill:
                    signOffType = IndicatorContentContainerValidationSignOffDataContractRes.NotifyAndAllowSigningPreviousDispenseAfterRefill;
                    break;
                default:
                    // A type with no case here throws, so a new enum member needs its own case
                    // before it can be displayed.
                    throw new ArgumentOutOfRangeException(nameof(indicatorContentContainerValidationSignOffType));
            }

            // With a date: "(2024-01-01 - type) value"; without: "type - value".
            if (!string.IsNullOrEmpty(indicatorContentContainerValidationSignOffStartDate))
            {
                return $"({indicatorContentContainerValidationSignOffStartDate} - {signOffType}) {value}";
            }
            else
            {
                return $"{signOffType} - {value}";
            }
        }

        /// <summary>
        /// Checks if the signing behavior must be bypassed for the checked service 'IsIndicatorContentContainerValidationSignOffMissingForService'.
        /// </summary>
        /// <param name="indicatorContentContainerValidationSignOff">The "Indicator content container validation sign off".</param>
        /// <param name="creationDate">Creation date of the prescription.</param>
        /// <returns>True or false.</returns>
        public static bool ShouldBypassValidationSignOffForService(this IndicatorContentContainerValidationSignOffDataContract indicatorContentContainerValidationSignOff, DateTime creationDate)
        {
            // For the system, prescription is always in order, signature is not needed.
            if (indicatorContentContainerValidationSignOff == null)
            {
                // No setting at all means the sign-off is never required.
                return true;
            }

            // For the system, prescription is always in order, signature is not needed, the obligation didn't start yet.
            if (string.IsNullOrWhiteSpace(indicatorContentContainerValidationSignOff.IndicatorContentContainerValidationSignOffStartDate))
            {
                // Blank start date means the obligation has not started, so it is bypassed.
                return true;
            }

            // If the date of the prescription is between the start date of the obligation
            if (DateTime.TryParse(indicatorContentContainerValidationSignOff.IndicatorContentContainerValidationSignOffStartDate, out var indicatorContentContainerValidationSignOffStartDate) && creationDate > DateTime.MinValue && creationDate >= indicatorContentContainerValidationSignOffStartDate)
            {
                // Sign-off is required only when the start date parses and the prescription was
                // created on or after it; DateTime.MinValue is read as an unknown creation date
                // and is bypassed.
                return false;
            }

            // Unparsable start dates and prescriptions created before the start date both skip
            // sign-off.
            return true;
        }
    }
}
