/*
 * Prism event that is its own payload, carrying one pharmacy notification data contract.
 */
using Pharmacy.DataContract.Common;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class CacheEvent : CompositePresentationEvent<CacheEvent>
	{
		public PharmacyNotificationDataContract PharmacyNotificationDataContract { get; set; }
	}
}
