/*
 * Associates a required, validated patient reference with a list of attached image identifiers and
 * the date they were attached.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	public class PatientAttachedImagesDataContract : DataContractBase
	{
		/// <summary>
		/// NotNullValidator rejects a missing patient, and ObjectValidator then validates the
		/// nested reference itself.
		/// </summary>
		[DataMember]
		[NotNullValidator(MessageTemplate = "NotNullValidator"),
		 ObjectValidator]
		public DataContractBase Patient { get; set; }

		[DataMember]
		public Guid[] AttachedImages { get; set; }

		[DataMember]
		public DateTime AttachedDate { get; set; }
	}
}
