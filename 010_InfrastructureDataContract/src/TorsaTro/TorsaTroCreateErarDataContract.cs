/*
 * Data contract inheriting DataContractBase that carries a CreateErarRequest from the
 * ERenewalAuthorizationRequest proxy together with a SendAfterCreation flag.
 */
using Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.TorsaTro
{
	[DataContract]
	public class TorsaTroCreateErarDataContract : DataContractBase
	{
		[DataMember]
		public CreateErarRequest CreateErarRequest { get; set; }

		[DataMember]
		public bool SendAfterCreation { get; set; }
	}
}
