/*
 * Adds per-patient details to the group patient list entry: provincial health number, birth date,
 * gender, linked card ids, allergy flags, counts of clinical items and a thumbnail file.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.File;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
    public class GroupPatientDetailsDataContract : GroupPatientListDataContract
	{
        [DataMember]
        public string PatientProvincialPhn { get; set; }

		[DataMember]
		public DateTime? BirthDate { get; set; }

		[DataMember]
		public PersonGender PatientGender { get; set; }

		/// <summary>
		/// This list is not initialized here, so it stays null until it is set or deserialized.
		/// </summary>
		[DataMember]
		public List<Guid> CardUniqueIds { get; set; }

		[DataMember]
		public bool IsNoKnownAllergies { get; set; }

		[DataMember]
		public bool IsAllergiesToBeDetermined { get; set; }

		/// <summary>
		/// This and the counts below carry numbers only; the items themselves are not sent.
		/// </summary>
		[DataMember]
		public int AllergyCount { get; set; }

		[DataMember]
		public int OtherRelatedProblemCount { get; set; }

		[DataMember]
		public int MedicalConditionCount { get; set; }

		[DataMember]
		public int DispensingOptionCount { get; set; }

		[DataMember]
		public FileDataContract Thumbnail { get; set; }
	}
}
