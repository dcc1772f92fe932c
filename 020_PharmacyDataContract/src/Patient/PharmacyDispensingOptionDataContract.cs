using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Validator;
using EDispensingOptionType = Infrastructure.DataContract.Enum.DispensingOptionType;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	[UssIncluded(Name = "PharmacyDispensingOption")]
	public class PharmacyDispensingOptionDataContract : ClinicalInformationItemDataContract
	{
		/// <summary>
		/// Gets or sets the type.
		/// </summary>
		/// <value>
		/// The type.
		/// </value>
		[DataMember]
        [ValidEnumValidator]
		[UssIncluded(Name = "Type")]
        public EDispensingOptionType Type { get; set; }

        /// <summary>
        /// Gets or sets the prescription identifier.
        /// </summary>
        /// <value>
        /// The prescription identifier.
        /// </value>
		[DataMember]
		public long? PrescriptionId { get; set; }
        
		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns>New PharmacyDispensingOptionDataContract</returns>
		public override object Clone()
		{
			// Subclasses must override Clone so the new instance has their own type.
			var dispensingOption = new PharmacyDispensingOptionDataContract();
			Clone(dispensingOption);
			return dispensingOption;
		}

		/// <summary>
		/// Clones the specified dispensing option.
		/// </summary>
		/// <param name="dispensingOption">The dispensing option.</param>
		public virtual void Clone(PharmacyDispensingOptionDataContract dispensingOption)
		{
			// The base copy runs first so the shared clinical fields are filled in before this
			// type's own fields.
			base.Clone(dispensingOption);
			dispensingOption.Type = Type;
			dispensingOption.PrescriptionId = PrescriptionId;
		}
	}
}
