/*
 * Builds the list of prepay modes that can be offered. The list depends on whether online payments
 * are active, which delivery route types are enabled, and whether a pharmacy link user account id
 * is known.
 */
namespace Pharmacy.DataContract.AR.Enum
{
    using System.Collections.Generic;

    using Infrastructure.DataContract.Enum;

    public static class ARPrePayModeExtensions
    {
        public static List<ARPrePayMode> GetSupportedPaymentTypes(
            bool isOnlinePaymentsActive, 
            DeliveryRouteTypeActivation deliveryRouteTypeActivation, 
            System.Guid? pharmacyLinkUserAccountUniqueId = null)
        {
            var paymentTypes = new List<ARPrePayMode>();

            if (isOnlinePaymentsActive)
            {
                // ConfirmBeforePay needs both online payments and a user account id, while
                // AutoCharge needs online payments alone, so ConfirmBeforePay, when present,
                // always comes first.
                if (pharmacyLinkUserAccountUniqueId.HasValue)
                {
                    paymentTypes.Add(ARPrePayMode.ConfirmBeforePay);
                }

                paymentTypes.Add(ARPrePayMode.AutoCharge);
            }

            // Either flag is enough: with online payments off and only StoreDelivery set, the
            // result is just PharmacyDefaultPayment.
            if (deliveryRouteTypeActivation.HasFlag(DeliveryRouteTypeActivation.StoreDelivery) || deliveryRouteTypeActivation.HasFlag(DeliveryRouteTypeActivation.Central))
            {
                paymentTypes.Add(ARPrePayMode.PharmacyDefaultPayment);
            }

            return paymentTypes;
        }
    }
}
