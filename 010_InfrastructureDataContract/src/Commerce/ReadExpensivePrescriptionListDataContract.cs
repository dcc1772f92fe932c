/*
 * Adds one enum choice, BasedOnCost, to the shared sales read filters; when a request omits it, it
 * keeps the enum's zero value.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ReadExpensivePrescriptionListDataContract : ReadSalesDataContractBase
    {
        [DataMember] public ExpensivePrescriptionBasedOnCost BasedOnCost { get; set; }
    }
}
