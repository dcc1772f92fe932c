/*
 * Carries the transaction type that a facade operation requests from its call handler.
 */
using Infrastructure.Server.Enums;

namespace Infrastructure.Server.Facades
{
	public class FacadeOperationInfo
	{
		public FacadeTransactionType TransactionType { get; set; }
	}
}
