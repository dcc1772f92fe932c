/*
 * Fill request parameters: the dispenser device, one prescription service unique id, and a flag
 * marking the call as a check-health request.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class FillRequestParamDataContract : DataContractBase
	{
		[DataMember]
		public DeviceDataContract Dispenser { get; set; }

		[DataMember]
		public Guid PrescriptionServiceUniqueId { get; set; }

		[DataMember]
		public bool IsCheckHealthRequest { get; set; }
	}
}
