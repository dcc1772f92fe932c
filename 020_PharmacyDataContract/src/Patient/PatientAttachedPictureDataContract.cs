/*
 * Links a patient Guid to an attached picture Guid, along with the base contract identity fields.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	public class PatientAttachedPictureDataContract : DataContractBase
	{
		[DataMember]
		public Guid PatientGuid { get; set; }
		[DataMember]
		public Guid AttachedPicture { get; set; }
	}
}
