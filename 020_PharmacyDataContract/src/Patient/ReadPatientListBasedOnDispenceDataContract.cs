/*
 * Filter and display options for a patient list drawn from dispensing data, added on top of the
 * shared base request. It groups patient traits (name, active and inactive flags with an
 * inactivity date range, birth-date and birth-month ranges, genders, address parts) and dispensing
 * links (products, group, prescriber, cards, compound name). It also holds start and end pairs for
 * total price, acquisition cost and fee, plus flags for the Rx detail section, services and claim
 * transactions. Each range is a pair of nullable bounds.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	public class ReadPatientListBasedOnDispenceDataContract: BaseReadPatientListBaseOnDispenseDataContract
	{
		[DataMember]
		public bool ShowRxDetailSection { get; set; }
		
		[DataMember]
		public string LastName { get; set; }
		
		[DataMember]
		public bool IncludeActivePatients { get; set; }
		
		[DataMember]
		public bool IncludeInactivePatients { get; set; }
		
		[DataMember]
		public DateTime? StartInactivePatientsRange { get; set; }
		
		[DataMember]
		public DateTime? EndInactivePatientsRange { get; set; }

		[DataMember]
		public DateTime? StartBirthDate { get; set; }
		
		[DataMember]
		public DateTime? EndBirthDate { get; set; }
		
		/// <summary>
		/// Arrays and nullable members can arrive null after deserialization, and no constructor
		/// here sets defaults.
		/// </summary>
		[DataMember]
		public PersonGender[] Genders { get; set; }
		
		[DataMember]
		public Guid[] ProductUniqueIds { get; set; }
		
		[DataMember]
		public Guid? GroupUniqueId { get; set; }

		/// <summary>
		/// Month-only bounds, kept separate from the full birth-date range above.
		/// </summary>
		[DataMember]
		public EnumMonth? StartBirthMonth { get; set; }

		[DataMember]
		public EnumMonth? EndBirthMonth { get; set; }

		[DataMember]
		public string City { get; set; }

		[DataMember]
		public string PostalCode { get; set; }

		[DataMember]
		public Guid? PrescriberUniqueId { get; set; }

		/// <summary>
		/// Unlike the other id lists, this one is typed as IEnumerable&lt;Guid&gt; and not as an
		/// array.
		/// </summary>
		[DataMember]
		public IEnumerable<Guid> CardsUniqueIds { get; set; }

		[DataMember]
		public ProductSearchBehavior ProductSearchBehavior { get; set; }

		[DataMember]
		public int? CivicNumber { get; set; }
		[DataMember]
		public string Street { get; set; }

		[DataMember]
		public string CompoundName { get; set; }
		/// <summary>
		/// Decimal bounds; each of the three money ranges uses its own Start and End pair.
		/// </summary>
		[DataMember]
		public decimal? TotalPriceStart { get; set; }
		[DataMember]
		public decimal? TotalPriceEnd { get; set; }
		[DataMember]
		public bool ShowServices { get; set; }
		[DataMember]
		public decimal? AcquisitionCostStart { get; set; }
		[DataMember]
		public decimal? AcquisitionCostEnd { get; set; }
		[DataMember]
		public decimal? FeeStart { get; set; }
		[DataMember]
		public decimal? FeeEnd { get; set; }

		[DataMember]
		public bool IncludeClaimTransactions { get; set; }
	}
}
