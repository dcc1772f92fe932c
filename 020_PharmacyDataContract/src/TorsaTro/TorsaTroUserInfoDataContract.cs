using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.TorsaTro
{
    /// <summary>
    /// Datacontract qui represente l'information d'un usager de Pharmacie source provenant de PSPM
    /// </summary>
    [DataContract]
    public class TorsaTroUserInfoDataContract : DataContractBase
	{
		/// <summary>
		/// Prenom
		/// </summary>
		[DataMember]
		public string FirstName { get; set; }

		/// <summary>
		/// Nom
		/// </summary>
		[DataMember]
		public string LastName { get; set; }
    }
}
