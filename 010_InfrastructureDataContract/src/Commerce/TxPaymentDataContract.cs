/*
 * Pairs a transaction number with a total. Neither field is marked WebApi, unlike most commerce
 * contracts.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using ResourcesCommerce = Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
	[DataContract]
	public class TxPaymentDataContract : CommerceDataContractBase
	{
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.TxPaymentDataContractRes), Name = nameof(ResourcesCommerce.TxPaymentDataContractRes.TxNumber))]
		public long TxNumber { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.TxPaymentDataContractRes), Name = nameof(ResourcesCommerce.TxPaymentDataContractRes.Total))]
		public decimal Total { get; set; }
	}
}
