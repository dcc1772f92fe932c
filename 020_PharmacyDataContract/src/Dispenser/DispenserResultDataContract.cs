/*
 * Dispenser result made of a message state and the content entries, serialized as a
 * DispenserPatientContentsDataContract collection.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class DispenserResultDataContract:DataContractBase
	{
		[DataMember]
		public DispenserMessageState Status { get; set; }

		[DataMember]
		public DispenserPatientContentsDataContract Contents { get; set; }
	}
}
