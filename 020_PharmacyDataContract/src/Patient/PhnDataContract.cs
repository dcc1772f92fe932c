/*
 * A Phn string tied to a Canadian province enum, marked for Uss inclusion. Clone copies all four
 * values, including the inherited UniqueId.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Pharmacy.DataContract.Ressource.Patient;
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	[UssIncluded(Name = "Phn")]
	public class PhnDataContract : DataContractBase, ICloneable
	{
		#region PUBLIC PROPERTIES

        /// <summary>
        /// The new keyword hides the base Id with a long property that only forwards to base.Id, so
        /// that Id can carry DataMember on this contract. Reads and writes through either name
        /// reach the same stored value.
        /// </summary>
        [DataMember]
        new public long Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        /// <summary>
        /// Length is checked by NullStringLengthValidator with a limit of 50. Its message comes
        /// from the PhnNameLength resource in PatientDataContractRes.
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(50, true, true, ErrorMessageResourceName = "PhnNameLength", ErrorMessageResourceType = typeof(PatientDataContractRes))]
        [UssIncluded(Name="Phn")]
        public string Phn { get; set; }

        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "Province")]
        public EnumCanadaProvince Province { get; set; }

		#endregion

		#region USS

		#region method

		/// <summary>
		/// Every member is a value type or a string, so this copy shares no changeable state with
		/// the original.
		/// </summary>
		public object Clone()
		{
			return new PhnDataContract
			{
				Id =  this.Id,
				Phn = this.Phn,
				Province = this.Province,
				UniqueId = this.UniqueId
			};
		}
		#endregion


		#endregion
	}
}
