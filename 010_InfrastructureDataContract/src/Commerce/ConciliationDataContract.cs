/*
 * Adds no members of its own, so its contract is whatever CommerceDataContractBase declares.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ConciliationDataContract : CommerceDataContractBase
    {
        public ConciliationDataContract()
        {

        }


    }
}
