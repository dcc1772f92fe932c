using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Validator;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	[UssIncluded(Name = "CreatinineClearance")]
	public class CreatinineClearanceDataContract: ICloneable
	{
		/// <summary>
		/// Gets or sets creatinine amount.
		/// </summary>
		[DataMember]
		[UssIncluded(Name = "CreatinineClearance")]
		public short CreatinineClearance { get; set; }

        /// <summary>
        /// Gets or sets the serum creatinine.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "SerumCreatinine")]
        public short SerumCreatinine { get; set; }

        /// <summary>
        /// Gets or sets the unit of serum creatine measurement.
        /// </summary>
        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "SerumCreatinineUnit")]
        public SerumCreatinineUnitType SerumCreatinineUnit { get; set; }

        /// <summary>
        /// Gets or sets the type of serum creatine measurement.
        /// </summary>
        [DataMember]
        [ValidEnumValidator]
        [UssIncluded(Name = "CreatinineMeasureType")]
        public CreatinineMeasureType CreatinineMeasureType { get; set; }

        /// <summary>
		/// Gets or sets formula identifier .
		/// </summary>
		[DataMember]
		[UssIncluded(Name = "Formula")]
        public DataContractBase Formula { get; set; }

		/// <summary>
		/// Modification is serialized with the record, so the value set by the sender arrives as it
		/// was.
		/// </summary>
		[DataMember]
		[UssIncluded(Name = "Modification")]
		public DateTime Modification { get; set; }

        /// <summary>
        /// Gets or sets user identifier who has modified creatinine clearance.
        /// </summary>
        [DataMember]
        public UserIdentifierDataContract UserIdentifier { get; set; }

        /// <summary>
        /// Formula is rebuilt through the DataContractBase copy constructor. The user identifier
        /// copy keeps only UserName and UniqueId and drops its Id.
        /// </summary>
        public object Clone()
        {
	        // The clone receives no Id or UniqueId, because this class does not derive from
	        // DataContractBase.
	        return new CreatinineClearanceDataContract
	        {
		        CreatinineClearance = CreatinineClearance,
                SerumCreatinine = SerumCreatinine,
                SerumCreatinineUnit = SerumCreatinineUnit,
                CreatinineMeasureType = CreatinineMeasureType,
				Formula = Formula == null ? null : new DataContractBase(Formula),
		        Modification = Modification,
		        UserIdentifier = UserIdentifier == null
			        ? null
			        : new UserIdentifierDataContract
			        {
				        UserName = UserIdentifier.UserName,
				        UniqueId = UserIdentifier.UniqueId
			        }
	        };
        }
    }
}
