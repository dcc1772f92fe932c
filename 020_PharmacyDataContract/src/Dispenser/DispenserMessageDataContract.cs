/*
 * Describes a dispenser message by identifier, type, state, device type, text content and an
 * attached event object. EventObject is typed as object, so the KnownType list names the three
 * concrete types the data contract serializer accepts in it.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Dispenser;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	[KnownType(typeof(DispenserEventDataContract))]
	[KnownType(typeof(DispenserProductsDataContract))]
	[KnownType(typeof(DispenserStatusResultsDataContract))]
	public class DispenserMessageDataContract : DataContractBase
	{
		[DataMember]
		public string Identifier { get; set; }

		[DataMember]
		public DispenserMessageType Type { get; set; }

		[DataMember]
		public DispenserMessageState State { get; set; }

		[DataMember]
		public DeviceType DeviceType { get; set; }

		[DataMember]
		public string Content { get; set; }

		[DataMember]
		public object EventObject { get; set; }

		/// <summary>
		/// Copies every field except Content into a new instance. EventObject is copied by
		/// reference, so both messages share the same event object.
		/// </summary>
		public DispenserMessageDataContract LightClone()
		{
			return new DispenserMessageDataContract
			       	{
			       		Identifier = Identifier,
						Type = Type,
			       		State = State,
			       		DeviceType = DeviceType,
			       		EventObject = EventObject
			       	};
		}
	}
}
