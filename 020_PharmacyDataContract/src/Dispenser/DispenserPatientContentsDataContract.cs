/*
 * A List of DispenserPatientContentDataContract marked as a collection data contract, so it
 * serializes as a plain sequence of entries. DispenserResultDataContract.Contents uses it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Dispenser
{
	[CollectionDataContract]
	[UssIncluded]
	public class DispenserPatientContentsDataContract : List<DispenserPatientContentDataContract>
	{
	}
}
