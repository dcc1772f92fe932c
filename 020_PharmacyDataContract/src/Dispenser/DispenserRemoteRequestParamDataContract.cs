/*
 * Parameters for a dispenser request: device type, payload items, packaging start date and day
 * count, extra device parameters, source work order id and number, source identifier, target id
 * and requestor id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class DispenserRemoteRequestParamDataContract : DataContractBase
	{
		[DataMember]
		public DeviceType Type { get; set; }

		[DataMember]
		public List<DispenserInputPayloadDataContract> Payload  { get; set; }

		[DataMember]
		public DateTime PackagingStartDate { get; set; }

		[DataMember]
		public int NumberOfDays { get; set; }

		/// <summary>
		/// Declared as the abstract base, so at run time it holds a concrete subclass such as the
		/// Pacmed or SynMed one. The base class's KnownType attributes let the serializer handle
		/// those subclasses.
		/// </summary>
		[DataMember]
		public AdditionalParamDataContract AdditionalParam { get; set; }

		[DataMember]
		public Guid SourceWorkOrderId { get; set; }

		[DataMember]
		public string SourceWorkOrderNumber { get; set; }

		[DataMember]
		public string SourceIdentifier { get; set; }

		[DataMember]
		public string TargetId { get; set; }

		[DataMember]
		public string RequestorId { get; set; }
	}
}
