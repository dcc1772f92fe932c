/*
 * Send-to-dispenser result: a total-success flag, a validation error value, the work order
 * numbers, and output number arrays paired with Guid keys.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.CompliancePack;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class SendToDispenserResultDataContract
	{
		[DataMember]
		public bool IsTotalSuccess { get; set; }

		[DataMember]
		public QueueToDispenserValidationError ValidationError { get; set; }

		[DataMember]
		public List<string> WorkOrderNumbers { get; set; }

		/// <summary>
		/// A list of pairs rather than a dictionary, so a key may repeat.
		/// </summary>
		[DataMember]
		public List<KeyValuePair<Guid, OutputNumber[]>> PatientOutputNumbers { get; set; }
	}
}
