using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
	public class TorsaTroListERarResponseDataContract : TorsaTroResponseBase
	{
		/// <summary>
		/// The serializer does not run this constructor when deserializing, so ListErar can still
		/// be null on a received message if the member was absent. The constructor only guarantees
		/// a non-null list for instances created in code.
		/// </summary>
		public TorsaTroListERarResponseDataContract()
		{
			ListErar = new List<TorsaTroERarHeaderResponseDataContract>();
		}

		/// <summary>
		/// Headers only. The full e-RARs come through TorsaTroGetListERarResponseDataContract.
		/// </summary>
		[DataMember]
		public List<TorsaTroERarHeaderResponseDataContract> ListErar { get; set; }
	}
}
