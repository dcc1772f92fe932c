/*
 * Adds read-only helpers on work orders that derive display text, responsible-party details,
 * payment state and delivery state without changing the order. Most helpers return a neutral value
 * (false, null, Guid.Empty or an empty list) for a null work order instead of throwing. The name
 * helpers share one precedence: the linked portal account first, then the full patient record. The
 * delivery helpers work over the Deliveries list through the per-delivery IsDelivered extension,
 * and WorkOrderStatus maps the coarse Status, together with invoice, prepay mode and route type,
 * onto a detailed status for display.
 */
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.TaskItem.Enum;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ressources = Pharmacy.DataContract.Ressource.Transaction.WorkOrderDataContractRes;


namespace Pharmacy.DataContract.Transaction
{
    public static class WorkOrderDataContractExtensions
    {
        /// <summary>
        /// Any non-Open or missing current invoice yields false, so only an open invoice's
        /// TotalAmount is compared against MaxPaymentAmount.
        /// </summary>
        public static bool CurrentInvoiceExceedsMaxPaymentAmount(this WorkOrderDataContract workOrder)
        {
            if (workOrder?.CurrentInvoice == null)
                return false;

            if (workOrder.CurrentInvoice.Status != ARInvoiceStatus.Open)
                return false;

            return workOrder.TotalAmountExceedsMaxPaymentAmount(workOrder.CurrentInvoice.TotalAmount);
        }

        /// <summary>
        /// A null MaxPaymentAmount means no limit and yields false; otherwise the test is strictly
        /// greater, so with a limit of 100, 100.00 gives false and 100.01 gives true. workOrder
        /// must not be null, since it is dereferenced directly.
        /// </summary>
        public static bool TotalAmountExceedsMaxPaymentAmount(this WorkOrderDataContract workOrder, decimal totalAmount)
        {
            return
                (workOrder.MaxPaymentAmount != null)
                && (totalAmount > workOrder.MaxPaymentAmount.GetValueOrDefault());
        }

        /// <summary>
        /// The order must be in Payment status with AutoCharge prepay mode. With no payments
        /// recorded yet it counts as processing; with payments, it is processing unless
        /// IsAllPaymentInError holds for the list.
        /// </summary>
        public static bool IsPaymentProcessing(this WorkOrderDataContract workOrder, List<ARPaymentDataContract> payments)
        {
            if (workOrder == null)
                return false;

            if (workOrder.Status != Pharmacy.DataContract.TaskItem.WorkOrderStatus.Payment)
                return false;

            if (workOrder.PrePayMode.GetValueOrDefault() != ARPrePayMode.AutoCharge)
                return false;

            if (payments == null || !payments.Any())
                return true;

            return !payments.IsAllPaymentInError();
        }

        /// <summary>
        /// The PharmacyLinkUserAccount main account wins over FullPatient, and null comes back when
        /// neither is set.
        /// </summary>
        public static string ResponsibleFullName(this WorkOrderDataContract workOrder)
        {
            if (workOrder == null)
                return null;

            if (workOrder.PharmacyLinkUserAccount != null)
                return workOrder.PharmacyLinkUserAccount.MainAccountFullName();

            if (workOrder.FullPatient != null)
                return workOrder.FullPatient.FullName();

            return null;
        }

        /// <summary>
        /// Same precedence as ResponsibleFullName, returning only the last name.
        /// </summary>
        public static string ResponsibleLastName(this WorkOrderDataContract workOrder)
        {
            if (workOrder == null)
                return null;

            if (workOrder.PharmacyLinkUserAccount != null)
                return workOrder.PharmacyLinkUserAccount.MainAccountLastName();

            if (workOrder.FullPatient != null)
                return workOrder.FullPatient.LastName;

            return null;
        }

        /// <summary>
        /// Same precedence as ResponsibleFullName, returning only the first name.
        /// </summary>
        public static string ResponsibleFirstName(this WorkOrderDataContract workOrder)
        {
            if (workOrder == null)
                return null;

            if (workOrder.PharmacyLinkUserAccount != null)
                return workOrder.PharmacyLinkUserAccount.MainAccountFirstName();

            if (workOrder.FullPatient != null)
                return workOrder.FullPatient.FirstName;

            return null;
        }

        /// <summary>
        /// Unlike the name helpers, this checks UserAccountGuid and then Patient rather than
        /// PharmacyLinkUserAccount and FullPatient, so the id and the name can come from different
        /// fields. Guid.Empty means no responsible party was found.
        /// </summary>
        public static Guid ResponsibleUniqueId(this WorkOrderDataContract workOrder)
        {
            if (workOrder == null)
                return Guid.Empty;

            if (workOrder.UserAccountGuid != null)
                return workOrder.UserAccountGuid.GetValueOrDefault();

            if (workOrder.Patient != null)
                return workOrder.Patient.UniqueId;

            return Guid.Empty;
        }

        /// <summary>
        /// Only a linked account can be reported as deleted; a responsible party known only through
        /// the patient always yields false.
        /// </summary>
        public static bool IsResponsibleDeleted(this WorkOrderDataContract workOrder)
        {
            return
                (workOrder != null) &&
                (workOrder.PharmacyLinkUserAccount != null) &&
                (workOrder.PharmacyLinkUserAccount.Deleted != null);
        }

        /// <summary>
        /// A null work order gives null, while a work order without a card gives an empty string.
        /// Otherwise the resource format receives the card type text, masked number and formatted
        /// expiry as arguments 0, 1 and 2.
        /// </summary>
        public static string CreditCardDisplay(this WorkOrderDataContract workOrder)
        {
            if (workOrder == null)
                return null;

            return
                (workOrder.PaymentCard == null) ?
                    string.Empty :
                        string.Format(Ressources.CreditCardDisplay, workOrder.PaymentCard.CardType.GetLocalizedText(),
                            workOrder.PaymentCard.MaskedCardNumber, workOrder.PaymentCard.FormattedExpiryDate());
        }

        /// <summary>
        /// Linked means UserAccountGuid has a value; PharmacyLinkUserAccount is not consulted.
        /// </summary>
        public static bool IsLinkedToPatientPortal(this WorkOrderDataContract workOrder)
        {
            return
                (workOrder != null) &&
                (workOrder.UserAccountGuid != null);
        }

        /// <summary>
        /// Defers to IsOpenWorkOrder on the status; a null work order is not open.
        /// </summary>
        public static bool IsOpen(this WorkOrderDataContract workOrder)
        {
            return
                (workOrder != null) &&
                (workOrder.Status.IsOpenWorkOrder());
        }

        /// <summary>
        /// Picks the with- or without-due-date resource format and fills it in the current UI
        /// culture; string.Format renders a null responsible name as empty text.
        /// </summary>
        public static string DisplayText(this WorkOrderDataContract workOrder)
        {
            if (workOrder == null)
                return null;

            var responsibleFullName = workOrder.ResponsibleFullName();

            if (workOrder.DueDate != null)
                return string.Format(Ressources.WorkOrderDescriptionWithDueDate, responsibleFullName, workOrder.WorkOrderNum, workOrder.DueDate.Value.GetLocalizedDateTime(CultureInfo.CurrentUICulture));
                
            return string.Format(Ressources.WorkOrderDescriptionWithoutDueDate, responsibleFullName, workOrder.WorkOrderNum);
        }

        /// <summary>
        /// Builds the same description twice, looking up each resource string and formatting the
        /// due date explicitly in CiEn and CiFr, so the result does not depend on the current UI
        /// culture.
        /// </summary>
        public static Infrastructure.DataContract.Common.StringDataContract DisplayTextAsStringDataContract(this WorkOrderDataContract workOrder)
        {
            if (workOrder == null)
                return null;

            var responsibleFullName = workOrder.ResponsibleFullName();

            if (workOrder.DueDate != null)
                return new Infrastructure.DataContract.Common.StringDataContract(
                        string.Format(Ressources.ResourceManager.GetString("WorkOrderDescriptionWithDueDate", Infrastructure.Common.Helpers.LanguageHelper.CultureConstant.CiEn), responsibleFullName, workOrder.WorkOrderNum, workOrder.DueDate.Value.GetLocalizedDateTime(Infrastructure.Common.Helpers.LanguageHelper.CultureConstant.CiEn)),
                        string.Format(Ressources.ResourceManager.GetString("WorkOrderDescriptionWithDueDate", Infrastructure.Common.Helpers.LanguageHelper.CultureConstant.CiFr), responsibleFullName, workOrder.WorkOrderNum, workOrder.DueDate.Value.GetLocalizedDateTime(Infrastructure.Common.Helpers.LanguageHelper.CultureConstant.CiFr))
                );

            return new Infrastructure.DataContract.Common.StringDataContract(
                        string.Format(Ressources.ResourceManager.GetString("WorkOrderDescriptionWithoutDueDate", Infrastructure.Common.Helpers.LanguageHelper.CultureConstant.CiEn), responsibleFullName, workOrder.WorkOrderNum),
                        string.Format(Ressources.ResourceManager.GetString("WorkOrderDescriptionWithoutDueDate", Infrastructure.Common.Helpers.LanguageHelper.CultureConstant.CiFr), responsibleFullName, workOrder.WorkOrderNum)
                    );
        }

        /// <summary>
        /// True as soon as any delivery has a ReceivedDate; a null or empty Deliveries list gives
        /// false.
        /// </summary>
        public static bool IsDelivered(this WorkOrderDataContract workOrder)
        {
            if (workOrder?.Deliveries == null)
                return false;

            return workOrder.Deliveries.Any(d => d.IsDelivered());
        }

        /// <summary>
        /// Max over nullable dates returns null for an empty sequence, so having no received
        /// delivery yields null rather than an exception.
        /// </summary>
        public static DateTime? MostRecentDeliveryReceivedDate(this WorkOrderDataContract workOrder)
        {
            if (workOrder?.Deliveries == null)
                return null;

            return
                workOrder
                    .Deliveries
                    .Where(d => d.ReceivedDate != null)
                    .Select(d => d.ReceivedDate).Max();
        }

        /// <summary>
        /// Distinct carriers across all deliveries; for example, deliveries by A, A and B give A
        /// and B. Never null: the list is empty when there are no deliveries.
        /// </summary>
        public static List<DeliveryCarrier> Carriers(this WorkOrderDataContract workOrder)
        {
            if (workOrder?.Deliveries == null)
                return new List<DeliveryCarrier>();

            return
                workOrder
                    .Deliveries
                    .Select(d => d.Carrier)
                    .Distinct()
                    .ToList();
        }

        /// <summary>
        /// Joins localized carrier names with a comma and a space; a work order with no deliveries
        /// gets an empty string through the empty list from Carriers.
        /// </summary>
        public static string CarriersDisplay(this WorkOrderDataContract workOrder)
        {
            var carriers = workOrder.Carriers();

            if (carriers == null)
                return string.Empty;

            return
                string.Join(
                    ", ",
                    carriers
                        .Select(c => c.GetLocalizedText())
                        );
        }

        /// <summary>
        /// The order of checks sets precedence. Closed beats everything, then the early statuses or
        /// ForceValidation give AwaitingValidation, then Payment and PackagingDelivery map
        /// directly.
        /// </summary>
        public static WorkOrderDetailedStatus? WorkOrderStatus(
            this WorkOrderDataContract workOrder,
            WorkOrderDeliveryDataContract workOrderDelivery)
        {
            if (workOrder == null)
                return null;

            if (workOrder.Status == Pharmacy.DataContract.TaskItem.WorkOrderStatus.Closed)
                return WorkOrderDetailedStatus.Closed;

            if ((workOrder.Status == Pharmacy.DataContract.TaskItem.WorkOrderStatus.DownloadingOrderItemFiles)
                || (workOrder.Status == Pharmacy.DataContract.TaskItem.WorkOrderStatus.RxDataEntry)
                || (workOrder.Status == Pharmacy.DataContract.TaskItem.WorkOrderStatus.Validation)
                || (workOrder.ForceValidation))
                return WorkOrderDetailedStatus.AwaitingValidation;

            if (workOrder.Status == Pharmacy.DataContract.TaskItem.WorkOrderStatus.Payment)
                return WorkOrderDetailedStatus.AwaitingPayment;

            if (workOrder.Status == Pharmacy.DataContract.TaskItem.WorkOrderStatus.PackagingDelivery)
                return WorkOrderDetailedStatus.AwaitingDelivery;

            // Completed orders are refined further: default pharmacy payment beats a canceled
            // invoice, which beats pickup or walk-in. Store delivery then reports Delivered before
            // Shipped, and any other combination falls through to null.
            if (workOrder.Status == Pharmacy.DataContract.TaskItem.WorkOrderStatus.Completed)
            {
                if (workOrder.PrePayMode.GetValueOrDefault() == ARPrePayMode.PharmacyDefaultPayment)
                    return WorkOrderDetailedStatus.PaidInPerson;

                if ((workOrder.CurrentInvoice != null)
                    && (workOrder.CurrentInvoice.Status == ARInvoiceStatus.Canceled))
                    return WorkOrderDetailedStatus.Refunded;

                if ((workOrder.DeliveryRouteType.GetValueOrDefault() == TaskItem.DeliveryRouteType.Pickup)
                    || (workOrder.DeliveryRouteType.GetValueOrDefault() == TaskItem.DeliveryRouteType.WalkIn))
                    return WorkOrderDetailedStatus.PickedUpInPharmacy;

                if (workOrder.DeliveryRouteType.GetValueOrDefault() == TaskItem.DeliveryRouteType.StoreDelivery)
                {
                    // When a specific delivery is passed, only that delivery's received date
                    // counts; otherwise any delivery of the order does.
                    if ((workOrderDelivery == null)
                        ? workOrder.IsDelivered() : workOrderDelivery.IsDelivered())
                        return WorkOrderDetailedStatus.Delivered;
                }

                if (workOrder.DeliveryRouteType.GetValueOrDefault() == TaskItem.DeliveryRouteType.StoreDelivery)
                {
                    if (workOrder.DeliveryShippedDate != null)
                        return WorkOrderDetailedStatus.Shipped;
                }
            }

            // Null also covers every status not matched above, for which there is no detailed
            // status.
            return null;
        }

        ///Will return order status, but if flag ForceValidation is present, will return WorkOrderStatus.Validation instead.
        public static WorkOrderStatus ComputedStatus(
            this WorkOrderDataContract workOrder)
        {
            // A null work order is reported as the first stage, DownloadingOrderItemFiles.
            if (workOrder == null)
                return Pharmacy.DataContract.TaskItem.WorkOrderStatus.DownloadingOrderItemFiles;

            // ForceValidation overrides every status here, including Closed, whereas
            // WorkOrderStatus checks Closed first.
            if (workOrder.ForceValidation)
                return Pharmacy.DataContract.TaskItem.WorkOrderStatus.Validation;

            return workOrder.Status;
        }
    }
}
