/*
 * One result row of hourly sales for a price code, holding the Hour plus NewCount and RenCount.
 * Hour is an int with no range enforced here.
 */
using System.Runtime.Serialization;


namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class SalesCountPerHourWithPricingDataContract
    {
        [DataMember]
        public int Hour { get; set; }

        [DataMember]
        public int NewCount { get; set; }

        [DataMember]
        public int RenCount { get; set; }

        [DataMember]
        public string PriceCode { get; set; }
    }
}
