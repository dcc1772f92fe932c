/*
 * Builds display text for pre-authorized refill schedules, moves their schedule forward and turns
 * their settings into a work order. Settings for the coming fill are resolved in layers. A value
 * is forced when only one option is supported; after that come the one-time Next overrides, then
 * the patient's defaults when the refill uses them, then the refill's own value. ResetNextFields
 * clears those one-time overrides and reports whether any were set. FillWorkOrderInformation
 * copies the resolved values into a prefilled work order, and FillAsAutoRefill sets up a day-based
 * automatic refill from one prescription service.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Ressource.Patient;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System;
using System.Globalization;
using System.Linq;
using System.Resources;

namespace Pharmacy.DataContract.Patient
{    
    /// <summary>
    /// Extension methods for <see cref="PreAuthorizedRefillDataContract"/> class.
    /// </summary>
    public static class PreAuthorizedRefillDataContractExtensions
    {
        /// <summary>
        /// Returns null for a null refill; otherwise it formats the text from the refill's
        /// recurrence type and count.
        /// </summary>
        public static string RecurrenceDescription(this PreAuthorizedRefillDataContract preAuthorizedRefill, CultureInfo cultureInfo = null)
        {
            if (preAuthorizedRefill == null)
                return null;

            return RecurrenceDescription(preAuthorizedRefill.RecurrenceType, preAuthorizedRefill.Recurrence, cultureInfo);
        }
            
        /// <summary>
        /// When a culture is given, the text comes from the resource manager for that culture;
        /// otherwise it comes from the resource class's own properties. Day-based and month-based
        /// texts are formatted with the recurrence count. The sync-only text takes no count, and
        /// any other type gives null.
        /// </summary>
        public static string RecurrenceDescription(PreAuthorizedRefillRecurrenceType recurrenceType, short recurrence, CultureInfo cultureInfo = null)
        {
            ResourceManager resourceManager = new ResourceManager(typeof(PreAuthorizedRefillDataContractRes));
            switch (recurrenceType)
            {
                case PreAuthorizedRefillRecurrenceType.DayBased:
                    if (cultureInfo != null)
                        return string.Format(resourceManager.GetString("DayBasedText", cultureInfo), recurrence);
                    else
                        return string.Format(PreAuthorizedRefillDataContractRes.DayBasedText, recurrence);

                case PreAuthorizedRefillRecurrenceType.MonthBased:
                    if (cultureInfo != null)
                        return string.Format(resourceManager.GetString("MonthBasedText", cultureInfo), recurrence);
                    else
                        return string.Format(PreAuthorizedRefillDataContractRes.MonthBasedText, recurrence);

                case PreAuthorizedRefillRecurrenceType.SyncOnly:
                    if (cultureInfo != null)
                        return resourceManager.GetString("SyncText", cultureInfo);
                    else
                        return PreAuthorizedRefillDataContractRes.SyncText;

                default:
                    return null;
            }
        }

        public static string NextServiceDescription(this PreAuthorizedRefillDataContract preAuthorizedRefill, string activeCultureName)
        {
            if (preAuthorizedRefill == null)
                return null;

            // The number shown is Recurrence for day-based and sync-only refills. For month-based
            // refills it is the number of days until the same day next month. Unknown types give
            // null.
            switch (preAuthorizedRefill.RecurrenceType)
            {
                case PreAuthorizedRefillRecurrenceType.DayBased:
                case PreAuthorizedRefillRecurrenceType.SyncOnly:
                    return string.Format(PreAuthorizedRefillDataContractRes.NextServiceText, 
                                            DateTimeFormatter.GetLocalizedDate(preAuthorizedRefill.NextOperation, LanguageHelper.ConvertToCultureInfo(activeCultureName), TimeZoneInfo.Local),
                                            preAuthorizedRefill.Recurrence);
        
                case PreAuthorizedRefillRecurrenceType.MonthBased:
                    // AddMonths clips to the end of shorter months, so the result depends on
                    // NextOperation. The 15th of a 30-day month gives 30, and the 15th of a 31-day
                    // month gives 31.
                    int monthDiff = (preAuthorizedRefill.NextOperation.AddMonths(1) - preAuthorizedRefill.NextOperation).Days;
                    return string.Format(PreAuthorizedRefillDataContractRes.NextServiceText,
                                            DateTimeFormatter.GetLocalizedDate(preAuthorizedRefill.NextOperation, LanguageHelper.ConvertToCultureInfo(activeCultureName), TimeZoneInfo.Local),
                                            monthDiff);

                default:
                    return null;
            }
        }

        /// <summary>
        /// The recurrence part is built without a culture, so it uses the resource class's default
        /// lookup. The date uses activeCultureName and the local time zone.
        /// </summary>
        public static string RecurrenceCompleteDescription(this PreAuthorizedRefillDataContract preAuthorizedRefill, string activeCultureName)
        {
            if (preAuthorizedRefill == null)
                return null;

            var recurrenceDescription = preAuthorizedRefill.RecurrenceDescription();
            return string.Format(PreAuthorizedRefillDataContractRes.CompleteDescription, recurrenceDescription,
                                    DateTimeFormatter.GetLocalizedDate(preAuthorizedRefill.NextOperation, LanguageHelper.ConvertToCultureInfo(activeCultureName), TimeZoneInfo.Local));
        }

        /// <summary>
        /// Day-based refills move forward by Recurrence days. Month-based refills move forward by
        /// exactly one calendar month, whatever Recurrence holds. Sync-only refills, other types
        /// and a null refill all return today's local date.
        /// </summary>
        public static DateTime GetNextRecurrenceOperation(this PreAuthorizedRefillDataContract preAuthorizedRefill)
        {
            if (preAuthorizedRefill == null)
                return DateTime.Today;

            switch (preAuthorizedRefill.RecurrenceType)
            {
                case PreAuthorizedRefillRecurrenceType.DayBased:
                    return preAuthorizedRefill.NextOperation.AddDays(preAuthorizedRefill.Recurrence);

                case PreAuthorizedRefillRecurrenceType.MonthBased:
                    return preAuthorizedRefill.NextOperation.AddMonths(1);

                default:
                    return DateTime.Today;
            }
        }

        /// <summary>
        /// Returns true if any one-time override was present before the reset, and false if there
        /// were none. A null refill gives false.
        /// </summary>
        public static bool ResetNextFields(this PreAuthorizedRefillDataContract preAuthorizedRefill)
        {
            if (preAuthorizedRefill == null)
                return false;

            // The flag must be computed before the fields are cleared below. It is true if
            // NextComment is non-empty, NextContacted is true, or any of the four nullable Next
            // fields holds a value.
            bool nextFillProposedApproved = !(string.IsNullOrEmpty(preAuthorizedRefill.NextComment) && !preAuthorizedRefill.NextContacted &&
                                            !preAuthorizedRefill.NextUsePatientDefaultServicePreferences.HasValue && !preAuthorizedRefill.NextPrePayMode.HasValue &&
                                            !preAuthorizedRefill.NextMaxPaymentAmount.HasValue && !preAuthorizedRefill.NextDeliveryRouteType.HasValue);

            preAuthorizedRefill.NextComment = null;
            preAuthorizedRefill.NextContacted = false;
            preAuthorizedRefill.NextUsePatientDefaultServicePreferences = null;
            preAuthorizedRefill.NextPrePayMode = null;
            preAuthorizedRefill.NextMaxPaymentAmount = null;
            preAuthorizedRefill.NextDeliveryRouteType = null;

            if (preAuthorizedRefill.PreAuthorizedRefillDetails != null)
            {                
                // Details that were added only for the next fill are removed rather than reset,
                // and removing any of them makes the result true. The removal happens before the
                // loop, so removed details are never reset.
                if (preAuthorizedRefill.PreAuthorizedRefillDetails.RemoveAll(i => i.NextAdded) > 0)
                    nextFillProposedApproved = true;

                foreach (var detail in preAuthorizedRefill.PreAuthorizedRefillDetails)
                {
                    // A remaining detail counts as overridden if it was excluded from the next
                    // fill or had its quantity or days supply overridden. Every detail is then
                    // restored to included with no overrides.
                    if (!nextFillProposedApproved && (!detail.NextIncluded || detail.NextQtyFilled.HasValue || detail.NextDaysSupply.HasValue))
                        nextFillProposedApproved = true;
                    
                    detail.NextIncluded = true;
                    detail.NextQtyFilled = null;
                    detail.NextDaysSupply = null;
                }
            }

            return nextFillProposedApproved;
        }

        /// <summary>
        /// Does nothing if the refill, the work order or the patient is null; paymentCard may be
        /// null.
        /// </summary>
        public static void FillWorkOrderInformation(this PreAuthorizedRefillDataContract preAuthorizedRefill, WorkOrderDataContract prefilledWorkOrder, PatientDataContract patient,
                                                    PatientPaymentCardDataContract paymentCard, bool isOnlinePaymentsActive, DeliveryRouteTypeActivation deliveryRouteTypeActivation)
        {
            if (preAuthorizedRefill == null || prefilledWorkOrder == null || patient == null)
                return;

            prefilledWorkOrder.Source = WorkOrderSource.PreAuthorizedRefill;
            prefilledWorkOrder.DueDate = preAuthorizedRefill.NextOperation;
            prefilledWorkOrder.IsDueDateUserDefined = true;
            prefilledWorkOrder.Comment = preAuthorizedRefill.NextComment;
            prefilledWorkOrder.Status = WorkOrderStatus.RxDataEntry;
            // The work order refers to the refill only by its UniqueId.
            prefilledWorkOrder.PreAuthorizedRefill = new DataContractBase(preAuthorizedRefill.UniqueId);

            ARPrePayMode? nextPrePayMode = preAuthorizedRefill.ComputedNextPrePayMode(patient, isOnlinePaymentsActive, deliveryRouteTypeActivation);
            // AutoCharge is kept only when a paymentCard is supplied; without a card the pre-pay
            // mode is set to null.
            prefilledWorkOrder.PrePayMode = (nextPrePayMode == ARPrePayMode.AutoCharge && paymentCard == null ? (ARPrePayMode?)null : nextPrePayMode);
            prefilledWorkOrder.MaxPaymentAmount = preAuthorizedRefill.ComputedNextMaxPaymentAmount(patient);
            prefilledWorkOrder.PaymentCard = paymentCard;

            prefilledWorkOrder.DeliveryRouteType = preAuthorizedRefill.ComputedNextDeliveryRouteType(patient, deliveryRouteTypeActivation);
            // Falls back to the home address when no delivery address is set.
            prefilledWorkOrder.DeliveryAddress = patient.AddressDelivery ?? patient.AddressHome;

            // Prefers the first personal delivery phone, then the patient's default phone. If
            // neither exists, the work order's phone fields keep whatever values they already had.
            ContactInfoEntryDataContract phone = patient.FirstPhoneEntry(TypePhoneContactInfo.Delivery, ContactTypeContactInfo.Personal) ?? patient.DefaultPhoneEntry();
            if (phone != null)
            {
                prefilledWorkOrder.DeliveryPhoneNumber = phone.TypeValue;
                prefilledWorkOrder.DeliveryPhoneExtension = phone.PhoneExtension;
            }
        }

        /// <summary>
        /// Fill the current automated refill with the specified prescription.
        /// </summary>
        public static void FillAsAutoRefill(this PreAuthorizedRefillDataContract autoRefill, PatientDataContract patient, PrescriptionServiceDataContract prescriptionService)
        {
            // autoRefill and prescriptionService are used without null checks, while a null
            // patient just leaves Patient null. A missing days supply becomes 0, and that value
            // also becomes the day-based Recurrence.
            short daysSupply = prescriptionService.Common.DaysSupply ?? 0;
            long prescriptionId = prescriptionService.PrescriptionSpecific.PrescriptionId;

            autoRefill.Patient = patient?.ToDataContractBase();
            autoRefill.Status = PreAuthorizedRefillStatus.Enrolled;
            autoRefill.IsAutoRefill = true;
            autoRefill.UsePatientDefaultServicePreferences = true;
            autoRefill.RecurrenceType = PreAuthorizedRefillRecurrenceType.DayBased;
            autoRefill.Recurrence = daysSupply;
            autoRefill.LastOperation = DateTime.UtcNow;
            // A deferred service is scheduled for today's UTC date.
            if (prescriptionService.IsDeferred())
                autoRefill.NextOperation = DateTime.UtcNow.Date;
            else
            {
                // For a service that is not deferred, ServiceDate must be set, because .Value
                // throws when it is empty.
                DateTime dtNode = (prescriptionService.PrescriptionServiceSpecific.ServiceDate.Value).Date;
                DateTime nextOperationEval = dtNode.AddDays(daysSupply);
                // The next operation is the service date plus the days supply, but never earlier
                // than today. Example: a service on day 1 with 30 days supply gives day 31, or
                // today if day 31 has already passed.
                autoRefill.NextOperation = (nextOperationEval > DateTime.UtcNow.Date ? nextOperationEval : DateTime.UtcNow.Date);
            }

            // Reuses the existing detail for this prescription id so its other fields are kept;
            // otherwise a new detail is started.
            var detail = autoRefill.PreAuthorizedRefillDetails?.FirstOrDefault(d => d.Prescription != null && d.Prescription.Id == prescriptionId);
            if (detail == null)
                detail = new PreAuthorizedRefillDetailDataContract();
            detail.Prescription = new DataContractBase(prescriptionId, prescriptionService.PrescriptionSpecific.PrescriptionIdentifier);
            detail.DaysSupply = daysSupply;
            detail.QtyFilled = prescriptionService.PrescriptionSpecific.QtyPrescribed;
            detail.NextIncluded = true;
            detail.NextQtyFilled = null;
            detail.NextDaysSupply = null;

            // The detail list is replaced by this single detail, so details for other
            // prescriptions are dropped.
            autoRefill.PreAuthorizedRefillDetails = new System.Collections.Generic.List<PreAuthorizedRefillDetailDataContract>() { detail };
        }

        /// <summary>
        /// An explicit NextUsePatientDefaultServicePreferences takes priority over the standing
        /// flag, even when it is false.
        /// </summary>
        public static bool ComputedNextUsePatientDefaultServicePreferences(this PreAuthorizedRefillDataContract preAuthorizedRefill)
        {
            if (preAuthorizedRefill == null)
                return false;
            
            if (preAuthorizedRefill.NextUsePatientDefaultServicePreferences.HasValue)
                return preAuthorizedRefill.NextUsePatientDefaultServicePreferences.Value;

            return preAuthorizedRefill.UsePatientDefaultServicePreferences;
        }

        /// <summary>
        /// Resolution order: a single supported payment type is returned whatever the settings say.
        /// After that comes the patient's default if the next fill uses defaults, then
        /// NextPrePayMode, then the patient's default if the refill uses defaults, and finally the
        /// refill's PrePayMode. An explicit false in NextUsePatientDefaultServicePreferences acts
        /// like null here, so the standing flag can still apply.
        /// </summary>
        public static ARPrePayMode? ComputedNextPrePayMode(this PreAuthorizedRefillDataContract preAuthorizedRefill, PatientDataContract patient, bool isOnlinePaymentsActive, DeliveryRouteTypeActivation deliveryRouteTypeActivation)
        {
            if (preAuthorizedRefill == null || patient == null)
                return null;
                
            // Evaluate online payments statement.
            if (ARPrePayModeExtensions.GetSupportedPaymentTypes(isOnlinePaymentsActive, deliveryRouteTypeActivation).Count == 1)
                return ARPrePayModeExtensions.GetSupportedPaymentTypes(isOnlinePaymentsActive, deliveryRouteTypeActivation).Single();

            if (preAuthorizedRefill.NextUsePatientDefaultServicePreferences.GetValueOrDefault())
                return patient.AutoRefillPrePayMode;

            if (preAuthorizedRefill.NextPrePayMode.HasValue)
                return preAuthorizedRefill.NextPrePayMode;

            if (preAuthorizedRefill.UsePatientDefaultServicePreferences)
                return patient.AutoRefillPrePayMode;

            return preAuthorizedRefill.PrePayMode;
        }

        /// <summary>
        /// Uses the same layers as the pre-pay mode but has no single-payment-type rule.
        /// NextMaxPaymentAmount is used whenever NextPrePayMode is AutoCharge, even if the amount
        /// is null.
        /// </summary>
        public static decimal? ComputedNextMaxPaymentAmount(this PreAuthorizedRefillDataContract preAuthorizedRefill, PatientDataContract patient)
        {
            if (preAuthorizedRefill == null || patient == null)
                return null;

            if (preAuthorizedRefill.NextUsePatientDefaultServicePreferences.GetValueOrDefault())
                return patient.AutoRefillMaxPaymentAmount;

            if (preAuthorizedRefill.NextPrePayMode.GetValueOrDefault() == ARPrePayMode.AutoCharge)
                return preAuthorizedRefill.NextMaxPaymentAmount;

            if (preAuthorizedRefill.UsePatientDefaultServicePreferences)
                return patient.AutoRefillMaxPaymentAmount;

            return preAuthorizedRefill.MaxPaymentAmount;
        }

        /// <summary>
        /// Uses only the standing settings and ignores every Next override and the supported route
        /// types.
        /// </summary>
        public static DeliveryRouteType? ComputedDeliveryRouteType(this PreAuthorizedRefillDataContract preAuthorizedRefill, PatientDataContract patient)
        {
            if (preAuthorizedRefill == null || patient == null)
                return null;

            if (preAuthorizedRefill.UsePatientDefaultServicePreferences)
                return patient.AutoRefillDeliveryRouteType;

            return preAuthorizedRefill.DeliveryRouteType;
        }

        /// <summary>
        /// Follows the same order as ComputedNextPrePayMode, except that a single supported
        /// delivery route type is the value forced first.
        /// </summary>
        public static DeliveryRouteType? ComputedNextDeliveryRouteType(this PreAuthorizedRefillDataContract preAuthorizedRefill, PatientDataContract patient, DeliveryRouteTypeActivation deliveryRouteTypeActivation)
        {
            if (preAuthorizedRefill == null || patient == null)
                return null;

            if (DeliveryRouteTypeExtensions.GetSupportedDeliveryRouteTypes(deliveryRouteTypeActivation).Count == 1)
                return DeliveryRouteTypeExtensions.GetSupportedDeliveryRouteTypes(deliveryRouteTypeActivation).Single();

            if (preAuthorizedRefill.NextUsePatientDefaultServicePreferences.GetValueOrDefault())
                return patient.AutoRefillDeliveryRouteType;

            if (preAuthorizedRefill.NextDeliveryRouteType.HasValue)
                return preAuthorizedRefill.NextDeliveryRouteType;

            if (preAuthorizedRefill.UsePatientDefaultServicePreferences)
                return patient.AutoRefillDeliveryRouteType;

            return preAuthorizedRefill.DeliveryRouteType;
        }
    }
}
