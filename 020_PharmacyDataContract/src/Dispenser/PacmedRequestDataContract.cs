/*
 * Pacmed form of a dispenser request that adds an optional device file type; null means it is not
 * set.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM.Enum;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class PacmedRequestDataContract : DispenserRequestDataContract
	{
		[DataMember]
		public DeviceFileType? DeviceFileType { get; set; }
	}
}
