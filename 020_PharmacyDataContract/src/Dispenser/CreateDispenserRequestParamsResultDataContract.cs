/*
 * Serializable result holding a list of dispenser request parameters, a validation error value and
 * a list of invalid outputs. DispenserRequestParamDataContract is abstract, so each Params element
 * is a concrete subclass.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.CompliancePack;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public class CreateDispenserRequestParamsResultDataContract
	{
		[DataMember]
		public List<DispenserRequestParamDataContract> Params { get; set; }

		[DataMember]
		public QueueToDispenserValidationError ValidationError { get; set; }

		[DataMember]
		public List<OutputDataContract> InvalidOutputs { get; set; }
	}
}
