namespace Infrastructure.DataContract.Common
{
    using System;
    using System.Globalization;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Helper;
    using Infrastructure.DataContract.Resources.CDM;

    /// <summary>
    /// Extensions of the <see cref="IndicatorRxEntryValidationSignOffDataContract"/> class.
    /// </summary>
    public static class IndicatorRxEntryValidationSignOffDataContractExtensions
    {
        /// <summary>
        /// Converts an "Indicator Rx entry validation sign off" data contract to its database value.
        /// </summary>
        /// <param name="indicatorRxEntryValidationSignOff">The "Indicator Rx entry validation sign off" data contract.</param>
        /// <returns>The database complete value.</returns>
        public static string ToDatabaseValue(this IndicatorRxEntryValidationSignOffDataContract indicatorRxEntryValidationSignOff)
        {
            // Type as an int first, then date, then both flags, which matches the four-part layout
            // the string constructor expects.
            return indicatorRxEntryValidationSignOff == null ? (string)null : $"{(int)indicatorRxEntryValidationSignOff.IndicatorRxEntryValidationSignOffType}/{indicatorRxEntryValidationSignOff.IndicatorRxEntryValidationSignOffStartDate}/{indicatorRxEntryValidationSignOff.IndicatorRxEntryValidationSignOffNotifyAtRefill}/{indicatorRxEntryValidationSignOff.IndicatorRxEntryValidationSignOffEnableForRefill}";
        }

        /// <summary>
        /// Gets the "Indicator Rx entry validation sign off" displayable value.
        /// </summary>
        /// <param name="indicatorRxEntryValidationSignOff">The "Indicator Rx entry validation sign off" data contract.</param>
        /// <returns>The "Indicator Rx entry validation sign off" displayable value.</returns>
        public static string GetDisplayableValue(this IndicatorRxEntryValidationSignOffDataContract indicatorRxEntryValidationSignOff)
        {
            return indicatorRxEntryValidationSignOff == null ? (string)null : GetDisplayableValue(indicatorRxEntryValidationSignOff.IndicatorRxEntryValidationSignOffType, indicatorRxEntryValidationSignOff.IndicatorRxEntryValidationSignOffStartDate, indicatorRxEntryValidationSignOff.IndicatorRxEntryValidationSignOffNotifyAtRefill, indicatorRxEntryValidationSignOff.IndicatorRxEntryValidationSignOffEnableForRefill);
        }

        /// <summary>
        /// Gets the "Indicator Rx entry validation sign off" displayable value.
        /// </summary>
        /// <param name="indicatorRxEntryValidationSignOffType">The "Indicator Rx entry validation sign off" indicator.</param>
        /// <param name="indicatorRxEntryValidationSignOffStartDate">The "Indicator Rx entry validation sign off" start date.</param>
        /// <param name="indicatorRxEntryValidationSignOffNotifyAtRefill">The "Indicator Rx entry validation sign off notify at refill" indicator.</param>
        /// <param name="indicatorRxEntryValidationSignOffEnableForRefill">The "Indicator Rx entry validation sign off enable for refill" indicator.</param>
        /// <param name="cultureInfo">The transaltion culture (optional).</param>
        /// <returns>The "Indicator Rx entry validation sign off" displayable value.</returns>
        public static string GetDisplayableValue(MissingRxEntryValidationSignOff? indicatorRxEntryValidationSignOffType, string indicatorRxEntryValidationSignOffStartDate, bool indicatorRxEntryValidationSignOffNotifyAtRefill, bool indicatorRxEntryValidationSignOffEnableForRefill, CultureInfo cultureInfo = null)
        {
            // Only a missing type gives null; an empty date still gives text.
            if (!indicatorRxEntryValidationSignOffType.HasValue)
            {
                return (string)null;
            }

            var cultureForTranslation = cultureInfo ?? CultureInfo.CurrentUICulture;

            var notification = indicatorRxEntryValidationSignOffNotifyAtRefill ? IndicatorRxEntryValidationSignOffDataContractRes.Notify : IndicatorRxEntryValidationSignOffDataContractRes.NoNotification;

            var refillAllowed = indicatorRxEntryValidationSignOffEnableForRefill ? IndicatorRxEntryValidationSignOffDataContractRes.EnableForRefill : IndicatorRxEntryValidationSignOffDataContractRes.DisableForRefill;

            if (!string.IsNullOrEmpty(indicatorRxEntryValidationSignOffStartDate))
            {
                // With a date: "(2024-01-01 - notification - refill) type"; the notification and
                // refill texts use the current UI culture, and only the type uses
                // cultureForTranslation.
                return $"({indicatorRxEntryValidationSignOffStartDate} - {notification} - {refillAllowed}) {EnumHelper.GetLocalizedText(indicatorRxEntryValidationSignOffType.Value, cultureForTranslation)}";
            }
            else
            {
                return $"{notification} - {refillAllowed} - {EnumHelper.GetLocalizedText(indicatorRxEntryValidationSignOffType.Value, cultureForTranslation)}";
            }
        }

        /// <summary>
        /// Checks if the signing behavior must be bypassed for the checked service 'IsIndicatorContentContainerValidationSignOffMissingForService'.
        /// </summary>
        /// <param name="indicatorRxEntryValidationSignOff">The "Indicator Rx entry validation sign off".</param>
        /// <param name="creationDate">Creation date of the prescription.</param>
        /// <returns>True or false.</returns>
        public static bool ShouldBypassValidationSignOffForService(this IndicatorRxEntryValidationSignOffDataContract indicatorRxEntryValidationSignOff, DateTime creationDate)
        {
            // For the system, prescription is always in order, signature is not needed.
            if (indicatorRxEntryValidationSignOff == null)
            {
                // No setting at all means sign-off is never required.
                return true;
            }

            // For the system, prescription is always in order, signature is not needed, the obligation didn't start yet.
            if (string.IsNullOrWhiteSpace(indicatorRxEntryValidationSignOff.IndicatorRxEntryValidationSignOffStartDate))
            {
                // A blank start date means the obligation has not started.
                return true;
            }

            // If the date of the prescription is between the start date of the obligation
            if (DateTime.TryParse(indicatorRxEntryValidationSignOff.IndicatorRxEntryValidationSignOffStartDate, out var indicatorRxEntryValidationSignOffStartDate) && creationDate > DateTime.MinValue && creationDate >= indicatorRxEntryValidationSignOffStartDate)
            {
                // Sign-off is required only when the date parses and the prescription was created
                // on or after it; DateTime.MinValue counts as an unknown creation date and is
                // bypassed.
                return false;
            }

            return true;
        }
    }
}
