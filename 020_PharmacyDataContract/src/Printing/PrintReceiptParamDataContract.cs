/*
 * Receipt print request that adds no members to its receipt parameter base.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintReceiptParamDataContract : PrintingReceiptParamDataContractBase
    { 
    }
}
