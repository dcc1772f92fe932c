/*
 * Request for the patients in the group identified by GroupUniqueId, returned in the requested
 * PatientSortOrder.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Common;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Group;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	public class ReadGroupPatientListDataContract : DataContractBase
	{
		[DataMember]
		public Guid GroupUniqueId { get; set; }

		[DataMember]
		public PatientSortOrder SortOrder { get; set; }
	}
}
