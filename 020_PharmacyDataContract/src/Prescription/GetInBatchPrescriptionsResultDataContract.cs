/*
 * Unlike most replies here, it does not derive from its request contract, so it carries only the
 * list of prescription identifiers.
 */
using Infrastructure.DataContract.Interface;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class GetInBatchPrescriptionsResultDataContract
	{
		[DataMember]
		public List<Guid> PrescriptionIdentifiers { get; set; }
	}
}
