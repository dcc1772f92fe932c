/*
 * Prescription-list filter built on the same base request as the dispensing patient list. It adds
 * legal statuses, an Nms flag, product, prescriber and ingredient ids, and flags for deferred Rx,
 * sign-off and prescriber address.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	public class ReadPrescriptionListDataContract : BaseReadPatientListBaseOnDispenseDataContract
	{
		[DataMember]
		public StandardLegalStatus[] LegalStatuses { get; set; }

		[DataMember]
		public bool Nms { get; set; }

		/// <summary>
		/// Same shape as the product filter on the patient list request, but declared separately on
		/// this type.
		/// </summary>
		[DataMember]
		public Guid[] ProductUniqueIds { get; set; }

		[DataMember]
		public Guid? PrescriberUniqueId { get; set; }

		[DataMember]
		public Guid? IngredientUniqueId { get; set; }
		
		[DataMember]
		public bool IncludeDeferredRx { get; set; }

		[DataMember]
		public bool IncludeSignOff { get; set; }
		[DataMember]
		public bool IncludePrescriberAddress { get; set; }
	}
}
