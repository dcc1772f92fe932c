/*
 * Pairs an output's unique id with its status. Arrays of these are what
 * PharmacyDispenserNotificationDataContract carries.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class DispenserOutputStatusDataContract
	{
		[DataMember]
		public Guid OutputUniqueId { get; set; }

		[DataMember]
		public OutputStatus OutputStatus { get; set; }
	}
}
