/*
 * Abstract base for a dispenser input: a packaging start date, a day count, a list of payload
 * items, establishment details and a requestor id. PacmedInputDataContract extends it with output
 * id mappings. The same fields appear split between DispenserRemoteRequestParamDataContract and
 * AdditionalParamDataContract.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Dispenser
{
	[DataContract]
	public abstract class DispenserInputDataContract : DataContractBase
	{
		[DataMember]
        public DateTime PackagingStartDate { get; set; }

        [DataMember]
        public int NumberOfDays { get; set; }

        [DataMember]
        public List<DispenserInputPayloadDataContract> Payload { get; set; }

        [DataMember]
        public string EstablishmentName { get; set; }

        [DataMember]
        public string EstablishmentAddress { get; set; }

        [DataMember]
        public string EstablishmentPhone { get; set; }

        [DataMember]
        public string EstablishmentIndex { get; set; }

		[DataMember]
		public string RequestorId { get; set; }
	}
}
