/*
 * Serializable paging state for a query: an id plus integer counters for the start position, the
 * continuation size and the current, total and remaining counts, with no rule in the class tying
 * them together.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.DIS
{
    #region Namespaces

    #endregion

    [DataContract]
    public class DisQueryPaginationInformation
    {
        #region Properties

        [DataMember]
        public string QueryId { get; set; }

        [DataMember]
        public int StartResultNumber { get; set; }

        [DataMember]
        public int ContinuationQuantity { get; set; }

        [DataMember]
        public int CurrentQuantity { get; set; }

        [DataMember]
        public int TotalQuantity { get; set; }

        [DataMember]
        public int RemainingQuantity { get; set; }

        #endregion
    }
}
