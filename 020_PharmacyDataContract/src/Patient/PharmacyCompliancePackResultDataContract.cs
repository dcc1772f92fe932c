/*
 * Result item for a compliance pack that adds a dispensing string to the base identity.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	public class PharmacyCompliancePackResultDataContract : DataContractBase
	{
		[DataMember]
        public string Dispensing { get; set; }
	}
}
