/*
 * Notification that dispenser work order statuses are available. The status array is set only
 * through the constructor.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class PharmacyDispenserNotificationDataContract : PharmacyNotificationDataContract
	{
		public PharmacyDispenserNotificationDataContract(DispenserOutputStatusDataContract[] statuses)
		{
			Statuses = statuses;
		}

		[DataMember]
		public override PharmacyNotificationType PharmacyNotificationType => PharmacyNotificationType.DispenserWorkOrderStatusAvailable;

		[DataMember]
		public DispenserOutputStatusDataContract[] Statuses
		{
			get;
			private set;
		}
	}
}
