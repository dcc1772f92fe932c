/*
 * Request naming the Rx number whose transaction creation dates are wanted.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ReadTransactionCreationDatesDataContract
    {
        [DataMember]
        public long RxNumber { get; set; }
    }
}
