/*
 * Carries one dispensing option search result: the inherited identifiers plus a single serialized
 * Dispensing text.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Patient
{
	[DataContract]
	public class DispensingOptionResultDataContract : DataContractBase
	{
		[DataMember]
		public string Dispensing { get; set; }
	}
}
