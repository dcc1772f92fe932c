using System.Runtime.Serialization;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.TorsaTro.Enum;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.DataContract.TorsaTro
{
	/// <summary>
	/// Datacontract contenant le mot de passe à utiliser pour compéter le processus de synchronisation du patient
	/// </summary>
	[DataContract]
	public class TorsaTroSyncResponseDataContract : TorsaTroResponseBase
	{
		/// <summary>
		/// Returned in clear text to finish patient synchronization. It should be handled as a
		/// credential wherever this message is logged or stored.
		/// </summary>
		[DataMember]
		public string Username { get; set; }

		[DataMember]
		public string Password { get; set; }

		/// <summary>
		/// Tells the caller whether to come back in edit mode once synchronization has finished.
		/// </summary>
		[DataMember]
		public bool ReturnEditMode { get; set; }
	}
}
