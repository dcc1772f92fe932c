/*
 * Serializable contact record that pairs one contact entry with a priority byte and carries the
 * base contract's Id and UniqueId. Clone copies these values and clones the nested entry, so the
 * copy and the original never share an entry.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Interface;
using Pharmacy.DataContract.Validator;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Ressource.Validator;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	[UssIncluded(Name = "ContactInfo")]
	public class ContactInfoDataContract : DataContractBase, ICloneable
	{

		/// <summary>
		/// Enterprise Library validation: NotNullValidator and ContactInfoEntryValidator are
		/// combined with an And composition, so both must pass. ObjectValidator also runs the
		/// validators declared on the entry's own members, such as the enum checks and the
		/// 150-character comment limit.
		/// </summary>
		[DataMember]
		[ObjectValidator]
		[NotNullValidator]
		[ValidatorComposition(CompositionType.And)]
		[ContactInfoEntryValidator]
		[UssIncluded(Name = "Entry")]
		public ContactInfoEntryDataContract Entry { get; set; }

		[DataMember]
		[UssIncluded(Name = "Priority")]
		public byte Priority { get; set; }

		public object Clone()
		{
			// Entry is cloned through its own Clone and not copied by reference, so edits to the
			// copy's entry leave the original untouched; a null Entry stays null.
			return new ContactInfoDataContract
			{
				Id = this.Id,
				UniqueId = this.UniqueId,
				Entry = this.Entry != null ? this.Entry.Clone() as ContactInfoEntryDataContract : null,
				Priority = this.Priority,
			};
		}


	}
}
