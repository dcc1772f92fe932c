/*
 * Serializable insurer record with name, phone, comment, cards and a third-party link. Clone()
 * allocates a new instance and fills it through Clone(copy).
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
    public class InsuranceDataContract :
        DataContractBase,
        ICloneable
    {
		[DataMember]
		public StringDataContract Name { get; set; }

		[DataMember]
		public string PhoneNumber { get; set; }

		[DataMember]
		public string Comment { get; set; }

		[DataMember]
		public CardDataContract[] Cards { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public DateTime? ThirdPartyDeactivationDate { get; set; }

		/// <summary>
		/// copy must not be null. Name is cloned. Cards uses Array.Clone, which is a shallow copy,
		/// so both arrays point at the same card objects.
		/// </summary>
		public void Clone(InsuranceDataContract copy)
		{
			copy.Id = Id;
			copy.UniqueId = UniqueId;
			copy.Name = Name?.Clone() as StringDataContract;
			copy.PhoneNumber = PhoneNumber;
			copy.Comment = Comment;
			copy.Cards = Cards != null ? Cards.Clone() as CardDataContract[] : null;
            copy.ThirdPartyUniqueId = ThirdPartyUniqueId;
            copy.ThirdPartyDeactivationDate = ThirdPartyDeactivationDate;
		}
		public object Clone()
		{
			var copy = new InsuranceDataContract();
			Clone(copy);
			return copy;
		}
	}
}
