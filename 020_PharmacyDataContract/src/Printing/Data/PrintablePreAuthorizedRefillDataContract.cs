/*
 * Adapts a pre-authorized refill record for printing by turning it into display strings under
 * PrintingMetaData items. The record builds its own recurrence text from the base CultureInfo
 * name. Status and delivery route go through EnumHelper.GetLocalizedText, and the comment passes
 * through unchanged. A missing delivery route stays null instead of being localized.
 */
using System;
using System.Globalization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintablePreAuthorizedRefillDataContract : PrintableDataContract
    {
        /// <summary>
        /// Set once by the constructor and never null after it; every metadata property reads it
        /// directly.
        /// </summary>
        public PreAuthorizedRefillDataContract PreAuthorizedRefillDataContract { get; private set; }

        public PrintablePreAuthorizedRefillDataContract(PreAuthorizedRefillDataContract preAuthorizedRefillDataContract,
            CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo)
            : base(cultureInfo, timeZoneInfo)
        {
            // Rejecting null up front lets the expression-bodied properties dereference the record
            // without null-conditional checks; without it they would throw NullReferenceException
            // at print time instead of here.
            if (preAuthorizedRefillDataContract == null)
            {
                throw new ArgumentNullException(nameof(preAuthorizedRefillDataContract));
            }

            PreAuthorizedRefillDataContract = preAuthorizedRefillDataContract;
        }

        #region Printing MetaData

        /// <summary>
        /// Data range/duration, time of refill.
        /// Example:
        /// For 15 Weeks Starting on Jan27, 2022 Fridays at 9:00:00 AM 
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintablePreAuthorizedRefillRecurrenceCompleteDescription)]
        public string RecurrenceCompleteDescription => PreAuthorizedRefillDataContract.RecurrenceCompleteDescription(CultureInfo.Name);

        /// <summary>
        /// Status 
        /// Canceled, Scheduled etc
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintablePreAuthorizedRefillStatus)]
        public string Status => EnumHelper.GetLocalizedText(PreAuthorizedRefillDataContract.Status);

        /// <summary>
        /// Mode of delivery
        /// Mail, Pickup
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintablePreAuthorizedRefillDeliveryRouteType)]
        public string DeliveryRouteType => PreAuthorizedRefillDataContract.DeliveryRouteType == null
            ? null
            : EnumHelper.GetLocalizedText(PreAuthorizedRefillDataContract.DeliveryRouteType.Value);

        /// <summary>
        /// Pharmacy Notes
        /// Form field: Note 
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PrintablePreAuthorizedRefillComment)]
        public string Comment => PreAuthorizedRefillDataContract.Comment;

        #endregion
    }
}
