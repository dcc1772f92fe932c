/*
 * Extension methods over balance owing items. They compute the issued total and overall status for
 * a prescription service's array, build localized display text for one item, reset unique ids, and
 * resolve the final release mode. Status builds on TotalQtyIssued. Both text builders share
 * AddSeparatorIfNotEmpty, which joins parts with a line break in multiline format and with " / "
 * otherwise. Labels come from the PrescriptionServiceBalanceOwingItemDataContractRes resource
 * manager in the given culture. A null item or array gives null, zero, NoBalanceOwing or no
 * action, except in FinalReleaseMode, which reads the item without a check.
 */
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Ressource.Prescription;
using System;
using System.Linq;

namespace Pharmacy.DataContract.Prescription
{
    public static class PrescriptionServiceBalanceOwingItemDataContractExtensions
    {
        /// <summary>
        /// Calculates the total quantity issued in all the balance owings for a prescription service.
        /// </summary>
        /// <param name="prescriptionServiceBalanceOwings">The list of balance owings issued to the patient for the prescription service.</param>
        /// <returns></returns>
        public static decimal TotalQtyIssued(this PrescriptionServiceBalanceOwingItemDataContract[] prescriptionServiceBalanceOwings)
        {
            // A null or empty array gives zero instead of letting Sum run on null.
            if (prescriptionServiceBalanceOwings != null && prescriptionServiceBalanceOwings.Any())
            {
                // Adds every QtyIssued; for example, items of 10 and 20 give 30.
                return prescriptionServiceBalanceOwings.Sum(i => i.QtyIssued);
            }

            return decimal.Zero;
        }

        /// <summary>
        /// Gets the status of the balance owing for a prescription service.
        /// </summary>
        /// <param name="prescriptionServiceBalanceOwings">The list of balance owings for a prescription service.</param>
        /// <param name="serviceQty">The ordered quantity of the prescription service.</param>
        /// <returns></returns>
        public static BalanceOwingStatus Status(this PrescriptionServiceBalanceOwingItemDataContract[] prescriptionServiceBalanceOwings,
            decimal? serviceQty)
        {
            // With no items there is nothing to track, whatever the service quantity.
            if (prescriptionServiceBalanceOwings == null || !prescriptionServiceBalanceOwings.Any())
            {
                return BalanceOwingStatus.NoBalanceOwing;
            }

            // Any mismatch counts as in progress, including an issued total above the ordered
            // quantity. Items of 10 and 20 against a serviceQty of 40 or 25 both give InProgress,
            // and a null serviceQty always gives InProgress.
            if (serviceQty == null || prescriptionServiceBalanceOwings.TotalQtyIssued() != serviceQty.Value)
            {
                return BalanceOwingStatus.InProgress;
            }

            // Reached only when the totals match, so items of 10 and 20 against a serviceQty of 30
            // give Completed.
            if (prescriptionServiceBalanceOwings.TotalQtyIssued() == serviceQty.Value)
            {
                return BalanceOwingStatus.Completed;
            }

            return BalanceOwingStatus.NoBalanceOwing;
        }

        /// <summary>
        /// Appends a separator only when text is already present, so results never begin with one.
        /// The separator is Environment.NewLine for MultilineFormat and " / " for every other
        /// format.
        /// </summary>
        private static void AddSeparatorIfNotEmpty(ref string value, BalanceOwingFormatType formatType)
        {
            if (!string.IsNullOrEmpty(value))
            {
                value += formatType == BalanceOwingFormatType.MultilineFormat ? Environment.NewLine : " / ";
            }
        }

        /// <summary>
        /// Builds the text for the balance owing additional details.
        /// </summary>
        /// <param name="prescriptionServiceBalanceOwing">The medication balance owing.</param>
        /// <param name="formatType">The format type.</param>
        /// <param name="cultureInfo">The culture info.</param>
        /// <returns>The balance owing additional details text.</returns>
        public static string BuildBalanceOwingAdditionalDetails(this PrescriptionServiceBalanceOwingItemDataContract prescriptionServiceBalanceOwing,
            BalanceOwingFormatType formatType,
            System.Globalization.CultureInfo cultureInfo)
        {
            if (prescriptionServiceBalanceOwing == null)
            {
                return null;
            }

            string text = String.Empty;

            string releaseModeText;
            // A null ReleaseMode adds no release text. Delivery and Pickup map to their resource
            // strings, and any other enum value throws ArgumentOutOfRangeException.
            if (prescriptionServiceBalanceOwing.ReleaseMode != null)
            {
                switch (prescriptionServiceBalanceOwing.ReleaseMode)
                {
                    case BalanceOwingReleaseMode.Delivery:
                        releaseModeText = PrescriptionServiceBalanceOwingItemDataContractRes.ResourceManager.GetString("Delivery", cultureInfo);
                        break;

                    case BalanceOwingReleaseMode.Pickup:
                        releaseModeText = PrescriptionServiceBalanceOwingItemDataContractRes.ResourceManager.GetString("Pickup", cultureInfo);
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                releaseModeText = string.Empty;
            }

            // A null Charge adds nothing. True uses the Charge resource and false uses NoCharge.
            string chargeText = string.Empty;
            if (prescriptionServiceBalanceOwing.Charge != null)
            {
                if (prescriptionServiceBalanceOwing.Charge.Value == true)
                {
                    chargeText = PrescriptionServiceBalanceOwingItemDataContractRes.ResourceManager.GetString("Charge", cultureInfo);
                }
                else
                {
                    chargeText = PrescriptionServiceBalanceOwingItemDataContractRes.ResourceManager.GetString("NoCharge", cultureInfo);
                }
            }

            // Release and charge text are joined by " / " whatever the format type, and only when
            // both are non-blank.
            String subTotal = releaseModeText + ((!String.IsNullOrWhiteSpace(releaseModeText) && !String.IsNullOrWhiteSpace(chargeText)) ? " / " : "") + chargeText;
            // The patient-advised text uses the format-dependent separator. For example, Pickup,
            // Charge false and PatientInformed true in multiline format give the Pickup text, " /
            // ", the NoCharge text, a line break, then the PatientAdvised text.
            if (prescriptionServiceBalanceOwing.PatientInformed)
            {
                AddSeparatorIfNotEmpty(ref subTotal, formatType);
                subTotal += PrescriptionServiceBalanceOwingItemDataContractRes.ResourceManager.GetString("PatientAdvised", cultureInfo);
            }

            if (!string.IsNullOrEmpty(subTotal))
            {
                text += subTotal;
            }

            return text;
        }

        /// <summary>
        /// Builds the text for the balance owing ordered product.
        /// </summary>
        /// <param name="prescriptionServiceBalanceOwing">The medication balance owing.</param>
        /// <param name="formatType">The format type.</param>
        /// <param name="cultureInfo">The culture info.</param>
        /// <returns>The balance owing ordered product text.</returns>
        public static string BuildBalanceOwingOrderedProduct(this PrescriptionServiceBalanceOwingItemDataContract prescriptionServiceBalanceOwing,
            BalanceOwingFormatType formatType,
            System.Globalization.CultureInfo cultureInfo)
        {
            // Parts are added in a fixed order: ordered date, supplier, order number, received
            // flag. For example, a single-line item with a date, supplier "ABC" and
            // ProductReceived gives "<OrderedProduct> <date> / <Supplier> ABC /
            // <ProductReceived>".
            if (prescriptionServiceBalanceOwing == null)
            {
                return null;
            }

            string text = string.Empty;

            if (prescriptionServiceBalanceOwing.DateOrdered.HasValue)
            {
                // The date is formatted by DateTimeFormatter.GetLocalizedDate for the given
                // culture and follows the OrderedProduct label after a space.
                text += $"{PrescriptionServiceBalanceOwingItemDataContractRes.ResourceManager.GetString("OrderedProduct", cultureInfo)} {DateTimeFormatter.GetLocalizedDate(prescriptionServiceBalanceOwing.DateOrdered, cultureInfo)}";
            }

            // Blank or whitespace-only supplier and order number values are skipped.
            if (!String.IsNullOrWhiteSpace(prescriptionServiceBalanceOwing.Supplier))
            {
                AddSeparatorIfNotEmpty(ref text, formatType);
                text += $"{PrescriptionServiceBalanceOwingItemDataContractRes.ResourceManager.GetString("Supplier", cultureInfo)} {prescriptionServiceBalanceOwing.Supplier}";
            }

            if (!String.IsNullOrWhiteSpace(prescriptionServiceBalanceOwing.OrderNumber))
            {
                AddSeparatorIfNotEmpty(ref text, formatType);
                text += $"{PrescriptionServiceBalanceOwingItemDataContractRes.ResourceManager.GetString("OrderNo", cultureInfo)} {prescriptionServiceBalanceOwing.OrderNumber}";
            }

            if (prescriptionServiceBalanceOwing.ProductReceived)
            {
                AddSeparatorIfNotEmpty(ref text, formatType);
                text += $"{PrescriptionServiceBalanceOwingItemDataContractRes.ResourceManager.GetString("ProductReceived", cultureInfo)}";
            }

            return text;
        }

        /// <summary>
        /// Sets the item's UniqueId and the UniqueId of every non-null signature to Guid.Empty, but
        /// leaves Id unchanged. After Clone, this stops the copy from sharing the source's unique
        /// ids. A null item does nothing.
        /// </summary>
        public static void ResetUniqueId(this PrescriptionServiceBalanceOwingItemDataContract prescriptionServiceBalanceOwing)
        {
            if (prescriptionServiceBalanceOwing == null)
            {
                return;
            }

            prescriptionServiceBalanceOwing.UniqueId = Guid.Empty;

            if (prescriptionServiceBalanceOwing.DeliverySignature != null)
            {
                prescriptionServiceBalanceOwing.DeliverySignature.UniqueId = Guid.Empty;
            }

            if (prescriptionServiceBalanceOwing.ContentContainerValidationSignature != null)
            {
                prescriptionServiceBalanceOwing.ContentContainerValidationSignature.UniqueId = Guid.Empty;
            }

            if (prescriptionServiceBalanceOwing.AdditionalDetailsSignature != null)
            {
                prescriptionServiceBalanceOwing.AdditionalDetailsSignature.UniqueId = Guid.Empty;
            }

            if (prescriptionServiceBalanceOwing.ProductOrderedSignature != null)
            {
                prescriptionServiceBalanceOwing.ProductOrderedSignature.UniqueId = Guid.Empty;
            }

            if (prescriptionServiceBalanceOwing.PatientInformedSignature != null)
            {
                prescriptionServiceBalanceOwing.PatientInformedSignature.UniqueId = Guid.Empty;
            }

            if (prescriptionServiceBalanceOwing.ProductReceivedSignature != null)
            {
                prescriptionServiceBalanceOwing.ProductReceivedSignature.UniqueId = Guid.Empty;
            }
        }        
        
        /// <summary>
        /// The item must not be null. A WorkOrderReleaseMode takes priority and sets
        /// isWorkOrderReleaseModeOverride to true. Otherwise the flag stays false and ReleaseMode
        /// is mapped with ToDeliveryRouteType, so a null ReleaseMode returns null.
        /// </summary>
        public static DeliveryRouteType? FinalReleaseMode(this PrescriptionServiceBalanceOwingItemDataContract prescriptionServiceBalanceOwing,
            out bool isWorkOrderReleaseModeOverride)
        {
            isWorkOrderReleaseModeOverride = false;
            if (prescriptionServiceBalanceOwing.WorkOrderReleaseMode != null)
            {
                isWorkOrderReleaseModeOverride = true;
                return prescriptionServiceBalanceOwing.WorkOrderReleaseMode.Value;
            }
            
            return prescriptionServiceBalanceOwing.ReleaseMode?.ToDeliveryRouteType();
        }
    }
}
