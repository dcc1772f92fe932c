/*
 * Converts DeliveryRouteType to and from two other enums, the prescription balance-owing release
 * mode and the infrastructure release status, and lists the route types switched on in an
 * activation flag set. The mappings are not exact inverses: Unknown and WalkIn both become Pickup
 * mode, so converting a mode back gives Pickup, never WalkIn or Unknown. Each switch throws
 * NotImplementedException for any value it does not name. A new enum member therefore needs a case
 * in every method that should accept it.
 */
using Infrastructure.DataContract.Enum;
using System.Collections.Generic;

using PrescriptionBalanceOwingReleaseMode = Pharmacy.DataContract.Prescription.Enum.BalanceOwingReleaseMode;
using InfrastructureReleaseStatus = Infrastructure.DataContract.Enum.ReleaseStatus;
using InfrastructureDeliveryRouteTypeActivation = Infrastructure.DataContract.Enum.DeliveryRouteTypeActivation;

namespace Pharmacy.DataContract.TaskItem
{
    public static class DeliveryRouteTypeExtensions
    {
        /// <summary>
        /// Unknown, Pickup and WalkIn all collapse to Pickup; only StoreDelivery yields Delivery.
        /// </summary>
        public static PrescriptionBalanceOwingReleaseMode ToBalanceOwingReleaseMode(this DeliveryRouteType deliveryRouteType)
        {
            switch(deliveryRouteType)
            {
                case DeliveryRouteType.Unknown:
                case DeliveryRouteType.Pickup:
                case DeliveryRouteType.WalkIn:
                    return PrescriptionBalanceOwingReleaseMode.Pickup;
                case DeliveryRouteType.StoreDelivery:
                    return PrescriptionBalanceOwingReleaseMode.Delivery;
                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// WalkIn stays distinct here: it maps to Fully, while Unknown and Pickup both map to
        /// NotReleased and StoreDelivery to PartialAskedForDelivery.
        /// </summary>
        public static InfrastructureReleaseStatus ToReleaseStatus(this DeliveryRouteType deliveryRouteType)
        {
            switch (deliveryRouteType)
            {
                case DeliveryRouteType.WalkIn:
                    return InfrastructureReleaseStatus.Fully;
                case DeliveryRouteType.Unknown:
                case DeliveryRouteType.Pickup:
                    return InfrastructureReleaseStatus.NotReleased;
                case DeliveryRouteType.StoreDelivery:
                    return InfrastructureReleaseStatus.PartialAskedForDelivery;
                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Only Delivery and Pickup are handled. For example, WalkIn goes to Pickup mode and comes
        /// back as Pickup, so a walk-in does not survive a round trip through the mode.
        /// </summary>
        public static DeliveryRouteType ToDeliveryRouteType(this PrescriptionBalanceOwingReleaseMode balanceOwingReleaseMode)
        {
            switch(balanceOwingReleaseMode)
            {
                case PrescriptionBalanceOwingReleaseMode.Delivery:
                    return DeliveryRouteType.StoreDelivery;
                case PrescriptionBalanceOwingReleaseMode.Pickup:
                    return DeliveryRouteType.Pickup;
                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Inverse of ToReleaseStatus for every route except Unknown. Unknown goes to NotReleased
        /// and comes back as Pickup, while WalkIn round-trips through Fully. Any other release
        /// status throws.
        /// </summary>
        public static DeliveryRouteType ToDeliveryRouteType(this InfrastructureReleaseStatus releaseStatus)
        {
            switch (releaseStatus)
            {
                case InfrastructureReleaseStatus.NotReleased:
                    return DeliveryRouteType.Pickup;
                case InfrastructureReleaseStatus.PartialAskedForDelivery:
                    return DeliveryRouteType.StoreDelivery;
                case InfrastructureReleaseStatus.Fully:
                    return DeliveryRouteType.WalkIn;
                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Each of the three flags is tested on its own, so the list always follows the order
        /// WalkIn, Pickup, StoreDelivery whatever the bit layout. For example, Pickup |
        /// StoreDelivery gives [Pickup, StoreDelivery], and a value with none of them set gives an
        /// empty list. Unknown is never added, and each call returns a new list.
        /// </summary>
        public static List<DeliveryRouteType> GetSupportedDeliveryRouteTypes(InfrastructureDeliveryRouteTypeActivation deliveryRouteTypeActivation)
        {
            var list = new List<DeliveryRouteType>();

            if (deliveryRouteTypeActivation.HasFlag(InfrastructureDeliveryRouteTypeActivation.WalkIn))
                list.Add(DeliveryRouteType.WalkIn);
            if (deliveryRouteTypeActivation.HasFlag(InfrastructureDeliveryRouteTypeActivation.Pickup))
                list.Add(DeliveryRouteType.Pickup);
            if (deliveryRouteTypeActivation.HasFlag(InfrastructureDeliveryRouteTypeActivation.StoreDelivery))
                list.Add(DeliveryRouteType.StoreDelivery);

            return list;
        }
    }
}
