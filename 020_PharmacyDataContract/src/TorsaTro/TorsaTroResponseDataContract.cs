/*
 * Generic response wrapper that puts one result of reference type T beside the
 * TorsaTroResponseBase fields; Result may be null.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.TorsaTro
{
	[DataContract]
	public class TorsaTroResponseDataContract<T> : TorsaTroResponseBase where T : class
    {
		[DataMember]
		public T Result { get; set; }
    }
}
