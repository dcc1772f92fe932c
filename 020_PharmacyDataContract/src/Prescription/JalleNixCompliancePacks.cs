/*
 * Serializable wrapper around an array of pharmacy compliance packs.
 */
using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
	[DataContract]
	public class JalleNixCompliancePacks
	{
		[DataMember]
		public PharmacyCompliancePackDataContract[] PharmacyCompliancePacks { get; set; }
	}
}
