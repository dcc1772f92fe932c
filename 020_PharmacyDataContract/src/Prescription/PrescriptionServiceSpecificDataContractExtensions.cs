using System;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.CDM.Enum;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Classification helpers for one prescription service; a null service gives false.
    /// </summary>
    public static class PrescriptionServiceSpecificDataContractExtensions
    {
        /// <summary>
        /// A deferred service has no service date yet.
        /// </summary>
        public static bool IsDeferred(this PrescriptionServiceSpecificDataContract prescriptionServiceSpecific)
        {
            return prescriptionServiceSpecific != null && !prescriptionServiceSpecific.ServiceDate.HasValue;
        }

        /// <summary>
        /// A post-dated service has a service date on a later day than today.
        /// </summary>
        public static bool IsPostDated(this PrescriptionServiceSpecificDataContract prescriptionServiceSpecific)
        {
            return prescriptionServiceSpecific != null && prescriptionServiceSpecific.ServiceDate.HasValue
                && prescriptionServiceSpecific.ServiceDate.Value.Date > DateTime.Today;
        }

        /// <summary>
        /// Services are numbered from 1 within their prescription.
        /// </summary>
        public static bool IsFirstService(this PrescriptionServiceSpecificDataContract prescriptionServiceSpecific)
        {
            return prescriptionServiceSpecific != null && prescriptionServiceSpecific.ServiceIndex == 1;
        }

        /// <summary>
        /// True when the service is linked to an emergency drug administration service.
        /// </summary>
        public static bool IsLinkedEmergencyDrugAdministrationPrescriptionService(this PrescriptionServiceSpecificDataContract prescriptionServiceSpecific)
        {
            var link = prescriptionServiceSpecific?.LinkedEmergencyDrugAdministrationPrescriptionService;
            return link != null && (link.LinkId.GetValueOrDefault() > 0 || link.LinkUniqueId.HasValue);
        }

        /// <summary>
        /// True when one of the service's stakeholders has the given type.
        /// </summary>
        public static bool HasStakeholder(this PrescriptionServiceSpecificDataContract prescriptionServiceSpecific, StakeholderType stakeholderType)
        {
            return prescriptionServiceSpecific?.Stakeholders != null && prescriptionServiceSpecific.Stakeholders.Any(s => s != null && s.Type == stakeholderType);
        }

        /// <summary>
        /// A service is taxable when any tax applies to it.
        /// </summary>
        public static bool IsTaxableRx(this PrescriptionServiceSpecificDataContract prescriptionServiceSpecific)
        {
            return prescriptionServiceSpecific != null && prescriptionServiceSpecific.TaxableAttribute != EnumTaxable.None;
        }

        /// <summary>
        /// Like the balance-owing item's FinalReleaseMode: the route of the work order that carries the
        /// service (the last one linked) overrides the service's own release status; null when neither
        /// tells a route. The out flags report more than one balance-owing delivery, and a partial
        /// release whose residual is asked for delivery.
        /// </summary>
        public static DeliveryRouteType? FinalReleaseMode(this PrescriptionServiceSpecificDataContract prescriptionServiceSpecific,
            out bool multipleDeliveryExist, out bool deliverResidual)
        {
            multipleDeliveryExist = prescriptionServiceSpecific?.BalanceOwing?.Items != null && prescriptionServiceSpecific.BalanceOwing.Items.Length > 1;
            deliverResidual = prescriptionServiceSpecific?.ReleaseStatus == ReleaseStatus.PartialAskedForDelivery;

            var workOrder = prescriptionServiceSpecific?.PrescriptionLinkedWorkOrders?.LastOrDefault(w => w != null && w.DeliveryRouteType != null);
            if (workOrder != null)
            {
                return workOrder.DeliveryRouteType.Value;
            }

            // Only the statuses that DeliveryRouteTypeExtensions maps back to a route.
            switch (prescriptionServiceSpecific?.ReleaseStatus)
            {
                case ReleaseStatus.NotReleased:
                case ReleaseStatus.PartialAskedForDelivery:
                case ReleaseStatus.Fully:
                    return prescriptionServiceSpecific.ReleaseStatus.Value.ToDeliveryRouteType();
                default:
                    return null;
            }
        }
    }
}
